using UnityEngine;

/// <summary>
/// The game's log call; forwards to Debug.Log.
/// </summary>
public static class SDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
