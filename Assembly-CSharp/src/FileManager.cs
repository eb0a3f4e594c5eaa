/*
 * Loads the game's data tables from JSON text assets and answers lookups by id. init reads each
 * file under Resources/Data as an array of rows. Id-keyed rows go into dictionaries, mission rows
 * into a list, and GlobalRef rows into a table keyed by their string id. Every find method reads
 * only this static state. Call init before any lookup: until then every table is empty and each
 * find returns null, and calling init again clears and refills every table.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// A table row found by its int ID.
/// </summary>
public class IdRow
{
	/// <summary>
	/// Fill stores each row under this key, so when two rows in one file share an ID the later row
	/// replaces the earlier one.
	/// </summary>
	public int ID;
}

public class TextData : IdRow
{
	public string name;
	public string desc;
}

public class StageData : IdRow
{
	/// <summary>
	/// 0 Easy, 1 Normal, 2 Hard; indexes EnumDefine.m_StoryStageDifTID.
	/// </summary>
	public int StageDifT;
	public int Chapter;
	public int Stage;
}

public class AdventData : IdRow
{
	public int BossID;		// MobListData id
	public int Chapter;
	public int Diff;		// 0-based difficulty
}

public class RaidData : IdRow
{
	public int BossID;
	public int Chapter;
	public int Diff;
}

public class DailyDungeonData : IdRow
{
	public int BossID;
	public int Chapter;
	public int Diff;
}

public class MobListData : IdRow
{
	public int RefTbl;		// MobRefData id
}

public class MobRefData : IdRow
{
	public string Name;
}

/// <summary>
/// Not an IdRow: a row is identified by the pair of MissionID and MissionLv, so these rows stay in
/// a list that findMissionBaseDataFromId scans.
/// </summary>
public class MissionBaseData
{
	public int MissionID;
	public int MissionLv;
	/// <summary>
	/// Google Play achievement id of this level; empty when the level has none.
	/// </summary>
	public string GPAchievementLIVE;
}

/// <summary>
/// Keyed by a string ID, so init loads it into its own string-keyed table instead of through Fill;
/// a repeated ID keeps the last row of the file.
/// </summary>
public class GlobalRef
{
	public string ID;
	public float Max;
}

/// <summary>
/// Game tables, loaded once from the JSON files under Resources/Data (one array of rows each).
/// </summary>
public static class FileManager
{
	private static Dictionary<int, TextData> m_TextData = new Dictionary<int, TextData>();
	private static Dictionary<int, StageData> m_StageData = new Dictionary<int, StageData>();
	private static Dictionary<int, AdventData> m_AdventData = new Dictionary<int, AdventData>();
	private static Dictionary<int, RaidData> m_RaidData = new Dictionary<int, RaidData>();
	private static Dictionary<int, DailyDungeonData> m_DailyDungeonData = new Dictionary<int, DailyDungeonData>();
	private static Dictionary<int, MobListData> m_MobListData = new Dictionary<int, MobListData>();
	private static Dictionary<int, MobRefData> m_MobRefData = new Dictionary<int, MobRefData>();
	private static List<MissionBaseData> m_MissionBaseData = new List<MissionBaseData>();
	private static Dictionary<string, GlobalRef> m_GlobalRef = new Dictionary<string, GlobalRef>();

	public static void init()
	{
		Fill(m_TextData, "Data/TextData");
		Fill(m_StageData, "Data/StageData");
		Fill(m_AdventData, "Data/AdventData");
		Fill(m_RaidData, "Data/RaidData");
		Fill(m_DailyDungeonData, "Data/DailyDungeonData");
		Fill(m_MobListData, "Data/MobListData");
		Fill(m_MobRefData, "Data/MobRefData");

		m_MissionBaseData.Clear();
		m_MissionBaseData.AddRange(Load<MissionBaseData>("Data/MissionBaseData"));

		m_GlobalRef.Clear();
		foreach (GlobalRef row in Load<GlobalRef>("Data/GlobalRef"))
			m_GlobalRef[row.ID] = row;

		SDebug.Log("FileManager init : TextData " + m_TextData.Count + ", StageData " + m_StageData.Count + ", MissionBaseData " + m_MissionBaseData.Count);
	}

	private static T[] Load<T>(string path)
	{
		// LitJson maps each JSON object of the array to a new T, matching members by name.
		return JsonMapper.ToObject<T[]>(Resources.Load<TextAsset>(path).text);
	}

	private static void Fill<T>(Dictionary<int, T> table, string path) where T : IdRow
	{
		// Clearing first makes a repeated init replace the table instead of mixing in rows from
		// the previous load.
		table.Clear();
		foreach (T row in Load<T>(path))
			table[row.ID] = row;
	}

	/// <summary>
	/// The row of that id, or null.
	/// </summary>
	private static T Find<K, T>(Dictionary<K, T> table, K id) where T : class
	{
		T data = null;
		// TryGetValue leaves data at its default, null, when the key is absent, so a miss returns
		// null instead of throwing.
		table.TryGetValue(id, out data);
		return data;
	}

	public static TextData findTextDataFromId(int id)
	{
		TextData data = Find(m_TextData, id);
		// Only the text and stage lookups log a miss; the other finds return null silently.
		if (data == null)
			SDebug.Log("Not Found TextData : " + id);
		return data;
	}

	public static StageData findStageDataFromId(int id, bool bLogError)
	{
		StageData data = Find(m_StageData, id);
		if (data == null && bLogError)
			SDebug.Log("Not Found StageData : " + id);
		return data;
	}

	public static AdventData findAdventDataFromId(int id)
	{
		return Find(m_AdventData, id);
	}

	public static RaidData findRaidDataFromId(int id)
	{
		return Find(m_RaidData, id);
	}

	public static DailyDungeonData findDailyDungeonDataFromId(int id)
	{
		return Find(m_DailyDungeonData, id);
	}

	public static MobListData findMobListFromId(int id)
	{
		return Find(m_MobListData, id);
	}

	public static MobRefData findMobRefFromId(int id)
	{
		return Find(m_MobRefData, id);
	}

	public static MissionBaseData findMissionBaseDataFromId(int missionID, int missionLv, bool bLogError)
	{
		// A linear scan that returns the first matching row in file order. Unlike the dictionary
		// tables, a duplicate pair therefore keeps the earlier row: of two rows with MissionID 5
		// and MissionLv 2, the first is returned.
		MissionBaseData data = m_MissionBaseData.Find(x => x.MissionID == missionID && x.MissionLv == missionLv);
		if (data == null && bLogError)
			SDebug.Log("Not Found MissionBaseData : " + missionID + ", Lv " + missionLv);
		return data;
	}

	public static GlobalRef findGlobalRefFromId(string id)
	{
		return Find(m_GlobalRef, id);
	}
}
