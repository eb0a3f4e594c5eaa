// Stand-in for the AppsFlyer tracking SDK: logs and keeps what it receives.
using UnityEngine;

public static class AppsFlyer
{
	public static string DevKey { get; private set; }
	public static string AppID { get; private set; }
	public static bool IsDebug { get; private set; }
	/// <summary>"object success failure" given to createValidateInAppListener.</summary>
	public static string ValidateInAppListener { get; private set; }
	/// <summary>"object callback errorCallback" given to loadConversionData.</summary>
	public static string ConversionDataListener { get; private set; }
	public static int AppLaunchesTracked { get; private set; }

	public static void setAppsFlyerKey(string key)
	{
		Debug.Log("AppsFlyer.setAppsFlyerKey " + key);
		DevKey = key;
	}

	public static void setAppID(string appID)
	{
		Debug.Log("AppsFlyer.setAppID " + appID);
		AppID = appID;
	}

	public static void setIsDebug(bool isDebug)
	{
		Debug.Log("AppsFlyer.setIsDebug " + isDebug);
		IsDebug = isDebug;
	}

	/// <summary>
	/// Only stores the three names; unlike the SDK, which reports validation results to the named
	/// object, this stub never calls anything back.
	/// </summary>
	public static void createValidateInAppListener(string aObject, string callbackMethod, string callbackFailedMethod)
	{
		Debug.Log("AppsFlyer.createValidateInAppListener " + aObject);
		ValidateInAppListener = aObject + " " + callbackMethod + " " + callbackFailedMethod;
	}

	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
	{
		Debug.Log("AppsFlyer.loadConversionData " + callbackObject);
		ConversionDataListener = callbackObject + " " + callbackMethod + " " + callbackFailedMethod;
	}

	/// <summary>
	/// Only counts the call; no launch is reported anywhere.
	/// </summary>
	public static void trackAppLaunch()
	{
		Debug.Log("AppsFlyer.trackAppLaunch devKey: " + DevKey + " appID: " + AppID);
		AppLaunchesTracked++;
	}
}
