using UnityEngine;

/// <summary>
/// A hero in battle: its job and base status values.
/// </summary>
public class _BaseHero : MonoBehaviour
{
	private EnumDefine.JobT m_JobT = EnumDefine.JobT.WR;
	private float[] m_StatusBase = new float[(int)EnumDefine.BaseStatT.MAX];

	public void SetJobT(EnumDefine.JobT jobT) { m_JobT = jobT; }
	public EnumDefine.JobT GetJobT() { return m_JobT; }

	public void SetStatusBase(EnumDefine.BaseStatT statT, float value) { m_StatusBase[(int)statT] = value; }
	public float GetStatusBase(EnumDefine.BaseStatT statT) { return m_StatusBase[(int)statT]; }
}
