/*
 * Lists the player's costume items that no job has equipped in a grid of reusable slot objects,
 * with a popup list that filters them by part type. Requests to rebuild only set flags. Update
 * handles them on the next frame in a fixed order: first the grid and scroll position, then a
 * refresh, then the list rebuild. A rebuild reuses grid children, adds extras when short, and
 * turns leftover slots into empty ones. SetArrangeInvenT moves the panel to a centre anchor and
 * raises its panel depths, and PushCloseBtnInPopup undoes each change. Slots are driven by
 * SendMessage with method names.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inven_CostumeInventoryUI : MonoBehaviour
{
	/// <summary>
	/// Slot prefab loaded in Awake. It is the template for MakeGridNum and for Instantiate when the
	/// grid has fewer children than visible items.
	/// </summary>
	private GameObject m_Item;

	public GameObject m_GridObj;
	public UIScrollView m_ScrollView;
	public UIPopupList m_UiPopUpPartsList;
	public UILabel m_LabelInvenSize;
	public UIPanel m_TopPanel;
	public UIPanel m_ScrollPanel;
	public UIPanel m_FilterPanel;
	public GameObject m_CloseBtnObj;
	public GameObject m_BackBGObj;
	public BoxCollider m_BoxCollider;

	/// <summary>
	/// Position and depths are captured in Awake so that PushCloseBtnInPopup can put them back
	/// after arrange mode.
	/// </summary>
	private Vector3 m_OriginalLocalPos;
	private int m_OriginalTopPanelDepth;
	private int m_ScrollPanelDepth;
	private int m_FilterPanelDepth;
	private int m_SelectSelPopupPanelDepth;

	private EnumDefine.PartsFilterT m_PartsFilterT = EnumDefine.PartsFilterT.None;
	/// <summary>
	/// Active state from before SetArrangeInvenT forced the object active; PushCloseBtnInPopup
	/// restores it.
	/// </summary>
	private bool m_BackupIsActive;

	/// <summary>
	/// Deferred-work flags that Update clears and acts on, so several requests within one frame
	/// cause only one rebuild.
	/// </summary>
	private bool m_bReserveResetPostion;
	private bool m_bReserveSetListInfoRefresh;
	private bool m_bReserveSetListInfo;

	private bool m_IsArrangeMode = false;

	public bool IsArrangeMode()
	{
		return m_IsArrangeMode;
	}

	private void Awake()
	{
		// refresh UI string
		UIHelper.ResetUIPopupListContent(m_UiPopUpPartsList);
		UIHelper.ResetUILabelContent(m_LabelInvenSize);

		m_Item = UIManager.LoadOriginalPrefab(UIManager.ResPFT.Min);

		// Taken before any reparenting, so the arrange-mode offset and the restore on close both
		// work from the panel's layout position.
		m_OriginalLocalPos = this.transform.localPosition;
		m_OriginalTopPanelDepth = m_TopPanel.depth;
		m_ScrollPanelDepth = m_ScrollPanel.depth;
		m_FilterPanelDepth = m_FilterPanel.depth;

		m_CloseBtnObj.SetActive(false);
		m_BackBGObj.SetActive(false);
		m_BoxCollider.enabled = false;

		m_PartsFilterT = EnumDefine.PartsFilterT.None;
		m_IsArrangeMode = false;
	}

	private void OnDestroy()
	{
		m_Item = null;

		m_GridObj = null;
		m_ScrollView = null;
		m_TopPanel = null;
		m_ScrollPanel = null;
		m_FilterPanel = null;
		m_CloseBtnObj = null;
		m_BackBGObj = null;
		m_BoxCollider = null;

		m_UiPopUpPartsList = null;
		m_LabelInvenSize = null;
	}

	private void OnEnable()
	{
		// Every enable queues a grid reposition and scroll reset for the next Update.
		m_bReserveResetPostion = true;
	}

	// Use this for initialization
	private void Start()
	{
		m_GridObj.GetComponent<UIGridEx>().ChagneSortCostume();

		m_UiPopUpPartsList.onSelectionChange = OnSelectionChangeInPopUpParts;

		m_UiPopUpPartsList.items.Clear();
		// Filter texts missing from FileManager are skipped, so a popup index need not equal the
		// filter value. The selection callback therefore matches by text. For each index,
		// m_PartsFilterTDesc chooses desc over name.
		for (int i = 0; i < (int)EnumDefine.PartsFilterT.MAX; i++)
		{
			TextData textData = FileManager.findTextDataFromId(EnumDefine.m_PartsFilterTID[i]);
			if (textData == null)
				continue;

			if (true != EnumDefine.m_PartsFilterTDesc[i])
				m_UiPopUpPartsList.items.Add(textData.name);
			else
				m_UiPopUpPartsList.items.Add(textData.desc);
		}

		// Requires that at least one filter text was found, otherwise items[0] has no element.
		m_UiPopUpPartsList.value = m_UiPopUpPartsList.items[0];
	}

	private void OnSelectionChangeInPopUpParts(string item)
	{
		// Selection changes are ignored while this object is inactive.
		if (false == this.gameObject.activeSelf)
			return;

		int changeFilterNum = -1;
		// Turns the shown string back into a filter index, using the same name/desc choice as
		// Start. The first match wins, so duplicate texts resolve to the lower index.
		for (int i = 0; i < (int)EnumDefine.PartsFilterT.MAX; i++)
		{
			TextData textData = FileManager.findTextDataFromId(EnumDefine.m_PartsFilterTID[i]);
			if (textData == null)
				continue;

			if (false == EnumDefine.m_PartsFilterTDesc[i] && textData.name == item)
			{
				changeFilterNum = i;
				break;
			}
			else if (true == EnumDefine.m_PartsFilterTDesc[i] && textData.desc == item)
			{
				changeFilterNum = i;
				break;
			}
		}

		// changeFilterNum stays -1 when no text matched, and the current filter is then left
		// unchanged.
		if (0 > changeFilterNum || changeFilterNum >= (int)EnumDefine.PartsFilterT.MAX)
			return;

		m_PartsFilterT = (EnumDefine.PartsFilterT)changeFilterNum;
		SetListInfo();
	}

	private void SetListInfoRefresh()
	{
		m_bReserveSetListInfoRefresh = true;
	}

	/// <summary>
	/// Only sets m_bReserveSetListInfo. Update checks that flag after this one, so the rebuild
	/// still runs within the same Update call.
	/// </summary>
	private void Apply_SetListInfoRefresh()
	{
		SetListInfo();
	}

	private void SetListInfo()
	{
		m_bReserveSetListInfo = true;
	}

	private void Apply_SetListInfo()
	{
		if (null == m_GridObj)
			return;

		// Sizes the grid to the ISM_COSTUME maximum slot count, using the slot prefab.
		UIHelper.MakeGridNum(m_GridObj, (int)FileManager.findGlobalRefFromId("ISM_COSTUME").Max, m_Item, true);

		List<_BaseItem> costumeItemList = PlayerDataManager.GetItemList(EnumDefine.ItemGroupT.Costume);
		int viewNum = 0;
		// Example: there are 3 costume items, one is equipped by some job, the filter is HM and
		// one of the other two is HM. viewNum ends at 1 and every later child becomes an empty
		// slot.
		for (int i = 0; i < costumeItemList.Count; i++)
		{
			_BaseItem baseItem = costumeItemList[i];

			////////////////////////////////////////////////////
			// 장착되어있는 아이템은 인벤토리에 못보여준다.
			EnumDefine.ChEquipT checkEquiped = EnumDefine.ChEquipT.None;
			// Hidden if any job has it equipped.
			for (int j = 0; j < (int)EnumDefine.JobT.MAX; j++)
			{
				// Stops at the first job that has this item equipped. The item is then skipped.
				checkEquiped = ItemHelper.FindCostumeEquiped((EnumDefine.JobT)j, baseItem);
				if (EnumDefine.ChEquipT.None != checkEquiped)
					break;
			}

			if (EnumDefine.ChEquipT.None != checkEquiped)
				continue;

			////////////////////////////////////////////////////
			// 필터 적용으로 Item list
			if (EnumDefine.PartsFilterT.WP == m_PartsFilterT)
			{
				// When the filter is None, or any value these branches don't test, no part check
				// applies and every unequipped item is shown.
				if (EnumDefine.PartsT.WP != baseItem.GetPartsType())
					continue;
			}
			else if (EnumDefine.PartsFilterT.HM == m_PartsFilterT)
			{
				if (EnumDefine.PartsT.HM != baseItem.GetPartsType())
					continue;
			}
			else if (EnumDefine.PartsFilterT.UP == m_PartsFilterT)
			{
				if (EnumDefine.PartsT.UP != baseItem.GetPartsType())
					continue;
			}
			else if (EnumDefine.PartsFilterT.LW == m_PartsFilterT)
			{
				if (EnumDefine.PartsT.LW != baseItem.GetPartsType())
					continue;
			}
			else if (EnumDefine.PartsFilterT.BK == m_PartsFilterT)
			{
				if (EnumDefine.PartsT.BK != baseItem.GetPartsType())
					continue;
			}

			//////////////////////////////////////////////////////
			// 아이템 보여주기
			GameObject uit = null;
			// More visible items than grid children. The code logs this and adds one more slot
			// under the grid.
			if (viewNum >= m_GridObj.transform.childCount)
			{
				SDebug.Log("ItemNum Error unitNum : " + viewNum + ", childNum : " + m_GridObj.transform.childCount);
				uit = Instantiate(m_Item, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				uit.transform.parent = m_GridObj.transform;
			}
			else
			{
				uit = m_GridObj.transform.GetChild(viewNum).gameObject;
			}

			uit.SetActive(true);
			uit.transform.localScale = new Vector3(1f, 1f, 1f);
			// These messages go by method name. With SendMessage's default options, a slot without
			// a matching method causes an error to be logged.
			uit.SendMessage("SetInvenDspT", Inven_InventoryUI.DisplayT.GENERAL);
			uit.SendMessage("SetInfo", baseItem);

			viewNum++;
		}

		int childCount = m_GridObj.transform.childCount;
		if (viewNum < childCount)
		{
			// Leftover children stay active but are cleared, so the grid keeps showing its full
			// slot count.
			for (int i = viewNum; i < childCount; i++)
			{
				GameObject uit = m_GridObj.transform.GetChild(i).gameObject;
				uit.SetActive(true);
				uit.transform.localScale = new Vector3(1f, 1f, 1f);
				uit.SendMessage("SetEmpty");
			}
		}

		// The shared StringBuilder is cleared before reuse. The label reads count/max, for example
		// "12/100". The count comes from ItemHelper rather than viewNum, so filtering and hiding
		// here do not change it.
		GeneralDefine.m_SB.Length = 0;
		GeneralDefine.m_SB.AppendFormat("{0}{1}{2}",
			ItemHelper.GetNumInvenItem(EnumDefine.ItemGroupT.Costume).ToString(),
			"/", ((int)FileManager.findGlobalRefFromId("ISM_COSTUME").Max));
		m_LabelInvenSize.text = GeneralDefine.m_SB.ToString();

		// Runs after every slot has its info, and reaches active slots only.
		CheckEquip();

		// Repositions the grid before resetting the scroll view, so the scroll view works from the
		// new layout.
		m_GridObj.GetComponent<UIGridEx>().Reposition();
		m_ScrollView.ResetPosition();
	}

	public void CheckEquip()
	{
		int childCount = m_GridObj.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform childTransform = m_GridObj.transform.GetChild(i);
			if (null == childTransform)
				continue;

			if (null == childTransform.gameObject || false == childTransform.gameObject.activeSelf)
				continue;

			childTransform.gameObject.SendMessage("CheckEquip");
		}
	}

	public void CheckCompareMark()
	{
		int childCount = m_GridObj.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform childTransform = m_GridObj.transform.GetChild(i);
			if (null == childTransform)
				continue;

			if (null == childTransform.gameObject || false == childTransform.gameObject.activeSelf)
				continue;

			childTransform.gameObject.SendMessage("CheckCompareMark");
		}
	}

	/// <summary>
	/// Counts only active grid children. The loop runs backward, but the order doesn't affect the
	/// count.
	/// </summary>
	private int GetUnitNum()
	{
		int activeChildCount = 0;
		int childCount = m_GridObj.transform.childCount;
		if (0 < childCount)
		{
			for (int i = childCount - 1; i >= 0; i--)
			{
				Transform childTransform = m_GridObj.transform.GetChild(i);
				if (null == childTransform)
					continue;

				if (null == childTransform.gameObject || false == childTransform.gameObject.activeSelf)
					continue;

				activeChildCount++;
			}
		}

		return activeChildCount;
	}

	public void HideNewMarkGridItem()
	{
		int childCount = m_GridObj.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform childTransform = m_GridObj.transform.GetChild(i);
			if (null == childTransform)
				continue;

			if (null == childTransform.gameObject || false == childTransform.gameObject.activeSelf)
				continue;

			childTransform.gameObject.SendMessage("HideNewMark");
		}
	}

	public void SetArrangeInvenT()
	{
		m_BackupIsActive = this.gameObject.activeSelf;
		this.gameObject.SetActive(true);

		m_IsArrangeMode = true;

		UIHelper.SetObjForBackBtn(null, null, this.gameObject, "PushCloseBtnInPopup");

		// Depends on a scene object existing at this exact path. Find yields null otherwise, and
		// .transform would then throw.
		Transform commonUITransform = GameObject.Find("UI Root/Camera/Anchor(Center)").transform;
		this.transform.parent = commonUITransform;
		// Shifts the panel 350 units left of its original x and keeps y and z.
		this.transform.localPosition = new Vector3(-350f + m_OriginalLocalPos.x, m_OriginalLocalPos.y, m_OriginalLocalPos.z);

		// Depth 조정
		m_TopPanel.depth = m_OriginalTopPanelDepth + 15;
		// All three panels rise by the same 15, which keeps their order relative to each other.
		m_ScrollPanel.depth = m_ScrollPanelDepth + 15;
		m_FilterPanel.depth = m_FilterPanelDepth + 15;

		// 리스트 갱신
		SetListInfoRefresh();

		// Open전 초기 설정
		m_CloseBtnObj.SetActive(true);
		m_BackBGObj.SetActive(true);
		m_BoxCollider.enabled = true;
	}

	public void PushCloseBtnInPopup()
	{
		m_IsArrangeMode = false;

		UIHelper.BackRemove();

		// Reparents to the inventory panel's anchor found by path, not to a saved reference to the
		// former parent.
		Transform portraitUITransform = GameObject.Find("UI Root/Camera").transform.FindChild("Panel_UI_07_Inventory/05_Anchor(Center)");
		this.transform.parent = portraitUITransform;
		this.transform.localPosition = m_OriginalLocalPos;

		// Depth 조정
		m_TopPanel.depth = m_OriginalTopPanelDepth;
		m_ScrollPanel.depth = m_ScrollPanelDepth;
		m_FilterPanel.depth = m_FilterPanelDepth;

		m_CloseBtnObj.SetActive(false);
		m_BackBGObj.SetActive(false);
		m_BoxCollider.enabled = false;

		// If the panel was inactive before arrange mode, it is hidden again here.
		this.gameObject.SetActive(m_BackupIsActive);
	}

	private void Update()
	{
		// Runs before the list flags, so a rebuild in this same frame repositions again at its
		// end.
		if (m_bReserveResetPostion)
		{
			m_bReserveResetPostion = false;

			m_GridObj.GetComponent<UIGridEx>().Reposition();
			m_ScrollView.ResetPosition();
		}

		if (m_bReserveSetListInfoRefresh == true)
		{
			m_bReserveSetListInfoRefresh = false;

			Apply_SetListInfoRefresh();
		}

		if (m_bReserveSetListInfo == true)
		{
			m_bReserveSetListInfo = false;

			Apply_SetListInfo();
		}
	}
}
