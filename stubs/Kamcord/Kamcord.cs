// Stand-in for the Kamcord gameplay-recording SDK: keeps the recorder state (enabled, recording,
// paused), keeps what the setters receive, and raises the SDK's events on start, stop, the views
// and an upload.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Kamcord
{
	public enum ShareTarget
	{
		Facebook,
		Twitter,
		YouTube,
		NicoNico,
	}

	public enum MetadataType
	{
		String,
		Double,
	}

	public static event Action kamcordDidStartRecording;
	public static event Action kamcordDidStopRecording;
	public static event Action kamcordViewDidAppear;
	public static event Action kamcordViewWillDisappear;
	public static event Action kamcordViewDidDisappear;
	public static event Action kamcordViewDidNotAppear;
	public static event Action kamcordWatchViewDidAppear;
	public static event Action kamcordWatchViewWillDisappear;
	public static event Action kamcordWatchViewDidDisappear;
	/// <summary>
	/// Never raised in this stub, nor are shareButtonPressed, the videoSharedTo events,
	/// snapshotReadyAtFilePath and the two after it.
	/// </summary>
	public static event Action<string> videoThumbnailReadyAtFilePath;
	public static event Action shareButtonPressed;
	public static event Action<string, string> videoWillBeginUploading;
	public static event Action<string, float> videoUploadProgressed;
	public static event Action<string, bool> videoFinishedUploading;
	public static event Action<string, bool> videoSharedToFacebook;
	public static event Action<string, bool> videoSharedToTwitter;
	public static event Action<string, bool> videoSharedToYoutube;
	public static event Action<string, bool> videoSharedToNicoNico;
	public static event Action<string> snapshotReadyAtFilePath;
	public static event Action pushNotifCallToActionButtonPressed;
	public static event Action adjustAndroidWhitelist;
	public static event Action<bool> isEnabledChanged;

	static bool s_Enabled = true;
	static bool s_Recording = false;
	static bool s_Paused = false;
	static int s_VideoCount = 0;
	static string s_OpenView = null;
	static readonly Dictionary<string, KeyValuePair<MetadataType, string>> s_Metadata = new Dictionary<string, KeyValuePair<MetadataType, string>>();

	public static ShareTarget[] ShareTargets { get; private set; }
	public static int MaximumVideoLength { get; private set; }
	public static string VideoTitle { get; private set; }
	public static string DefaultTweet { get; private set; }
	public static string TwitterDescription { get; private set; }
	public static string NicoNicoDescription { get; private set; }
	public static string YouTubeDescription { get; private set; }
	public static string YouTubeTags { get; private set; }
	/// <summary>Developer metadata of the current video by key: its type and value.</summary>
	public static IReadOnlyDictionary<string, KeyValuePair<MetadataType, string>> DeveloperMetadata { get { return s_Metadata; } }
	/// <summary>Id of the last recorded video (null before the first stop).</summary>
	public static string LastVideoID { get; private set; }

	public static bool IsEnabled() { return s_Enabled; }
	public static bool IsRecording() { return s_Recording; }
	public static bool IsPaused() { return s_Paused; }

	/// <summary>The device's support changed (tests: an unsupported device).</summary>
	public static void SetEnabled(bool enabled)
	{
		s_Enabled = enabled;
		if (isEnabledChanged != null) isEnabledChanged(enabled);
	}

	public static void StartRecording()
	{
		Debug.Log("Kamcord.StartRecording");
		if (!s_Enabled || s_Recording || s_Paused)
			return;
		s_Recording = true;
		VideoTitle = null;
		s_Metadata.Clear();
		if (kamcordDidStartRecording != null) kamcordDidStartRecording();
	}

	public static void StopRecording()
	{
		Debug.Log("Kamcord.StopRecording");
		if (!s_Recording && !s_Paused)
			return;
		s_Recording = false;
		s_Paused = false;
		s_VideoCount++;
		LastVideoID = "video" + s_VideoCount;
		if (kamcordDidStopRecording != null) kamcordDidStopRecording();
	}

	public static void Pause()
	{
		Debug.Log("Kamcord.Pause");
		if (!s_Recording)
			return;
		s_Recording = false;
		s_Paused = true;
	}

	public static void Resume()
	{
		Debug.Log("Kamcord.Resume");
		if (!s_Paused)
			return;
		s_Paused = false;
		s_Recording = true;
	}

	public static void SetShareTargets(params ShareTarget[] targets)
	{
		ShareTargets = targets;
	}

	public static void SetMaximumVideoLength(int seconds)
	{
		MaximumVideoLength = seconds;
	}

	public static void SetVideoTitle(string title) { VideoTitle = title; }
	public static void SetDefaultTweet(string tweet) { DefaultTweet = tweet; }
	public static void SetTwitterDescription(string description) { TwitterDescription = description; }
	public static void SetDefaultNicoNicoDescription(string description) { NicoNicoDescription = description; }

	public static void SetYouTubeSettings(string description, string tags)
	{
		YouTubeDescription = description;
		YouTubeTags = tags;
	}

	public static void SetDeveloperMetadata(MetadataType type, string key, string value)
	{
		s_Metadata[key] = new KeyValuePair<MetadataType, string>(type, value);
	}

	/// <summary>The share view shows the last video; with none recorded it does not appear.</summary>
	public static void ShowView()
	{
		Debug.Log("Kamcord.ShowView");
		if (LastVideoID == null)
		{
			if (kamcordViewDidNotAppear != null) kamcordViewDidNotAppear();
			return;
		}
		s_OpenView = "Share";
		if (kamcordViewDidAppear != null) kamcordViewDidAppear();
	}

	public static void ShowWatchView()
	{
		Debug.Log("Kamcord.ShowWatchView");
		s_OpenView = "Watch";
		if (kamcordWatchViewDidAppear != null) kamcordWatchViewDidAppear();
	}

	/// <summary>The user closes the open view.</summary>
	public static void CloseView()
	{
		Debug.Log("Kamcord.CloseView " + s_OpenView);
		string view = s_OpenView;
		s_OpenView = null;
		if (view == "Share")
		{
			if (kamcordViewWillDisappear != null) kamcordViewWillDisappear();
			if (kamcordViewDidDisappear != null) kamcordViewDidDisappear();
		}
		else if (view == "Watch")
		{
			if (kamcordWatchViewWillDisappear != null) kamcordWatchViewWillDisappear();
			if (kamcordWatchViewDidDisappear != null) kamcordWatchViewDidDisappear();
		}
	}

	/// <summary>The user uploads the last video from the share view; the upload ends with success or not.</summary>
	public static void UploadVideo(bool success)
	{
		Debug.Log("Kamcord.UploadVideo " + LastVideoID + " success: " + success);
		if (LastVideoID == null)
			return;
		string videoID = LastVideoID;
		if (videoWillBeginUploading != null) videoWillBeginUploading(videoID, "kamcord://video/" + videoID);
		if (videoUploadProgressed != null) videoUploadProgressed(videoID, success ? 1f : 0f);
		if (videoFinishedUploading != null) videoFinishedUploading(videoID, success);
	}
}
