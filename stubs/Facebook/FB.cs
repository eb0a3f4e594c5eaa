// Stand-in for the Facebook Unity SDK (FB, FBResult, FacebookUtil and the Facebook namespace's
// delegates): a local user signs in, Graph answers are read from JSON files in a folder
// (FB_GRAPH_DIR), requests and feeds are kept. Every call is logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}
}

public class FBResult
{
	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	/// <summary>Test switch: the next Login is cancelled by the user (reset after use).</summary>
	public static bool CancelNextLogin = false;

	static bool s_IsLoggedIn = false;
	static string s_UserId = string.Empty;
	static int s_RequestCount = 0;
	static readonly List<string> s_Requests = new List<string>();
	static readonly List<Dictionary<string, string>> s_Feeds = new List<Dictionary<string, string>>();
	static readonly List<string> s_Posts = new List<string>();

	public static bool IsLoggedIn { get { return s_IsLoggedIn; } }
	public static string UserId { get { return s_UserId; } }
	public static string AppId { get { return Setting("FB_APP_ID", "0"); } }

	/// <summary>App requests sent, as JSON: {"request":id,"to":[...],"message":...,"data":...,"title":...}.</summary>
	public static IReadOnlyList<string> Requests { get { return s_Requests; } }
	/// <summary>Feeds posted, by parameter name.</summary>
	public static IReadOnlyList<Dictionary<string, string>> Feeds { get { return s_Feeds; } }
	/// <summary>Graph POST/DELETE calls, as "METHOD path {form JSON}".</summary>
	public static IReadOnlyList<string> Posts { get { return s_Posts; } }

	/// <summary>Folder of the Graph answer files: "v2.6/me/friends?limit=9" reads me_friends.json.</summary>
	public static string GraphDir
	{
		get { return Setting("FB_GRAPH_DIR", Path.Combine(AppContext.BaseDirectory, "FacebookGraph")); }
	}

	static string Setting(string name, string defaultValue)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? defaultValue : value;
	}

	/// <summary>
	/// Unlike the SDK, this stub calls onInitComplete at once, before returning, and never calls
	/// onHideUnity.
	/// </summary>
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity)
	{
		Debug.Log("FB.Init appId: " + AppId);
		if (onInitComplete != null)
			onInitComplete();
	}

	public static void ActivateApp()
	{
		Debug.Log("FB.ActivateApp appId: " + AppId);
	}

	/// <summary>
	/// The SDK shows a login dialog; this stub succeeds at once, with no dialog and no scope check,
	/// and takes the user id from FB_USER_ID, unless CancelNextLogin is set.
	/// </summary>
	public static void Login(string scope, Facebook.FacebookDelegate callback)
	{
		Debug.Log("FB.Login scope: " + scope);
		FBResult result;
		if (CancelNextLogin)
		{
			CancelNextLogin = false;
			s_IsLoggedIn = false;
			s_UserId = string.Empty;
			result = new FBResult("{\"is_logged_in\":false,\"cancelled\":true}", null);
		}
		else
		{
			s_IsLoggedIn = true;
			s_UserId = Setting("FB_USER_ID", "100000000000001");
			result = new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + s_UserId + "\"}", null);
		}
		if (callback != null)
			callback(result);
	}

	public static void Logout()
	{
		Debug.Log("FB.Logout");
		s_IsLoggedIn = false;
		s_UserId = string.Empty;
	}

	/// <summary>
	/// The SDK sends the query to the Graph API. This stub strips the query string and any leading
	/// version and, for a GET, reads the answer from a file in GraphDir. POST and DELETE only
	/// record the form and return it as the answer.
	/// </summary>
	public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		Debug.Log("FB.API " + method + " " + query);
		string path = Regex.Replace(query.Split('?')[0], @"^/?v\d+(\.\d+)?/", "").Trim('/');
		FBResult result;
		if (!s_IsLoggedIn)
		{
			result = new FBResult(null, "An active access token must be used to query " + path);
		}
		else if (method == Facebook.HttpMethod.GET)
		{
			string file = Path.Combine(GraphDir, path.Replace('/', '_') + ".json");
			if (File.Exists(file))
				result = new FBResult(File.ReadAllText(file), null);
			else
				result = new FBResult(null, "No Graph answer for " + path + " (" + file + ")");
		}
		else
		{
			string form = LitJson.JsonMapper.ToJson(formData ?? new Dictionary<string, string>());
			s_Posts.Add(method + " " + path + " " + form);
			result = new FBResult(form, null);
		}
		if (result.Error != null)
			Debug.Log("FB.API error: " + result.Error);
		if (callback != null)
			callback(result);
	}

	/// <summary>
	/// The SDK opens a request dialog; this stub records the request and answers at once, ignoring
	/// filters, excludeIds and maxRecipients.
	/// </summary>
	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, Facebook.FacebookDelegate callback)
	{
		Debug.Log("FB.AppRequest to: " + string.Join(",", to ?? new string[0]) + " message: " + message);
		s_RequestCount++;
		Dictionary<string, object> request = new Dictionary<string, object>();
		request["request"] = s_RequestCount.ToString();
		request["to"] = to ?? new string[0];
		request["message"] = message;
		request["data"] = data;
		request["title"] = title;
		string text = LitJson.JsonMapper.ToJson(request);
		s_Requests.Add(text);
		if (callback != null)
			callback(new FBResult(text, null));
	}

	/// <summary>
	/// The SDK opens a share dialog; this stub only records the parameters.
	/// </summary>
	public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "")
	{
		Debug.Log("FB.Feed link: " + link + " name: " + linkName);
		Dictionary<string, string> feed = new Dictionary<string, string>();
		feed["link"] = link;
		feed["linkName"] = linkName;
		feed["linkCaption"] = linkCaption;
		feed["linkDescription"] = linkDescription;
		feed["picture"] = picture;
		feed["mediaSource"] = mediaSource;
		feed["actionName"] = actionName;
		feed["actionLink"] = actionLink;
		feed["reference"] = reference;
		s_Feeds.Add(feed);
	}
}

public static class FacebookUtil
{
	public static string GetPictureURL(string facebookID, int width, int height)
	{
		return "https://graph.facebook.com/" + facebookID + "/picture?width=" + width + "&height=" + height;
	}
}
