using UnityEngine;

/// <summary>
/// Character state message router; the scripts here call only Init.
/// </summary>
public static class ObjMsgRouter
{
	public static void Init()
	{
		SDebug.Log("ObjMsgRouter Init");
	}
}
