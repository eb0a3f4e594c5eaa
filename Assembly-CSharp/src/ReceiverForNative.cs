/*
 * Gives native plug-ins one object to message: Instance finds the object called NAME or creates
 * it, adds this component if it is missing, and keeps that object across scene loads.
 */
using UnityEngine;

/// <summary>
/// Receives the native plug-ins' messages (UnitySendMessage) on its own object.
/// </summary>
public class ReceiverForNative : MonoBehaviour
{
	/// <summary>
	/// UnitySendMessage addresses its receiver by object name, so native code must use this exact
	/// name.
	/// </summary>
	private	const string			NAME				= "__ReceiverForNative";
	private	static ReceiverForNative	gInstance			= null;

	public static ReceiverForNative Instance
	{
		get
		{
			if (gInstance == null)
			{
				GameObject obj = GameObject.Find(NAME);
				if (obj == null)
				{
					obj = new GameObject(NAME);
				}

				gInstance = obj.GetComponent<ReceiverForNative>();
				if (gInstance == null)
					gInstance = obj.AddComponent<ReceiverForNative>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	public void Init()
	{
		SDebug.Log("ReceiverForNative Init : " + gameObject.name);
	}
}
