/// <summary>
/// Game enums and the text-id tables indexed by them. Values that index a table are noted on the
/// enum; keep both in step.
/// </summary>
public static class EnumDefine
{
	/// <summary>
	/// Saved as an int under "GPG_LoginT": GPGHelper writes Login after a login and UnLogin after a
	/// logout.
	/// </summary>
	public enum GPGLoginT
	{
		None = -1,
		UnLogin = 0,
		Login = 1,
	}

	public enum GameModeT
	{
		None = -1,
		STORY = 0,
		PVP_PRIVATE,
		PVP_TEAM,
		ADVENT,
		RAID,
		INFINITY_TOWER,
		DAILY,
		GVG,
		MAX
	}

	/// <summary>
	/// Warrior, archer, wizard, in the order of the lobby aura effects. The costume inventory loops
	/// over them up to MAX.
	/// </summary>
	public enum JobT
	{
		None = -1,
		WR = 0,
		AC = 1,
		WZ = 2,
		MAX
	}

	public enum QualityT
	{
		None = -1,
		NORMAL = 0,
		RARE,
		HERO,
		LEGEND,
		MAX
	}

	/// <summary>
	/// Damage element. The value indexes EffDefine's five-entry enchant tables (NONE = 0, POISON,
	/// ICE, FLAME, THUNDER); None is rejected before any lookup.
	/// </summary>
	public enum DmgAttT
	{
		None = 0,
		PS = 1,		// poison
		IC = 2,		// ice
		FR = 3,		// flame
		TD = 4,		// thunder
		MAX
	}

	/// <summary>
	/// Indexes _BaseHero's base status values.
	/// </summary>
	public enum BaseStatT
	{
		None = -1,
		ATT = 0,
		DEF,
		MAX
	}

	/// <summary>
	/// Indexes m_StageRankStr; None means no rank.
	/// </summary>
	public enum StageRankT
	{
		None = 0,
		C,
		B,
		A,
		S,
		MAX
	}

	public enum PartsT
	{
		None = -1,
		WP = 0,		// weapon
		HM,			// helmet
		UP,			// upper body
		LW,			// lower body
		BK,			// back
		MAX
	}

	/// <summary>
	/// Inventory part filter; None shows every part. Indexes m_PartsFilterTID and
	/// m_PartsFilterTDesc.
	/// </summary>
	public enum PartsFilterT
	{
		None = 0,
		WP,
		HM,
		UP,
		LW,
		BK,
		MAX
	}

	/// <summary>
	/// A character's equip slots, one per part in PartsT order.
	/// </summary>
	public enum ChEquipT
	{
		None = -1,
		WP = 0,
		HM,
		UP,
		LW,
		BK,
		MAX
	}

	public enum ItemGroupT
	{
		None = -1,
		Costume = 0,
		MAX
	}

	public enum LoadStepT
	{
		None = 0,
		LOADING,
		LOADEND,
	}

	/// <summary>
	/// Filter names, one text id per PartsFilterT. None shares the "All" row with the dungeon
	/// filter and shows its desc (m_PartsFilterTDesc).
	/// </summary>
	public static int[] m_PartsFilterTID = new int[]
	{
		1011,	// None : All
		1021,	// WP
		1022,	// HM
		1023,	// UP
		1024,	// LW
		1025,	// BK
	};

	/// <summary>
	/// true: the filter shows the desc of its text row, false: the name.
	/// </summary>
	public static bool[] m_PartsFilterTDesc = new bool[]
	{
		true,
		false,
		false,
		false,
		false,
		false,
	};

	/// <summary>
	/// Story stage difficulty names, indexed by StageData.StageDifT (0 Easy, 1 Normal, 2 Hard).
	/// </summary>
	public static int[] m_StoryStageDifTID = new int[]
	{
		1001,	// Easy
		1002,	// Normal
		1003,	// Hard
	};

	/// <summary>
	/// Party dungeon room filter: slot 0 is "All", then one per difficulty, so a dungeon's Diff
	/// reads slot Diff + 1.
	/// </summary>
	public static int[] PartyDungeonRoomModeFilterTID = new int[]
	{
		1011,	// All
		1012,	// Normal
		1013,	// Hard
		1014,	// Hell
	};

	/// <summary>
	/// Rank as a number, sent as Double metadata; indexed by StageRankT.
	/// </summary>
	public static string[] m_StageRankStr = new string[]
	{
		"0",	// None
		"1",	// C
		"2",	// B
		"3",	// A
		"4",	// S
	};
}
