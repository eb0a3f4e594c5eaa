using UnityEngine;

/// <summary>
/// The game's prefs, kept through PlayerPrefs. InitScene sets the keys before any use; they are
/// stored here and not used otherwise.
/// </summary>
public static class SPlayerPrefs
{
	public static string[] keys = null;

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	/// <summary>
	/// A missing key reads as 0.
	/// </summary>
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
