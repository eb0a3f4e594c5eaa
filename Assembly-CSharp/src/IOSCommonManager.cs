using UnityEngine;

/// <summary>
/// iOS services shared by every build; off iOS there is nothing native to set up.
/// </summary>
public class IOSCommonManager : MonoBehaviour
{
	private	const string			NAME				= "__IOSCommonManager";
	private	static IOSCommonManager	gInstance			= null;

	public static IOSCommonManager Instance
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

				gInstance = obj.GetComponent<IOSCommonManager>();
				if (gInstance == null)
					gInstance = obj.AddComponent<IOSCommonManager>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	public void Init()
	{
		SDebug.Log("IOSCommonManager Init : " + Application.platform);
	}
}
