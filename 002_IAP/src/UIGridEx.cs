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

	public override void Reposition()
	{
		if (m_SortT != SortT.Costume)
		{
			base.Reposition();
			return;
		}

		List<Transform> cells = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf)
				cells.Add(t);
		}

		// OrderBy keeps the child order among equal keys.
		List<Transform> sorted = new List<Transform>(System.Linq.Enumerable.OrderBy(cells, t => CostumeSortKey(t)));

		int x = 0;
		int y = 0;
		for (int i = 0; i < sorted.Count; i++)
		{
			Transform t = sorted[i];
			t.localPosition = new Vector3(cellWidth * x, cellHeight * -y, t.localPosition.z);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}

	private static long CostumeSortKey(Transform cell)
	{
		Inven_GridItem gridItem = cell.GetComponent<Inven_GridItem>();
		if (gridItem == null || gridItem.m_Item == null)
			return long.MaxValue;

		return (long)gridItem.m_Item.GetPartsType() * int.MaxValue + gridItem.m_Item.GetItemID();
	}
}
