using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System;

public static class GPGHelper {
	public enum State {
		None = -1,
		Min = 0,
		InInit = Min,		//초기화중
		ForLoginInTitle,	//타이틀에서 로그인 버튼 누름
		ForLoginInLobby,	//로비에서 로그인 버튼 누름
		InLobbyScene,		//로비씬임
		Max
	}

	//콜백--------------------------------
	private static Action<IAchievement[]> reportComplete; //리포트 완료 콜백
	private static Action<bool> leaveRoom;
	private static Action<bool> invitationAccept;
	//------------------------------------

	public static bool IsLoggedIn = false;

	public static void Init () {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		//로그 끄기!!
		PlayGamesPlatform.DebugLogEnabled = false;

		//구글 인증 시작
		PlayGamesPlatform.Activate();

		EnumDefine.GPGLoginT eLogin = EnumDefine.GPGLoginT.None;
		// If the key was never saved, eLogin stays None, so there is no automatic sign-in on the
		// first launch.
		if(SPlayerPrefs.HasKey("GPG_LoginT")) {
			eLogin = (EnumDefine.GPGLoginT)SPlayerPrefs.GetInt("GPG_LoginT");
		}

		if(eLogin == EnumDefine.GPGLoginT.Login) {
			// State.Min equals InInit, so neither the popup is notified nor achievements are
			// unlocked on this automatic sign-in.
			GPGHelper.Login(GPGHelper.State.Min);
		}
	}

	
	/// <summary>
	/// 로그인
	/// </summary>
	/// <param name="curState">Current scene state.</param>
	public static void Login(State curState) {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		Social.localUser.Authenticate((bool success) => {
			if(success == true) {
				IsLoggedIn = true;
				SDebug.Log("GooglePlay : Login Success!!");

				// Login is saved so Init signs in again automatically on the next launch.
				SPlayerPrefs.SetInt("GPG_LoginT", (int)EnumDefine.GPGLoginT.Login);
				SPlayerPrefs.Save();

				//완료되지 않은 업적을 해금한다.
				if(curState == State.InLobbyScene) {
					CheckAllAchivementComplete();
				}

				// The popup must be active in the scene when the callback arrives, because
				// GameObject.Find cannot see inactive objects.
				if(curState == State.ForLoginInTitle || curState == State.ForLoginInLobby) {
					GameObject objPopupLoginSelect = GameObject.Find("PF_Popup_LoginSelectUI");
					if(objPopupLoginSelect != null) {
						objPopupLoginSelect.SendMessage("RecvLoginGooglePlus");
					}
					else {
						SDebug.Log("Error : Not Found PF_Popup_LoginSelectUI");
					}
				}
			}
			else {
				IsLoggedIn = false;
				SDebug.Log("GooglePlay : Login Fail!!");

				if(curState == State.ForLoginInTitle || curState == State.ForLoginInLobby) {
					GameObject objPopupLoginSelect = GameObject.Find("PF_Popup_LoginSelectUI");
					if(objPopupLoginSelect != null) {
						objPopupLoginSelect.SendMessage("RecvFailLoginGooglePlus");
					}
					else {
						SDebug.Log("Error : Not Found PF_Popup_LoginSelectUI");
					}
				}
			}
		});
	}
	
	public static void LoadArchievementsLoad() {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		((GooglePlayGames.PlayGamesPlatform) Social.Active).LoadAchievements((achievements) =>
		                                                                     {
			SDebug.Log("GooglePlay : LoadAchievementsSuccess"); // to test that this call worked
			foreach (IAchievement achievement in achievements)
				SDebug.Log("achievement = " + achievement);
		});
	}

	//---------------------------------------------
	// Method
	//---------------------------------------------
	public static void Logout() {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		((PlayGamesPlatform) Social.Active).SignOut();

		GPGHelper.SaveLogoutPrefs();
	}

	public static void SaveLogoutPrefs() {
		// This is cleared before the m_UseGooglePlay check, so IsLoggedIn becomes false even when
		// the service is turned off.
		IsLoggedIn = false;

		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}
		
