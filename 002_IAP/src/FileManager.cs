using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TextData
{
	public int ID;
	public string name;
	public string desc;
}

public class StageData
{
	public int ID;
	/// <summary>
	/// 0 Easy, 1 Normal, 2 Hard; indexes EnumDefine.m_StoryStageDifTID.
	/// </summary>
	public int StageDifT;
	public int Chapter;
	public int Stage;
}

public class AdventData
{
	public int ID;
	public int BossID;		// MobListData id
	public int Chapter;
	public int Diff;		// 0-based difficulty
}

public class RaidData
{
	public int ID;
	public int BossID;
	public int Chapter;
	public int Diff;
}

public class DailyDungeonData
{
	public int ID;
	public int BossID;
	public int Chapter;
	public int Diff;
}

public class MobListData
{
	public int ID;
	public int RefTbl;		// MobRefData id
}

public class MobRefData
{
	public int ID;
	public string Name;
}

public class MissionBaseData
{
	public int MissionID;
	public int MissionLv;
	/// <summary>
	/// Google Play achievement id of this level; empty when the level has none.
	/// </summary>
	public string GPAchievementLIVE;
}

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
		m_TextData.Clear();
		foreach (TextData row in Load<TextData>("Data/TextData"))
			m_TextData[row.ID] = row;

		m_StageData.Clear();
		foreach (StageData row in Load<StageData>("Data/StageData"))
			m_StageData[row.ID] = row;

		m_AdventData.Clear();
		foreach (AdventData row in Load<AdventData>("Data/AdventData"))
			m_AdventData[row.ID] = row;

		m_RaidData.Clear();
		foreach (RaidData row in Load<RaidData>("Data/RaidData"))
			m_RaidData[row.ID] = row;

		m_DailyDungeonData.Clear();
		foreach (DailyDungeonData row in Load<DailyDungeonData>("Data/DailyDungeonData"))
			m_DailyDungeonData[row.ID] = row;

		m_MobListData.Clear();
		foreach (MobListData row in Load<MobListData>("Data/MobListData"))
			m_MobListData[row.ID] = row;

		m_MobRefData.Clear();
		foreach (MobRefData row in Load<MobRefData>("Data/MobRefData"))
			m_MobRefData[row.ID] = row;

		m_MissionBaseData.Clear();
		m_MissionBaseData.AddRange(Load<MissionBaseData>("Data/MissionBaseData"));

		m_GlobalRef.Clear();
		foreach (GlobalRef row in Load<GlobalRef>("Data/GlobalRef"))
			m_GlobalRef[row.ID] = row;

		SDebug.Log("FileManager init : TextData " + m_TextData.Count + ", StageData " + m_StageData.Count + ", MissionBaseData " + m_MissionBaseData.Count);
	}

	private static T[] Load<T>(string path)
	{
		return JsonMapper.ToObject<T[]>(Resources.Load<TextAsset>(path).text);
	}

	public static TextData findTextDataFromId(int id)
	{
		TextData data = null;
		if (!m_TextData.TryGetValue(id, out data))
			SDebug.Log("Not Found TextData : " + id);
		return data;
	}

	public static StageData findStageDataFromId(int id, bool bLogError)
	{
		StageData data = null;
		if (!m_StageData.TryGetValue(id, out data) && bLogError)
			SDebug.Log("Not Found StageData : " + id);
		return data;
	}

	public static AdventData findAdventDataFromId(int id)
	{
		AdventData data = null;
		m_AdventData.TryGetValue(id, out data);
		return data;
	}

	public static RaidData findRaidDataFromId(int id)
	{
		RaidData data = null;
		m_RaidData.TryGetValue(id, out data);
		return data;
	}

	public static DailyDungeonData findDailyDungeonDataFromId(int id)
	{
		DailyDungeonData data = null;
		m_DailyDungeonData.TryGetValue(id, out data);
		return data;
	}

	public static MobListData findMobListFromId(int id)
	{
		MobListData data = null;
		m_MobListData.TryGetValue(id, out data);
		return data;
	}

	public static MobRefData findMobRefFromId(int id)
	{
		MobRefData data = null;
		m_MobRefData.TryGetValue(id, out data);
		return data;
	}

	public static MissionBaseData findMissionBaseDataFromId(int missionID, int missionLv, bool bLogError)
	{
		MissionBaseData data = m_MissionBaseData.Find(x => x.MissionID == missionID && x.MissionLv == missionLv);
		if (data == null && bLogError)
			SDebug.Log("Not Found MissionBaseData : " + missionID + ", Lv " + missionLv);
		return data;
	}

	public static GlobalRef findGlobalRefFromId(string id)
	{
		GlobalRef data = null;
		m_GlobalRef.TryGetValue(id, out data);
		return data;
	}
}
