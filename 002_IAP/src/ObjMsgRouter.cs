using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Routes character state messages to the objects registered by id.
/// </summary>
public static class ObjMsgRouter
{
	private static Dictionary<int, GameObject> m_Receivers = new Dictionary<int, GameObject>();

	public static void Init()
	{
		m_Receivers.Clear();
		SDebug.Log("ObjMsgRouter Init");
	}
}
