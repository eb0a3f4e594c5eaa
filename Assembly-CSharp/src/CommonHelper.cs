using UnityEngine;

public static class CommonHelper
{
	public static void PrintDeviceInfo()
	{
		SDebug.Log("Device Model : " + SystemInfo.deviceModel);
		SDebug.Log("Device OS : " + SystemInfo.operatingSystem);
		SDebug.Log("Processor Count : " + SystemInfo.processorCount);
		SDebug.Log("System Memory : " + SystemInfo.systemMemorySize + " MB");
		SDebug.Log("Graphics : " + SystemInfo.graphicsDeviceName);
		SDebug.Log("Screen : " + Screen.width + " x " + Screen.height + ", dpi " + Screen.dpi);
	}

	/// <summary>
	/// The UI fits the screen height, unless the screen is narrower than the default ratio
	/// (m_bNeedScreenAdjust), where it fits the width; this is the height scale that follows.
	/// </summary>
	public static float GetHeightScale()
	{
		if (!GeneralDefine.m_bNeedScreenAdjust)
			return 1f;

		float defaultRatio = (float)GeneralDefine.m_UIDefaultW / (float)GeneralDefine.m_UIDefaultH;
		float ratio = (float)Screen.width / (float)Screen.height;
		return ratio / defaultRatio;
	}

	/// <summary>
	/// Sets the login status label of the current screen (named Label_LoginStatus) from a text row.
	/// </summary>
	public static void RefreshLoginStatusLabel(int textId, bool useDesc)
	{
		GameObject obj = GameObject.Find("Label_LoginStatus");
		if (obj == null)
		{
			SDebug.Log("Not Found Label_LoginStatus");
			return;
		}

		UIHelper.SetContent(obj.GetComponent<UILabel>(), textId, useDesc);
	}
}
