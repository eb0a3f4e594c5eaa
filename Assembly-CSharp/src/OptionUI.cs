using UnityEngine;

/// <summary>
/// Option screen. The options are kept in SPlayerPrefs and loaded once at boot.
/// </summary>
public class OptionUI : MonoBehaviour
{
	/// <summary>
	/// 1: start a video recording automatically when a battle begins.
	/// </summary>
	private static int m_AutoRec = 0;

	public static void LoadOptionInfo()
	{
		m_AutoRec = SPlayerPrefs.GetInt("Option_AutoRec");
		SDebug.Log("OptionUI LoadOptionInfo : AutoRec " + m_AutoRec);
	}

	public static int GetAutoRec()
	{
		return m_AutoRec;
	}
}
