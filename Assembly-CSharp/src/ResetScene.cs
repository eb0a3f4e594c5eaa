using UnityEngine;

/// <summary>
/// Scene changes of the game.
/// </summary>
public class ResetScene : MonoBehaviour
{
	/// <summary>
	/// Loads the scene; bCollect first frees the memory of the scene being left.
	/// </summary>
	public static void LoadLevel(string sceneName, bool bCollect)
	{
		SDebug.Log("LoadLevel : " + sceneName);

		if (bCollect)
			System.GC.Collect();

		Application.LoadLevel(sceneName);
	}
}
