using UnityEngine;

/// <summary>
/// iOS services of this build.
/// </summary>
public class IOSManager : MonoBehaviour
{
	private	const string			NAME				= "__IOSManager";
	private	static IOSManager	gInstance			= null;

	public static IOSManager Instance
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

				gInstance = obj.GetComponent<IOSManager>();
				if (gInstance == null)
					gInstance = obj.AddComponent<IOSManager>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	public void Init()
	{
		SDebug.Log("IOSManager Init : " + Application.platform);
	}

	/// <summary>
	/// Calls obj's method once the system language is applied. Only iOS resets the language
	/// natively; elsewhere it is already applied, so the answer is sent at once.
	/// </summary>
	public void GetSystemLanguageCode(GameObject obj, string method)
	{
		SDebug.Log("IOSManager GetSystemLanguageCode : " + method);
		obj.SendMessage(method);
	}
}
