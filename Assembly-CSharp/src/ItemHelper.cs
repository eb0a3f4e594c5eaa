public static class ItemHelper
{
	/// <summary>
	/// The slot in which the job wears this costume, or None.
	/// </summary>
	public static EnumDefine.ChEquipT FindCostumeEquiped(EnumDefine.JobT jobT, _BaseItem item)
	{
		for (int i = 0; i < (int)EnumDefine.ChEquipT.MAX; i++)
		{
			if (PlayerDataManager.GetCostumeEquip(jobT, (EnumDefine.ChEquipT)i) == item)
				return (EnumDefine.ChEquipT)i;
		}
		return EnumDefine.ChEquipT.None;
	}

	/// <summary>
	/// Number of owned items of the group, worn ones included.
	/// </summary>
	public static int GetNumInvenItem(EnumDefine.ItemGroupT groupT)
	{
		return PlayerDataManager.GetItemList(groupT).Count;
	}
}
