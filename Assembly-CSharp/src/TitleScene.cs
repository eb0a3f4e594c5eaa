using UnityEngine;

/// <summary>
/// Title scene. A process reserved before the scene loads is where it starts.
/// </summary>
public class TitleScene : MonoBehaviour
{
	public enum eProcess
	{
		None = -1,
		Min = 0,	// the first process: the title starts from the beginning
		Max
	}

	private static eProcess m_ReserveProcess = eProcess.None;

	public static void ReserveProcess(eProcess process)
	{
		m_ReserveProcess = process;
		SDebug.Log("TitleScene ReserveProcess : " + process);
	}
}
