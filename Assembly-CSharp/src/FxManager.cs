using UnityEngine;

/// <summary>
/// Particle effects: a root object, kept across scenes, that holds the pooled effects.
/// </summary>
public static class FxManager
{
	private const string NAME = "__FxManager";
	private static GameObject m_Root = null;

	public static void Init()
	{
		m_Root = GameObject.Find(NAME);
		if (m_Root == null)
		{
			m_Root = new GameObject(NAME);
			GameObject.DontDestroyOnLoad(m_Root);
		}
		SDebug.Log("FxManager Init");
	}
}
