// Stand-in for the NGUI widgets the game uses (UILabel, UIPanel, UIScrollView, UIPopupList,
// UIGrid): their state and layout only; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}
}

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>How far the content has been dragged from its start.</summary>
	public Vector3 scrollOffset = Vector3.zero;

	/// <summary>Brings the content back to its start position.</summary>
	public void ResetPosition()
	{
		scrollOffset = Vector3.zero;
	}
}

public class UIPopupList : MonoBehaviour
{
	public delegate void LegacyEvent(string val);

	public List<string> items = new List<string>();
	public LegacyEvent onSelectionChange;

	string mSelectedItem;

	/// <summary>The selected item; a change calls onSelectionChange.</summary>
	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value)
				return;
			mSelectedItem = value;
			if (mSelectedItem != null && onSelectionChange != null)
				onSelectionChange(mSelectedItem);
		}
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Cells per row; 0 puts every child on one row.</summary>
	public int maxPerLine = 0;

	/// <summary>Lays the active children out in cells, left to right and top to bottom, in Sort's order.</summary>
	public void Reposition()
	{
		List<Transform> cells = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf)
				cells.Add(t);
		}
		Sort(cells);

		int x = 0;
		int y = 0;
		foreach (Transform t in cells)
		{
			t.localPosition = new Vector3(cellWidth * x, cellHeight * -y, t.localPosition.z);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}

	/// <summary>Orders the cells before layout; the child order by default.</summary>
	protected virtual void Sort(List<Transform> cells)
	{
	}
}
