using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The boot of the Player's 00_InitScene, the native callbacks on _InitScene (by
/// UnitySendMessage and, on Android, from the activity) and CheckSystemInit's bounce.
/// </summary>
public class BootTests
{
	/// <summary>
	/// InitScene keeps m_bInit and m_PrevScene static: InitSystem runs once a process and
	/// CheckSystemInit acts only before it. This puts them (and AhHelper's key, which InitSystem
	/// extends) back as a fresh process has them, so a boot test runs the whole init whatever
	/// booted before it in this assembly. Other classes may call it for a full boot of their own.
	/// </summary>
	internal static void FreshProcess()
	{
		TestEnv.Fresh();
		SetInitSceneStatic("m_bInit", false);
		SetInitSceneStatic("m_PrevScene", "01_LogoScene");
		AhHelper.m_AppNameKey = "EncDragon";
	}

	private static void SetInitSceneStatic(string field, object value)
	{
		typeof(InitScene).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
	}

	[Fact]
	public void Boot_RunsEveryInitStep_ThenLoadsTheLogoSceneOnceTheJingleEnds()
	{
		FreshProcess();
		float start = Time.time;
		Engine.LoadScene("00_InitScene");
		Assert.True(Engine.RunUntil(() => TestEnv.Logged("UUID : ")));

		// Loading is done, the common popups wait inactive under the UI camera, the jingle still plays.
		Transform popup = GameObject.Find("UI Root/Camera").transform.FindChild("PF_WaitWnd");
		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal("00_InitScene", Application.loadedLevelName);

		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "01_LogoScene"));
		Assert.True(Time.time - start >= 1f);
		foreach (string step in new[] { "FaceBook - SetInit()", "NetworkHelper Init", "Random Key: EncDragon",
			"Device Model : ", "IOSManager GetSystemLanguageCode", "FileManager init : TextData",
			"OptionUI LoadOptionInfo", "ReceiverForNative Init", "Partytrack.start", "AppsFlyer.trackAppLaunch",
			"PlayParkSDK : Logged", "NetworkCheckManager Init", "LoadLevel : 01_LogoScene" })
			Assert.True(TestEnv.Logged(step), step);
		Assert.False(TestEnv.Logged("TitleScene ReserveProcess"));
		Assert.Equal("SE Ver : 1.7.0", PlayerDataManager.GetBundleVersion());
		Assert.NotNull(GameObject.Find("PlayparkSDK"));
	}

	[Fact]
	public void NativeCallbacks_SentToInitScene_AreStored()
	{
		TestEnv.Fresh();
		Engine.LoadScene("00_InitScene");
		GameObject initScene = GameObject.Find("_InitScene");

		initScene.SendMessage("RecvExecArgsInfo_type", "push");
		initScene.SendMessage("RecvGCMRegistID", "gcm-42");
		initScene.SendMessage("RecvCheckInstalledTStore", "installed");

		Assert.Equal("push", PlayerDataManager.GetExecArgsType());
		Assert.Equal("gcm-42", PlayerDataManager.GetGCMRegistID());
		Assert.Equal("installed", InitScene.m_CheckInstalledTstore);
	}

	[Fact]
	public void Android_TheActivityIsAsked_AndItsAnswersAreStored()
	{
		string[] names = { "UNITY_PLATFORM", "UNITY_EXEC_ARGS", "UNITY_NETWORK_OPERATOR" };
		string[] saved = Array.ConvertAll(names, Environment.GetEnvironmentVariable);
		TestEnv.Fresh();
		try
		{
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
			Environment.SetEnvironmentVariable("UNITY_EXEC_ARGS", "type=event;item01=gift7;access_token=tok-a");
			Environment.SetEnvironmentVariable("UNITY_NETWORK_OPERATOR", "TestOperator");
			Engine.LoadScene("00_InitScene");
			Assert.True(Engine.RunUntil(() => TestEnv.Logged("UnityPlayerActivity.NetCheck_Init()")));
		}
		finally
		{
			for (int i = 0; i < names.Length; i++) Environment.SetEnvironmentVariable(names[i], saved[i]);
		}

		Assert.True(TestEnv.Logged("UnityPlayerActivity.GetExecArgsInfo(_InitScene, RecvExecArgsInfo_type, type)"));
		Assert.True(TestEnv.Logged("UnityPlayerActivity.CheckCheat(_InitScene, RecvCheatInfo)"));
		Assert.Equal("event", PlayerDataManager.GetExecArgsType());
		Assert.Equal("gift7", PlayerDataManager.GetExecArgsItem01());
		Assert.Equal("tok-a", PlayerDataManager.GetExecArgsMISPAccessToken());
		Assert.Equal("TestOperator", InitScene.m_RecvNetworkOperationName);
	}

	[Fact]
	public void CheckSystemInit_BeforeTheBoot_BouncesThroughInitSceneAndBack_AfterItDoesNothing()
	{
		FreshProcess();
		try
		{
			// A scene opened before the boot, as 02_TitleScene started on its own would be.
			Engine.LoadScene("02_TitleScene");
			InitScene.CheckSystemInit("02_TitleScene");
			Engine.Frame(1f / 60f);
			Assert.Equal("00_InitScene", Application.loadedLevelName);

			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "02_TitleScene"));
			Assert.True(InitScene.IsInit());
			Assert.True(TestEnv.Logged("TitleScene ReserveProcess : Min"));

			InitScene.CheckSystemInit("03_LobbyScene");
			Engine.Run(0.1f);
			Assert.Equal("02_TitleScene", Application.loadedLevelName);
		}
		finally
		{
			SetInitSceneStatic("m_PrevScene", "01_LogoScene");
		}
	}
}
