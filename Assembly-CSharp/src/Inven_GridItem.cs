using UnityEngine;

/// <summary>
/// One inventory grid slot. The inventory screens drive it by SendMessage; its state is the item
/// shown and its marks.
/// </summary>
public class Inven_GridItem : MonoBehaviour
{
	public Inven_InventoryUI.DisplayT m_DspT = Inven_InventoryUI.DisplayT.GENERAL;
	public _BaseItem m_Item = null;
	/// <summary>
	/// Worn by any job.
	/// </summary>
	public bool m_bEquip = false;
	/// <summary>
	/// The active job wears another costume in this item's slot, to compare with.
	/// </summary>
	public bool m_bCompareMark = false;
	public bool m_bNewMark = false;

	public void SetInvenDspT(Inven_InventoryUI.DisplayT dspT)
	{
		m_DspT = dspT;
	}

	public void SetInfo(_BaseItem item)
	{
		m_Item = item;
		m_bNewMark = item.m_bNew;
		m_bEquip = false;
		m_bCompareMark = false;
	}

	public void SetEmpty()
	{
		m_Item = null;
		m_bNewMark = false;
		m_bEquip = false;
		m_bCompareMark = false;
	}

	public void CheckEquip()
	{
		m_bEquip = false;
		if (m_Item == null)
			return;

		for (int j = 0; j < (int)EnumDefine.JobT.MAX; j++)
		{
			if (EnumDefine.ChEquipT.None != ItemHelper.FindCostumeEquiped((EnumDefine.JobT)j, m_Item))
			{
				m_bEquip = true;
				break;
			}
		}
	}

	public void CheckCompareMark()
	{
		m_bCompareMark = false;
		if (m_Item == null)
			return;

		// ChEquipT has one slot per part, in PartsT order.
		_BaseItem worn = PlayerDataManager.GetCostumeEquip(PlayerDataManager.GetActiveJobT(), (EnumDefine.ChEquipT)(int)m_Item.GetPartsType());
		m_bCompareMark = (worn != null && worn != m_Item);
	}

	public void HideNewMark()
	{
		if (m_Item != null)
			m_Item.m_bNew = false;
		m_bNewMark = false;
	}
}
