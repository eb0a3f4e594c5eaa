using UnityEngine;

/// <summary>
/// Sound: a root object, kept across scenes, with the background music channel.
/// </summary>
public static class SndManager
{
	private const string NAME = "__SndManager";
	private static GameObject m_Root = null;
	private static AudioSource m_BgmSource = null;

	public static void Init()
	{
		m_Root = GameObject.Find(NAME);
		if (m_Root == null)
		{
			m_Root = new GameObject(NAME);
			GameObject.DontDestroyOnLoad(m_Root);
		}

		m_BgmSource = m_Root.GetComponent<AudioSource>();
		if (m_BgmSource == null)
			m_BgmSource = m_Root.AddComponent<AudioSource>();

		SDebug.Log("SndManager Init");
	}
}
