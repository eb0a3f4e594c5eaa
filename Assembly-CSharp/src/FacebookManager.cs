/*
 * Wraps the Facebook Unity SDK behind static calls: Init starts the SDK, Login and Logout sign the
 * player in and out, and friend loading, app requests, feed posts and a score post all go through
 * FB. One shared m_CurState, set by Login or LoadFriendInfo, decides what the asynchronous
 * callbacks do when the SDK answers. Friend loading runs as a chain: LoadFriendInfo clears both
 * lists, the me/friends response fills appFriends, the invitable_friends response fills friends,
 * and SetFriendInfo copies friends into the player data invite list and sends the server request
 * chosen by the state. Login, Logout, the friend requests and the posting calls return at once
 * when GeneralDefine.m_UseFaceBook is false.
 */
using LitJson;
using Facebook.MiniJSON;
using UnityEngine;
using System;
using System.Collections.Generic;

public static class FacebookManager
{
    private static Facebook.InitDelegate m_initFunc;
    private static Facebook.FacebookDelegate m_apiCallbackFunc;

    /// <summary>
    /// Filled from the me/friends response in APICallback_RequestGameFriends.
    /// </summary>
    public static List<Friend> appFriends = new List<Friend>();        //앱 친구. 
    /// <summary>
    /// Filled from the invitable_friends response and sorted by nickname; only this list feeds the
    /// invite entries built in SetFriendInfo.
    /// </summary>
    public static List<Friend> friends = new List<Friend>();		// 게임 친구.

    /// <summary>
    /// Records where a login or friend load was started, and the callbacks branch on it. Min shares
    /// 0 with InTitle and Max is one past InLobbyScene, so Min..Max-1 spans the four real states;
    /// None (-1) is the value before any Login or LoadFriendInfo call.
    /// </summary>
    public enum State
    {
        None = -1,
        Min = 0,
        InTitle = 0,
		ForLoginInTitle = 1,
		ForLoginInLobby = 2,
        InLobbyScene = 3,
        Max = 4,
    }
    /// <summary>
    /// Written by Login and LoadFriendInfo and read later inside SDK callbacks, so a second call
    /// made before the first callback arrives changes how the earlier response is handled.
    /// </summary>
    private static State m_CurState = State.None;
    public static State GetCurState() { return m_CurState; }

    public static void ClearFriends()
    {
        if (appFriends != null)
        {
            appFriends.Clear();
        }

        if (friends != null)
        {
            friends.Clear();
        }
    }

    /// <summary>
    /// When Facebook is disabled but publish-install tracking is on, the SDK is still initialized
    /// only to report app activation, and SetInit and OnHideUnity are not hooked up.
    /// </summary>
    public static void Init()
    {
        SDebug.Log("FaceBook - Init()");

        if (GeneralDefine.m_UseFaceBook == false)
        {
            if (GeneralDefine.m_bUseFacebookPublishInstall == true)
            {
                FB.Init(()=>
                {
                    FB.ActivateApp();
                }, null);
            }
			return;
        }
        // SetInit runs once the SDK is ready; OnHideUnity runs whenever the Facebook UI covers or
        // uncovers the game.
        FB.Init(SetInit, OnHideUnity);
    }

    // 페이스북 로그인 후 화면이 멈추는 현상 제거
    private static void OnHideUnity(bool isGameShown)
    {
        SDebug.Log("FaceBook - OnHideUnity()");
        // Freezes game time (timeScale 0) while the Facebook UI hides the game and sets it back to
        // 1 when the game shows again, overwriting any other timeScale set meanwhile.
        if (isGameShown == false)
            Time.timeScale = 0.0f;
        else
            Time.timeScale = 1.0f;
    }

    private static void SetInit()
    {
        // Activation is reported here only when publish-install tracking is on; the login check
        // below only logs.
        if (GeneralDefine.m_bUseFacebookPublishInstall == true)
        {
            SDebug.Log("FaceBook - FB.PublishInstall");
            FB.ActivateApp();
        }
        SDebug.Log("FaceBook - SetInit()");

        if (FB.IsLoggedIn)
        {
            SDebug.Log("FaceBook - Logged in. ID: " + FB.UserId);
        }
        else
        {
            SDebug.Log("FaceBook - IsLoggedIn Off");
        }
    }
    