		// UnLogin is saved, and the report and UI methods skip their call when they read it.
		SPlayerPrefs.SetInt("GPG_LoginT", (int)EnumDefine.GPGLoginT.UnLogin);
		SPlayerPrefs.Save();
	}

	public static void ShowAchievementsUI() {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		// The stored choice is checked, not the live session. A missing key reads as 0, UnLogin.
		EnumDefine.GPGLoginT eLogin = (EnumDefine.GPGLoginT)SPlayerPrefs.GetInt("GPG_LoginT");
		if(eLogin == EnumDefine.GPGLoginT.UnLogin) {
			return;
		}

		Social.ShowAchievementsUI();
	}

	/// <summary>
	/// [GPG] 업적리포트 보내기 (증감 없이 무조건 value로 대체/100, 0일경우 초기화)
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static void ReportProgress(string key, float value) {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		EnumDefine.GPGLoginT eLogin = (EnumDefine.GPGLoginT)SPlayerPrefs.GetInt("GPG_LoginT");
		if(eLogin == EnumDefine.GPGLoginT.UnLogin) {
			return;
		}

		Social.ReportProgress(key, value, (bool success) => {
		});
	}

	/// <summary>
	/// [GPG] 업적리포트 (증감 추가)
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="count">value.</param>
	public static void IncrementAchievement(string key, int count) {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		EnumDefine.GPGLoginT eLogin = (EnumDefine.GPGLoginT)SPlayerPrefs.GetInt("GPG_LoginT");
		if(eLogin == EnumDefine.GPGLoginT.UnLogin) {
			return;
		}

		((GooglePlayGames.PlayGamesPlatform) Social.Active).IncrementAchievement(
			key, count, (bool success) => {
			if(success == true) {
				SDebug.Log("IncrementAchievement Success = " + key + ", count = " + count);
			}
			else {
				SDebug.Log("IncrementAchievement Fail = " + key + ", count = " + count);
			}
		});
	}

	/// <summary>
	/// [GPG] 리더보드 보여주기
	/// </summary>
	public static void ShowLeaderboardUI() {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		EnumDefine.GPGLoginT eLogin = (EnumDefine.GPGLoginT)SPlayerPrefs.GetInt("GPG_LoginT");
		if(eLogin == EnumDefine.GPGLoginT.UnLogin) {
			return;
		}

		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// [GPG] 리더보드 리포트
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="score">Score.</param>
	public static void ReportScore(string key, int score) {
		// Scores are sent only on Android. The other report methods check only m_UseGooglePlay.
		if(Application.platform != RuntimePlatform.Android) {
			return;
		}

		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		EnumDefine.GPGLoginT eLogin = (EnumDefine.GPGLoginT)SPlayerPrefs.GetInt("GPG_LoginT");
		if(eLogin == EnumDefine.GPGLoginT.UnLogin) {
			return;
		}
		
		Social.ReportScore(score, key, (bool success) => {
		});
	}

	/// <summary>
	/// 인증 됐는지 확인
	/// </summary>
	/// <returns><c>true</c>, if authenticated, <c>false</c> otherwise.</returns>
	public static bool Authenticated() {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return false;
		}

		// This is the live session state and can differ from IsLoggedIn or the saved GPG_LoginT
		// value.
		return Social.localUser.authenticated;
	}
	
	/// <summary>
	/// 로그인 시 완료되지 않은 업적 모두 완료 시키기.
	/// </summary>
	public static void CheckAllAchivementComplete() {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		//로컬에 저장된 데이터를 보며 체크함
		System.Collections.Generic.List<PlayerDataManager.MissionInfo> listMissionInfo = PlayerDataManager.GetMissionList();

		// Missions are read from locally saved player data, so achievements earned while signed
		// out are re-sent after a later sign-in.
		for(int i = 0; i < listMissionInfo.Count; i++) {
			PlayerDataManager.MissionInfo curMission = listMissionInfo[i];
			if(curMission != null) {
				//bComplete가 false이면 완료가 안된 단계!! 여기까지 완료처리!! ex:(1~1까지만 완료됨, 2단계 진행중이다가 겜 종료 케이스)
				//그 밑의 단계는 완료!!
				for(int j = 1; j < curMission.missionLv; j++) {
					AchivementComplete(curMission.missionID, j);
				}

				//해당 단계까지 완료되어 있으면 완료처리
				if(curMission.bComplete == true)
					AchivementComplete(curMission.missionID, curMission.missionLv);
			}
			else {
				SDebug.Log("Error Not Found Mission at index : " + i);
			}
		}
	}

	public static void AchivementComplete(int missionID, int missionLv) {
		if(GeneralDefine.m_UseGooglePlay == false) {
			return;
		}

		MissionBaseData curMissionBaseData = FileManager.findMissionBaseDataFromId(missionID, missionLv, false);
		if(curMissionBaseData != null) {
			string achiveID = curMissionBaseData.GPAchievementLIVE;

			// Missions with no achievement ID are skipped and nothing is reported for them.
			if(achiveID != string.Empty) {
				// 100 is full progress, so this unlocks the achievement. Calling it again for an
				// already unlocked achievement just resends the report.
				GPGHelper.ReportProgress(achiveID, 100);
			}
		}
	}
}
