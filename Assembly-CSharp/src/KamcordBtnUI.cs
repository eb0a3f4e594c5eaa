/*
 * Each frame shows either the start or the stop recording button, depending on whether Kamcord is
 * recording, and hides both while Kamcord is disabled. The button handlers pass through to the
 * EnKamcord script if one is found. The first frame Kamcord is enabled, recording starts once when
 * the auto-record option equals 1.
 */
using UnityEngine;

public class KamcordBtnUI : MonoBehaviour
{
	public UILabel m_LabelStart;
	public UILabel m_LabelStop;

	public GameObject m_StartBtnObj;
	public GameObject m_StopBtnObj;

	/// <summary>
	/// Once set, auto-start is never tried again for this component.
	/// </summary>
	public bool m_bInit = false;

	private void Awake()
	{
		UIHelper.ResetUILabelContent(m_LabelStart);
		UIHelper.ResetUILabelContent(m_LabelStop);
	}

	private void OnDestroy()
	{
		m_LabelStart = null;
		m_LabelStop = null;

		m_StartBtnObj = null;
		m_StopBtnObj = null;
	}

	private void Start()
	{
		// Both labels use text id 933 and differ only in the boolean argument.
		UIHelper.SetContent(m_LabelStart, 933, false);
		UIHelper.SetContent(m_LabelStop, 933, true);
	}
	
	public void PushStartBtn()
	{
		EnKamcord enKamcordSc = UIHelper.GetKamcordScript();
		if (null != enKamcordSc)
			enKamcordSc.StartRecording();
	}

	public void PushStopBtn()
	{
		EnKamcord enKamcordSc = UIHelper.GetKamcordScript();
		if (null != enKamcordSc)
			enKamcordSc.Stop();
	}

	// Update is called once per frame
	private void Update()
	{
		if (Kamcord.IsEnabled())
		{
			// Start recording once if auto recording is on
			if (!m_bInit)
			{
				m_bInit = true;

				EnKamcord enKamcordSc = UIHelper.GetKamcordScript();
				if (null != enKamcordSc && OptionUI.GetAutoRec() == 1)
					enKamcordSc.StartRecording();
			}

			if (Kamcord.IsRecording())
			{
				m_StartBtnObj.SetActive(false);
				m_StopBtnObj.SetActive(true);
			}
			else
			{
				m_StartBtnObj.SetActive(true);
				m_StopBtnObj.SetActive(false);
			}
		}
		else
		{
			m_StartBtnObj.SetActive(false);
			m_StopBtnObj.SetActive(false);
		}
	}
}
