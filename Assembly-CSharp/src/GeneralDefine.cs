using System.Text;
using UnityEngine;

/// <summary>
/// Game-wide settings and shared objects. The integrations are on, so their helpers run.
/// </summary>
public static class GeneralDefine
{
	/// <summary>
	/// One builder shared by every caller; each use clears it with Length = 0 before appending.
	/// </summary>
	public static StringBuilder			m_SB							= new StringBuilder();

	/// <summary>
	/// The Unity player activity, fetched by InitScene on Android; null on other platforms.
	/// </summary>
	public static AndroidJavaObject		m_AndroidJavaActivity			= null;

	public static int					m_FrameRate						= 60;

	/// <summary>
	/// The UI is laid out for 1280 x 720 (16:9). A narrower screen sets m_bNeedScreenAdjust.
	/// </summary>
	public static int					m_UIDefaultW					= 1280;
	public static int					m_UIDefaultH					= 720;
	public static bool					m_bNeedScreenAdjust				= false;

	public static string				m_FriendUI_PrefabName			= string.Empty;

	public static bool					m_UseFaceBook					= true;
	public static bool					m_bUseFacebookPublishInstall	= true;
	public static bool					m_UseGooglePlay					= true;
	public static bool					m_bUsePartyTrack				= true;
	public static bool					m_bUseAppsFlyer					= true;

	public static bool					m_EnableKamcordUpload			= true;
	public static string				m_RedirectURL_Kamcord_Twitter	= "https://example.com/r/twitter";
	public static string				m_RedirectURL_Kamcord_NicoNico	= "https://example.com/r/niconico";
	public static string				m_RedirectURL_Kamcord_YouTube	= "https://example.com/r/youtube";

	/// <summary>
	/// Passed to the Onestore billing plug-in's InitPlugin; debug mode bills nothing.
	/// </summary>
	public static bool					m_OneStoreDebugMode				= true;

	/// <summary>
	/// Game server that HttpSendHelper posts to (this machine); the message name is appended.
	/// </summary>
	public static string				m_GameServerURL					= "http://127.0.0.1:41180/game/";
}
