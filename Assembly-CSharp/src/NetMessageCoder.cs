/*
 * Holds one persistent coder object, created on first Instance access, whose reusable buffer is
 * allocated by Init.
 */
using UnityEngine;

/// <summary>
/// Encodes and decodes network messages through one reusable buffer.
/// </summary>
public class NetMessageCoder : MonoBehaviour
{
	private	const string			NAME				= "__NetMessageCoder";
	private	static NetMessageCoder	gInstance			= null;

	public static NetMessageCoder Instance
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

				gInstance = obj.GetComponent<NetMessageCoder>();
				if (gInstance == null)
					gInstance = obj.AddComponent<NetMessageCoder>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	/// <summary>
	/// 64 * 1024 = 65536 bytes. m_Buffer stays null until Init, and each Init call replaces it with
	/// a new buffer.
	/// </summary>
	private const int BUFFER_SIZE = 64 * 1024;
	private byte[] m_Buffer = null;

	public void Init()
	{
		m_Buffer = new byte[BUFFER_SIZE];
		SDebug.Log("NetMessageCoder Init");
	}
}
