using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared UI chores: text content, grids, the wait window and the back-button stack.
/// </summary>
public static class UIHelper
{
	/// <summary>
	/// One back-button entry: on back, closeObj hides, openObj shows and callObj receives callFunc.
	/// </summary>
	public class BackBtnInfo
	{
		public GameObject closeObj;
		public GameObject openObj;
		public GameObject callObj;
		public string callFunc;
	}

	private static List<BackBtnInfo> m_BackBtnStack = new List<BackBtnInfo>();

	public static void InitShopInfo()
	{
		SDebug.Log("UIHelper InitShopInfo");
	}

	public static void ShowWaitWnd(bool bShow)
	{
		GameObject obj = UIManager.GetCommonUI(UIManager.CommonUI.WaitWnd);
		if (obj != null)
			obj.SetActive(bShow);
	}

	public static EnKamcord GetKamcordScript()
	{
		return GameObject.FindObjectOfType<EnKamcord>();
	}

	public static void ResetUILabelContent(UILabel label)
	{
		label.text = string.Empty;
	}

	/// <summary>
	/// Fills the label from the text row: its desc when useDesc, else its name.
	/// </summary>
	public static void SetContent(UILabel label, int textId, bool useDesc)
	{
		TextData textData = FileManager.findTextDataFromId(textId);
		if (textData == null)
		{
			label.text = string.Empty;
			return;
		}

		label.text = useDesc ? textData.desc : textData.name;
	}

	public static void ResetUIPopupListContent(UIPopupList popupList)
	{
		popupList.items.Clear();
	}

	/// <summary>
	/// Adds children instantiated from prefab until the grid holds num; existing children stay.
	/// New children are set active by bActive.
	/// </summary>
	public static void MakeGridNum(GameObject grid, int num, GameObject prefab, bool bActive)
	{
		for (int i = grid.transform.childCount; i < num; i++)
		{
			GameObject obj = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			obj.transform.parent = grid.transform;
			obj.transform.localScale = Vector3.one;
			obj.SetActive(bActive);
		}
	}

	public static void SetObjForBackBtn(GameObject closeObj, GameObject openObj, GameObject callObj, string callFunc)
	{
		BackBtnInfo info = new BackBtnInfo();
		info.closeObj = closeObj;
		info.openObj = openObj;
		info.callObj = callObj;
		info.callFunc = callFunc;
		m_BackBtnStack.Add(info);
	}

	/// <summary>
	/// Drops the newest back-button entry.
	/// </summary>
	public static void BackRemove()
	{
		if (m_BackBtnStack.Count > 0)
			m_BackBtnStack.RemoveAt(m_BackBtnStack.Count - 1);
	}
}
