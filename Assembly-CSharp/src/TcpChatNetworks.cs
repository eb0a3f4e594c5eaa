using System.IO;
using UnityEngine;

/// <summary>
/// Connection to the chat server: its send and receive stream buffers.
/// </summary>
public class TcpChatNetworks : MonoBehaviour
{
	private	const string			NAME				= "__TcpChatNetworks";
	private	static TcpChatNetworks	gInstance			= null;

	public static TcpChatNetworks Instance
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

				gInstance = obj.GetComponent<TcpChatNetworks>();
				if (gInstance == null)
					gInstance = obj.AddComponent<TcpChatNetworks>();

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
		SDebug.Log("TcpChatNetworks InitMemoryStream");
	}
}
