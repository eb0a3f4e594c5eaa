/*
 * Posts the user ID, token, device address and reference code as a form to an authentication
 * endpoint picked by the SDK's sandbox flag. It then reads the error code, description, master ID
 * and reference from the JSON reply and passes them to the caller's success callback. VerifyAuth
 * stores both callbacks in fields before starting the download coroutine, so a second call made
 * before the reply arrives replaces the first call's callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class VerifyAuthHttpRequest : HttpRequest
{
	/// <summary>
	/// These keys name both the user ID and reference that are sent and the fields read back from
	/// the reply.
	/// </summary>
	private const string MasterIdFieldName = "master_id";
	private const string TokenFieldName = "token";
	private const string IpFieldName = "ip";
	private const string ReferenceFieldName = "ref";

	private const string codeFieldName = "error_code";
	private const string messageFieldName = "error_desc";

	private OnSuccessCallback onSuccessCallback;

	#region Public Methods

	public delegate void OnSuccessCallback(int code, string message, string masterId, string reference);

	public void VerifyAuth(string userId, string token, string ipAddress, string referenceCode,
		OnSuccessCallback onSuccessCallback, OnFailureCallback onFailureCallback = null)
	{
		this.onSuccessCallback = onSuccessCallback;
		this.onFailureCallback = onFailureCallback;

		// The sandbox flag is read on each call, so switching modes takes effect at the next
		// verification.
		string url = PlayparkSDK.IsSandbox()
				? "http://203.0.113.10:41180/"
				: "https://sdk.playpark.net/Authen/";

		WWW www = CreateWWW(userId, token, ipAddress, referenceCode, url);
		StartCoroutine(LoadCoroutine(www));
	}
	
	#endregion

	private WWW CreateWWW(string userId, string token, string ipAddress, string referenceCode, string url)
	{
		WWWForm form = CreateWWWForm(userId, token, ipAddress, referenceCode);
		return CreateWWW(url, form);
	}

	private WWWForm CreateWWWForm(string userId, string token, string ipAddress, string referenceCode)
	{
		WWWForm form = new WWWForm();
		form.AddField(MasterIdFieldName, userId);
		form.AddField(TokenFieldName, token);
		form.AddField(IpFieldName, ipAddress);
		form.AddField(ReferenceFieldName, referenceCode);
		return form;
	}
	
	protected override void ParseJsonResponse(Dictionary<string, string> dataDic)
	{
		int code = VELLABEX.Util.JsonUtil.GetIntFromDataDict(dataDic, codeFieldName);
		string message = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, messageFieldName);
		string masterId = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, MasterIdFieldName);
		string reference = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, ReferenceFieldName);

		// This is called for any parsed reply, error codes included; the caller tells success from
		// error by code 0.
		onSuccessCallback(code, message, masterId, reference);
	}

	/// <summary>
	/// Drops this class's success callback before the base class clears its own callbacks.
	/// </summary>
	protected override void ClearCallback()
	{
		onSuccessCallback = null;
		base.ClearCallback();
	}
}
