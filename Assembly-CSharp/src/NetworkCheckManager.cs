using UnityEngine;

/// <summary>
/// Measures client time between network checks; AhHelper compares it with the server's time to
/// detect a sped-up client.
/// </summary>
public class NetworkCheckManager : MonoBehaviour
{
	private	const string			NAME				= "__NetworkCheckManager";
	private	static NetworkCheckManager	gInstance			= null;

	public static NetworkCheckManager Instance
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

				gInstance = obj.GetComponent<NetworkCheckManager>();
				if (gInstance == null)
					gInstance = obj.AddComponent<NetworkCheckManager>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	private float m_CheckStartTime = 0f;

	public void Init()
	{
		m_CheckStartTime = Time.realtimeSinceStartup;
		SDebug.Log("NetworkCheckManager Init");
	}

	/// <summary>
	/// Seconds since the previous check (or Init); starts the next interval.
	/// </summary>
	public float GetCheckTime()
	{
		float now = Time.realtimeSinceStartup;
		float checkTime = now - m_CheckStartTime;
		m_CheckStartTime = now;
		return checkTime;
	}
}
