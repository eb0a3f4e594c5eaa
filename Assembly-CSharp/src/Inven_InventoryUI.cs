using UnityEngine;

/// <summary>
/// Inventory screen; its grid items are shown in one of these display modes.
/// </summary>
public class Inven_InventoryUI : MonoBehaviour
{
	public enum DisplayT
	{
		None = -1,
		GENERAL = 0,	// plain list of owned items
		MAX
	}
}
