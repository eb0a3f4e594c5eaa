/// <summary>
/// An owned item: its item id, the part it is worn on, and whether it is new to the player.
/// </summary>
public class _BaseItem
{
	private int m_ItemID;
	private EnumDefine.PartsT m_PartsT;
	public bool m_bNew = true;

	public _BaseItem(int itemID, EnumDefine.PartsT partsT)
	{
		m_ItemID = itemID;
		m_PartsT = partsT;
	}

	public int GetItemID() { return m_ItemID; }
	public EnumDefine.PartsT GetPartsType() { return m_PartsT; }
}
