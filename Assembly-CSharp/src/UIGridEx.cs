using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NGUI grid with the game's sort modes. In costume sort the cells are laid out by part, then by
/// item id, with empty slots last.
/// </summary>
public class UIGridEx : UIGrid
{
	public enum SortT
	{
		None = 0,
		Costume,
	}

	public SortT m_SortT = SortT.None;

	public void ChagneSortCostume()
	{
		m_SortT = SortT.Costume;
	}

	protected override void Sort(List<Transform> cells)
	{
		if (m_SortT != SortT.Costume)
			return;

		// OrderBy keeps the child order among equal keys.
		List<Transform> sorted = new List<Transform>(System.Linq.Enumerable.OrderBy(cells, t => CostumeSortKey(t)));
		cells.Clear();
		cells.AddRange(sorted);
	}

	private static long CostumeSortKey(Transform cell)
	{
		Inven_GridItem gridItem = cell.GetComponent<Inven_GridItem>();
		if (gridItem == null || gridItem.m_Item == null)
			return long.MaxValue;

		return (long)gridItem.m_Item.GetPartsType() * int.MaxValue + gridItem.m_Item.GetItemID();
	}
}
