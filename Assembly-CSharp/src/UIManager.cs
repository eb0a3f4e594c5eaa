using UnityEngine;

/// <summary>
/// Common popups attached under the UI camera, and the original prefabs the screens instantiate.
/// </summary>
public static class UIManager
{
	public enum CommonUI
	{
		PopUpSmallOk = 0,
		PopUpSmallSel,
		PopUpSmallSelEX,
		PopUpSmallSelEX2,
		PopUpSmallSelEX3,
		WaitWnd,
		Max
	}

	/// <summary>
	/// Original prefabs. Min is the inventory grid item.
	/// </summary>
	public enum ResPFT
	{
		Min = 0,
		Inven_GridItem = Min,
		Max
	}

	private static GameObject[] m_CommonUIObjs = new GameObject[(int)CommonUI.Max];
	private static GameObject[] m_OriginalPrefabs = new GameObject[(int)ResPFT.Max];

	/// <summary>
	/// Creates every common popup as an inactive object under parent, one per CommonUI named after
	/// it. They belong to the scene, so a scene change destroys them.
	/// </summary>
	public static void AttachCommonUIAll(GameObject parent)
	{
		for (int i = 0; i < (int)CommonUI.Max; i++)
		{
			GameObject obj = new GameObject("PF_" + ((CommonUI)i).ToString());
			obj.transform.parent = parent.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.SetActive(false);
			m_CommonUIObjs[i] = obj;
		}
	}

	public static void Init_BaseUI()
	{
		for (int i = 0; i < m_OriginalPrefabs.Length; i++)
			m_OriginalPrefabs[i] = null;

		SDebug.Log("UIManager Init_BaseUI");
	}

	/// <summary>
	/// null until AttachCommonUIAll has run.
	/// </summary>
	public static GameObject GetCommonUI(CommonUI commonUI)
	{
		return m_CommonUIObjs[(int)commonUI];
	}

	/// <summary>
	/// Made once and kept across scenes, inactive like a prefab asset; callers instantiate it.
	/// </summary>
	public static GameObject LoadOriginalPrefab(ResPFT resPFT)
	{
		if (m_OriginalPrefabs[(int)resPFT] == null)
		{
			GameObject obj = new GameObject("PF_" + resPFT.ToString());
			obj.SetActive(false);
			if (resPFT == ResPFT.Inven_GridItem)
				obj.AddComponent<Inven_GridItem>();
			GameObject.DontDestroyOnLoad(obj);
			m_OriginalPrefabs[(int)resPFT] = obj;
		}

		return m_OriginalPrefabs[(int)resPFT];
	}
}
