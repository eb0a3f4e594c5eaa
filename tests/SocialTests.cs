/*
 * Calls FacebookManager, GPGHelper and PartyTrackHelper the way the login popup and lobby do, then
 * checks invite lists, achievements, popup messages and logged server sends. The nested
 * LoginSelectPopup sits on an object named PF_Popup_LoginSelectUI and records which of its two
 * methods were reached, so tests can tell the failure path from success. FreshWithPopup and
 * FreshGpg reset the environment and switch on the GeneralDefine flag for the service under test.
 * Server replies are awaited with Engine.RunUntil on log lines.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// FacebookManager, GPGHelper and PartyTrackHelper called as the login popup and the
/// lobby call them, against the SDK stand-ins, the Graph files in data/FacebookGraph and the
/// server stand-in.
/// </summary>
public class SocialTests
{
	/// <summary>The login popup as the helpers find it by name; keeps the messages it got.</summary>
	class LoginSelectPopup : MonoBehaviour
	{
		/// <summary>
		/// Messages in the order they arrived. A successful lobby login must leave this empty.
		/// </summary>
		public readonly List<string> Got = new List<string>();
		void RecvLoginFacebook() { Got.Add("RecvLoginFacebook"); }
		void RecvFailLoginFacebook() { Got.Add("RecvFailLoginFacebook"); }
	}

	static LoginSelectPopup FreshWithPopup()
	{
		TestEnv.Fresh();
		// Read so that server sends in these tests are answered, as in DemoTests.Open.
		_ = TestEnv.Server;
		GeneralDefine.m_UseFaceBook = true;
		return new GameObject("PF_Popup_LoginSelectUI").AddComponent<LoginSelectPopup>();
	}

	[Fact]
	public void FacebookLoginInLobby_LoadsFriendsIntoSortedInviteList_AndSendsItToTheGameServer()
	{
		LoginSelectPopup popup = FreshWithPopup();
		FacebookManager.Init();

		FacebookManager.Login(FacebookManager.State.InLobbyScene);

		// Waits for the game server's reply to the friend-list send.
		Assert.True(Engine.RunUntil(() => TestEnv.Logged("HttpSend Recv KakaoFriendList : {\"result\":0}")));
		// The invite list is sorted by name. appFriends holds 2, apart from the three invite
		// entries.
		Assert.Equal(new[] { "Amy Chen", "Mark Lee", "Zoe Miller" }, PlayerDataManager.GetPlatformInviteInfoList().Select(i => i.m_Name));
		Assert.Equal("https://example.com/p/amy.jpg", PlayerDataManager.GetPlatformInviteInfoList()[0].m_ProfilePath);
		Assert.Equal(2, FacebookManager.appFriends.Count);
		Assert.Empty(popup.Got);
	}

	[Fact]
	public void FacebookLoginCancelled_NotifiesThePopupOfTheFailure()
	{
		LoginSelectPopup popup = FreshWithPopup();
		// The next login is cancelled, so the popup gets only the failure message.
		FB.CancelNextLogin = true;

		FacebookManager.Login(FacebookManager.State.ForLoginInTitle);

		Assert.Equal(new[] { "RecvFailLoginFacebook" }, popup.Got);
	}

	[Fact]
	public void FriendChainWithGraphErrors_StillEmptiesTheList_ClosesTheWaitWindow_AndSendsStageList()
	{
		FreshWithPopup();
		UIManager.AttachCommonUIAll(new GameObject("UI Root"));
		// A stale entry shows the list is emptied even when the Graph calls fail.
		PlayerDataManager.GetPlatformInviteInfoList().Add(new PlayerDataManager.PlatformInviteInfo { m_Name = "stale" });
		PlayerDataManager.SetFirstLogin(true);
		// Logged out, the Graph requests have no access token and fail.
		FacebookManager.Logout();

		FacebookManager.LoadFriendInfo(FacebookManager.State.InTitle);

		Assert.True(TestEnv.Logged("FaceBook - Error : An active access token"));
		Assert.Empty(PlayerDataManager.GetPlatformInviteInfoList());
		Assert.False(UIManager.GetCommonUI(UIManager.CommonUI.WaitWnd).activeSelf);
		// The first-login flag is cleared and the stage list is still sent.
		Assert.False(PlayerDataManager.IsFirstLogin());
		Assert.True(Engine.RunUntil(() => TestEnv.Logged("HttpSend Recv StageList : {\"result\":0}")));
	}

	static void FreshGpg()
	{
		TestEnv.Fresh();
		GeneralDefine.m_UseGooglePlay = true;
		// Signs out first, since PlayGamesPlatform.Instance is shared across tests.
		PlayGamesPlatform.Instance.SignOut();
		FileManager.init();
	}

	[Fact]
	public void GpgSavedLogin_SignsInAtInit_AndLobbyLoginCompletesAchievementsOfDoneMissionLevels()
	{
		FreshGpg();
		// A saved login type makes Init sign in.
		SPlayerPrefs.SetInt("GPG_LoginT", (int)EnumDefine.GPGLoginT.Login);
		List<PlayerDataManager.MissionInfo> missions = PlayerDataManager.GetMissionList();
		missions.Clear();
		// Mission 1 is at level 3 and not complete; mission 2 is at level 2 and complete. The
		// expected result: levels 1 and 2 of each are achieved, and 1_3 is not reported.
		missions.Add(new PlayerDataManager.MissionInfo { missionID = 1, missionLv = 3, bComplete = false });
		missions.Add(new PlayerDataManager.MissionInfo { missionID = 2, missionLv = 2, bComplete = true });

		GPGHelper.Init();
		Assert.True(GPGHelper.Authenticated());
		GPGHelper.Login(GPGHelper.State.InLobbyScene);

		IReadOnlyDictionary<string, PlayGamesPlatform.Achievement> done = PlayGamesPlatform.Instance.Achievements;
		foreach (string id in new[] { "ACH_MISSION_1_1", "ACH_MISSION_1_2", "ACH_MISSION_2_1", "ACH_MISSION_2_2" })
			Assert.True(done[id].completed, id);
		Assert.False(done.ContainsKey("ACH_MISSION_1_3"));
	}

	[Fact]
	public void GpgUnsavedLogin_DoesNotSignInAtInit_AndReportsAreBlockedAfterLogout()
	{
		FreshGpg();
		PlayerPrefs.DeleteKey("GPG_LoginT");

		GPGHelper.Init();
		Assert.False(GPGHelper.Authenticated());

		GPGHelper.Login(GPGHelper.State.InInit);
		// After Logout, the saved login type reads 0, and neither the reports nor the UI call show
		// up in the log.
		GPGHelper.Logout();
		GPGHelper.ReportProgress("ACH_AFTER_LOGOUT", 100f);
		GPGHelper.IncrementAchievement("ACH_AFTER_LOGOUT", 1);
		GPGHelper.ShowAchievementsUI();

		Assert.Equal(0, SPlayerPrefs.GetInt("GPG_LoginT"));
		Assert.False(TestEnv.Logged("ACH_AFTER_LOGOUT"));
		Assert.False(TestEnv.Logged("ShowAchievementsUI"));
	}

	[Fact]
	public void PartyTrackInit_StartsWithTheKeyFile_AndSendsTheEventIdAndPayment()
	{
		GeneralDefine.m_bUsePartyTrack = true;
		PartyTrackHelper.Init();
		PartyTrackHelper.SendEvent(PartyTrackHelper.EventT.CLEARWORLD1);
		PartyTrackHelper.SendPayment("gem_100", 0.99);

		Assert.True(Partytrack.Started);
		Assert.Equal("YOUR_PARTYTRACK_APP_KEY", Partytrack.AppKey);
		// The last sent event id, the one CLEARWORLD1 maps to.
		Assert.Equal(33820, Partytrack.SentEvents[^1]);
		Assert.Equal("gem_100 1 USD 0.99", Partytrack.SentPayments[^1]);
	}

	[Theory]
	[InlineData(PartyTrackHelper.EventT.None)]
	[InlineData(PartyTrackHelper.EventT.Max)]
	public void PartyTrackSendEventOutOfRange_SendsNothing(PartyTrackHelper.EventT eventT)
	{
		GeneralDefine.m_bUsePartyTrack = true;
		// Compares counts before and after, since the list keeps events from earlier tests.
		int sent = Partytrack.SentEvents.Count;

		PartyTrackHelper.SendEvent(eventT);

		Assert.Equal(sent, Partytrack.SentEvents.Count);
	}
}
