using System.IO;
using UnityEngine;

/// <summary>
/// Connection to the game server: its send and receive stream buffers.
/// </summary>
public class TcpNetworks : MonoBehaviour
{
	private	const string			NAME				= "__TcpNetworks";
	private	static TcpNetworks	gInstance			= null;

	public static TcpNetworks Instance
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

				gInstance = obj.GetComponent<TcpNetworks>();
				if (gInstance == null)
					gInstance = obj.AddComponent<TcpNetworks>();

				DontDestroyOnLoad(gInstance.gameObject);
			}

			return gInstance;
		}
	}

	private MemoryStream m_SendStream = null;
	private MemoryStream m_RecvStream = null;

	/// <summary>
	/// Prepares empty send and receive buffers; must run before any message is coded.
	/// </summary>
	public void InitMemoryStream()
	{
		m_SendStream = new MemoryStream();
		m_RecvStream = new MemoryStream();
		SDebug.Log("TcpNetworks InitMemoryStream");
	}
}
