using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// Posts the game's messages to the game server (GeneralDefine.m_GameServerURL + message name)
/// and logs the answer.
/// </summary>
public class HttpSendHelper : MonoBehaviour
{
	private	const string			NAME				= "__HttpSendHelper";
	private	static HttpSendHelper	gInstance			= null;

	public static HttpSendHelper Instance
	{
		get
		{
			if (gInstance == null)
			{
				GameObject obj = GameObject.Find(NAME);
				if (obj == null)
				{
					obj = new GameObject(NAME);
				}

				gInstance = obj.GetComponent<HttpSendHelper>();
				if (gInstance == null)
					gInstance = obj.AddComponent<HttpSendHelper>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	/// <summary>
	/// Reports a data-check log line of the watched account.
	/// </summary>
	public void SendMsg_DataCheck(int type, string log)
	{
		WWWForm form = new WWWForm();
		form.AddField("AccountID", PlayerDataManager.GetAccountID().ToString());
		form.AddField("Type", type);
		form.AddField("Log", log);
		StartCoroutine(Send("DataCheck", form));
	}

	public void SendMsg_StageList()
	{
		WWWForm form = new WWWForm();
		form.AddField("AccountID", PlayerDataManager.GetAccountID().ToString());
		StartCoroutine(Send("StageList", form));
	}

	/// <summary>
	/// Sends the platform ids of the loaded friend list as a JSON array.
	/// </summary>
	public void SendMsg_KakaoFriendList()
	{
		System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
		foreach (PlayerDataManager.PlatformInviteInfo info in PlayerDataManager.GetPlatformInviteInfoList())
			ids.Add(info.m_PlatformID);

		WWWForm form = new WWWForm();
		form.AddField("AccountID", PlayerDataManager.GetAccountID().ToString());
		form.AddField("FriendList", JsonMapper.ToJson(ids));
		StartCoroutine(Send("KakaoFriendList", form));
	}

	private IEnumerator Send(string msgName, WWWForm form)
	{
		string url = GeneralDefine.m_GameServerURL + msgName;
		SDebug.Log("HttpSend : " + url);

		WWW www = new WWW(url, form);
		yield return www;

		if (www.error != null)
			SDebug.Log("HttpSend Error " + msgName + " : " + www.error);
		else
			SDebug.Log("HttpSend Recv " + msgName + " : " + www.text);
	}
}
