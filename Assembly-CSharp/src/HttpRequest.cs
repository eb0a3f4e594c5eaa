using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the SDK's verify requests: posts a form, waits for the answer with a time-out and hands
/// the JSON answer, as a string dictionary, to ParseJsonResponse. Failures reach onFailureCallback
/// with VELLABEXConstants' messages.
/// </summary>
public abstract class HttpRequest : MonoBehaviour
{
	public delegate void OnFailureCallback(string message);

	private const float TimeOutSeconds = 10f;

	protected OnFailureCallback onFailureCallback;

	protected WWW CreateWWW(string url, WWWForm form)
	{
		return new WWW(url, form);
	}

	protected IEnumerator LoadCoroutine(WWW www)
	{
		float startTime = Time.realtimeSinceStartup;
		while (!www.isDone && Time.realtimeSinceStartup - startTime < TimeOutSeconds)
		{
			yield return null;
		}

		if (!www.isDone)
		{
			www.Dispose();
			OnFailure(VELLABEXConstants.ErrorMessageTimeOut);
		}
		else if (!string.IsNullOrEmpty(www.error))
		{
			OnFailure(www.error);
		}
		else
		{
			Dictionary<string, string> dataDic = null;
			try
			{
				dataDic = VELLABEX.Util.JsonUtil.DeserializeJsonToStringDataDict(www.text);
			}
			catch (System.Exception)
			{
				dataDic = null;
			}

			if (dataDic == null)
				OnFailure(VELLABEXConstants.ErrorMessageInvalidJsonFormat);
			else
				ParseJsonResponse(dataDic);
		}

		ClearCallback();
	}

	/// <summary>
	/// The failure callback is optional for the callers.
	/// </summary>
	private void OnFailure(string message)
	{
		if (onFailureCallback != null)
			onFailureCallback(message);
	}

	protected abstract void ParseJsonResponse(Dictionary<string, string> dataDic);

	protected virtual void ClearCallback()
	{
		onFailureCallback = null;
	}
}