    public static void Login(State curState)
    {
        if (GeneralDefine.m_UseFaceBook == false)
            return;

        // Stored before FB.Login so LoginCallback and OnLoggedIn can route the result.
        m_CurState = curState;    
        // Requests the publish_actions, user_friends and user_likes permissions in one
        // comma-separated string.
        FB.Login("publish_actions,user_friends,user_likes", LoginCallback);
    }

    static void LoginCallback(FBResult result)
   {
       SDebug.Log("FaceBook - LoginCallback");
       // Success is judged by FB.IsLoggedIn, not by the result object, so a cancelled or failed
       // login lands in the else branch.
       if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }
        else
       {
			// Only logins started from the login-select popup report failure back; the popup is
			// found by object name and told through SendMessage, so both names must match the
			// popup's.
			if (m_CurState == State.ForLoginInTitle || m_CurState == State.ForLoginInLobby)	
			{
				GameObject popupobj = GameObject.Find("PF_Popup_LoginSelectUI");

				if (popupobj != null)
				{
					popupobj.SendMessage("RecvFailLoginFacebook");
				}
				else
				{
					SDebug.Log("Error : Not Found PF_Popup_LoginSelectUI");
				}
			}

			SDebug.Log(" FaceBook - FB : Not Login");
		}			
	}

	private static void OnLoggedIn ()
	{
		SDebug.Log ("FaceBook - Logged in. ID: " + FB.UserId);
		
		// Friend loading starts for InLobbyScene and ForLoginInLobby; LoadFriendInfo keeps that
		// state, so SetFriendInfo later sees the same value.
		if (m_CurState == State.InLobbyScene || m_CurState == State.ForLoginInLobby) 
		{
			LoadFriendInfo (m_CurState);
		}

		// Logins started from the popup are told of success at once, while the friend requests may
		// still be pending.
		if (m_CurState == State.ForLoginInTitle || m_CurState == State.ForLoginInLobby)	
		{
			GameObject popupobj = GameObject.Find("PF_Popup_LoginSelectUI");

			if (popupobj != null)
			{
				popupobj.SendMessage("RecvLoginFacebook");
			}
			else
			{
				SDebug.Log("Error : Not Found PF_Popup_LoginSelectUI");
			}
		}
       
		SDebug.Log ("FaceBook - My Picture Url: " + FacebookUtil.GetPictureURL ("me", 128, 128));
	}

		
	public static void Logout()
	{
		if (GeneralDefine.m_UseFaceBook == false)
			return;
		
		FB.Logout();
	}

    /// <summary>
    /// Starts the friend chain; the wait window shown here is closed in SetFriendInfo at the end of
    /// the chain.
    /// </summary>
    public static void LoadFriendInfo(State curState)
    {
        m_CurState = curState;
        UIHelper.ShowWaitWnd(true);
        // Both lists are emptied first so a repeated load does not append duplicates.
        ClearFriends();
        RequestGameFriends();
    }

    public static void RequestGameFriends()
    {
        if (GeneralDefine.m_UseFaceBook == false)
            return;
        SDebug.Log("FaceBook - Call GameFriend");
        // limit=9999 asks for the whole list in one page; the callback reads only the data array
        // of this response.
        FB.API("v2.6/me/friends?limit=9999", Facebook.HttpMethod.GET, APICallback_RequestGameFriends);
    }

    private static void APICallback_RequestGameFriends(FBResult result)
    {
        // On error appFriends stays empty, but the chain still goes on to the invitable request
        // below.
        if (result.Error != null)
        {
           SDebug.Log("FaceBook - Error : " + result.Error);
        }
        else
        {
            SDebug.Log("FaceBook Api Callback friends : " + result.Text);
            // MiniJSON yields Dictionary<string, object> for JSON objects and List<object> for
            // arrays; the root must be an object with a data array whose items carry id and name
            // strings.
            object dic = Facebook.MiniJSON.Json.Deserialize(result.Text);
            Dictionary<string, object> rootDic = dic as Dictionary<string, object>;
            List<object> dataList = rootDic["data"] as List<object>;

            foreach (object item in dataList)
            {
                Dictionary<string, object> friendDic = item as Dictionary<string, object>;
                string userid = friendDic["id"] as string;
                string nickname = friendDic["name"] as string;

                Friend member = new Friend();
                member.nickname = nickname;
                member.userid = userid;
                // The image address is built from the user id against the Graph API picture
                // endpoint rather than read from the response.
                member.profileImageUrl = "https://graph.facebook.com/" + member.userid + "/picture";
                appFriends.Add(member);
                
            }   // foreach
        }

        // Called after both branches, so the chain goes on to the invitable request.
        RequestInvitableFriends();
    }


    public static void RequestInvitableFriends()
    {
        if (GeneralDefine.m_UseFaceBook == false)
            return;
        SDebug.Log("FaceBook - Call GameFriend");
        
        FB.API("v2.6/me/invitable_friends?limit=9999", Facebook.HttpMethod.GET, APICallback_RequestInvitableFriends);
    }

    private static void APICallback_RequestInvitableFriends(FBResult result)
    {
        // On error friends stays empty and SetFriendInfo still runs, leaving an empty invite list.
        if (result.Error != null)
        {
            SDebug.Log("FaceBook - Error : " + result.Error);
        }
        else
        {
            SDebug.Log("FaceBook Api Callback Invitable Friends : " + result.Text);
            object dic = Facebook.MiniJSON.Json.Deserialize(result.Text);
            Dictionary<string, object> rootDic = dic as Dictionary<string, object>;
            List<object> dataList = rootDic["data"] as List<object>;

            foreach (object item in dataList)
            {
                Dictionary<string, object> friendDic = item as Dictionary<string, object>;
                string userid = friendDic["id"] as string;
                string nickname = friendDic["name"] as string;
                // Each item must also carry picture.data holding is_silhouette as a JSON boolean
                // and a url string; that url becomes the profile image.
                Dictionary<string, object> pictureDic = friendDic["picture"] as Dictionary<string, object>;
                Dictionary<string, object> dataDic = pictureDic["data"] as Dictionary<string, object>;
                bool is_silhouette = (bool)dataDic["is_silhouette"];
                string url = dataDic["url"] as string;

                Friend member = new Friend();
                member.nickname = nickname;
                member.userid = userid;
                member.profileImageUrl = url;
                friends.Add(member); 
            }   // foreach
            // Sorted by nickname with string.Compare, which uses the current culture; a null
            // nickname sorts first.
            friends.Sort(sortInvitableFriends);
        }

        SetFriendInfo();
    }


    static private int sortInvitableFriends(Friend t1, Friend t2)
    {
        if (t1 == null || t2 == null)
            return 0;

        if (t1 == null)
            return 1;

        if (t2 == null)
            return -1;

        // For example nicknames "Bo" and "Al" compare to a positive value, so "Al" is placed
        // before "Bo".
        return string.Compare(t1.nickname, t2.nickname);
    }

    static private void SetFriendInfo()
    {
        // Closes the wait window opened by LoadFriendInfo before the invite list is rebuilt.
        UIHelper.ShowWaitWnd(false);
        SDebug.Log("Kakao : onFriendsComplete");

        // The list comes from PlayerDataManager and is emptied and refilled in place rather than
        // replaced.
        List<PlayerDataManager.PlatformInviteInfo> platformInviteInfos = PlayerDataManager.GetPlatformInviteInfoList();
        for (int i = 0; i < platformInviteInfos.Count; i++)
            platformInviteInfos[i] = null;
        platformInviteInfos.Clear();

        // appFriends is only counted for the log; only entries of friends become invite entries.
        int nAppFriendCnt = appFriends.Count;
        int nGameFriendCnt = friends.Count;

        SDebug.Log("Kakao : AppFriend Num :  " + nAppFriendCnt);
        SDebug.Log("Kakao : GameFriend Num  : " + nGameFriendCnt);

        Friend tempFriend = null;
        for (int i = 0; i < nGameFriendCnt; i++)
        {
            tempFriend = friends[i];

            if (tempFriend == null)
                continue;

            PlayerDataManager.PlatformInviteInfo tempInfo = new PlayerDataManager.PlatformInviteInfo();
            tempInfo.m_PlatformID = tempFriend.userid;
            tempInfo.m_ProfilePath = tempFriend.profileImageUrl;
            // Every entry is marked visible, not blocked and on a supported device; the response
            // is not checked for these flags.
            tempInfo.m_ShowProfile = true;
            tempInfo.m_Name = tempFriend.nickname;
            tempInfo.m_MessageBlocked = false;
            tempInfo.m_bSupportedDevice = true;
            platformInviteInfos.Add(tempInfo);
        }       

        CommonHelper.RefreshLoginStatusLabel(362, false);

        // 로그인후 첫 로그인 정보를 초기화 하고 로비에서 Friend정보를 불러오지 않아 요청 하지 않는다.
        PlayerDataManager.SetFirstLogin(false);

        // The stored state picks the next server request: InTitle asks for the stage list and
        // InLobbyScene for the friend list; any other state, such as ForLoginInLobby, only logs
        // it.
        if (m_CurState == State.InTitle) {
            HttpSendHelper.Instance.SendMsg_StageList();
        }
        else if (m_CurState == State.InLobbyScene) {
            SDebug.Log("FaceBook - Login And Load Friend Info");
            HttpSendHelper.Instance.SendMsg_KakaoFriendList();
        }
        else 
        {
            SDebug.Log("FaceBook - Error Facebook CurState : " +m_CurState);
        }
    }

    private static void MyPictureCallback(Texture texture)
    {
        if (texture == null)
        {
            SDebug.Log("FaceBook - My Picture Url: "  + FacebookUtil.GetPictureURL("me", 128, 128));
            return;
        }
    }

    //To Invite Facebook Friends.
    public static void AppRequest(string message, string platformID, Facebook.FacebookDelegate callbackFunc = null)
    {
        // Returns without invoking callbackFunc when Facebook is disabled or the player is logged
        // out, so callers cannot rely on getting a callback.
        if (GeneralDefine.m_UseFaceBook == false)
            return;

        if(FB.IsLoggedIn == false)
            return;

        //Request Sharing
        string action = "Facebook Invite";
        string data = string.Empty;
        // The request goes to exactly one recipient, platformID, with no recipient cap, an empty
        // data payload and a fixed action label.
        string[] to = new string[]{platformID};
        string[] filters = null;
        string excludeIds = string.Empty;
        int? maxRecipients = null;
        List<object> filters2 = null;
        FB.AppRequest(message, to, filters2, filters, maxRecipients, data, action, callbackFunc);      
    }

    public static void AppRequest2(string message, string platformID, Facebook.FacebookDelegate callbackFunc = null)
    {
    }  
    
    private static void appRequestCallback(FBResult result)
    {
        SDebug.Log("appRequestCallback");
        if (result != null)
        {
            Dictionary<string, object> responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
            object obj = 0;
            // A response holding cancelled is logged as cancelled even if it also has request; one
            // with neither key logs only the entry line.
            if (responseObject.TryGetValue("cancelled", out obj))
            {
                SDebug.Log("Request cancelled");
            }
            else if (responseObject.TryGetValue("request", out obj))
            {
                SDebug.Log("Request sent");
            }
        }
    }

    public static void NewsFeed()
    {
        if (GeneralDefine.m_UseFaceBook == false)
            return;

        if (FB.IsLoggedIn == false)
            return;

        SDebug.Log("onBragClicked");
        string name = string.Empty;
        // The link carries the app id and, as the challenge_brag value, the player's user id.
        string link = "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest");
        string caption = "Checkout my Friend Smash greatness!";
        string description = "I just smashed  friends! Can you beat it?";
        string pciture = "http://www.friendsmash.com/images/logo_large.jpg";
        string mediaSource = string.Empty;
        string actionName = string.Empty;
        string actionLink = string.Empty;
        string reference = string.Empty;
        Dictionary<string, string[]> properties = null;
        // Named arguments put the fixed caption text in linkName and the description text in
        // linkCaption, while linkDescription gets the empty name.
        FB.Feed(
            linkCaption: description,
            link: link,
            linkName: caption,
            linkDescription: name,
            picture: pciture, mediaSource: mediaSource, actionName: actionName, actionLink: actionLink, reference: reference);
    }

    public static void OpenGraphStory()
    {
        if (GeneralDefine.m_UseFaceBook == false)
            return;

        if (FB.IsLoggedIn == false)
            return;
        Dictionary<string, string> score = new Dictionary<string, string>();
        score["score"] = "100";

        // Posts a fixed score of 100 for the current player to the Graph API scores edge; the
        // response is only written to the Unity log.
        FB.API("v2.6/me/scores", Facebook.HttpMethod.POST, (r) =>
        {
            Debug.Log("Result: " + r.Text);
        }, score);
    }
    
    /// <summary>
    /// Holder for one friend entry filled by both API callbacks; profileImageUrl is a built picture
    /// address for app friends and the response's picture url for invitable friends.
    /// </summary>
    public class Friend
    {
        public string nickname;
        public string userid;
        public string profileImageUrl;    
    }
}
