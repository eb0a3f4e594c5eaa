/*
 * Holds stage constants: resource path prefixes for each zone type, lightmap and collider names,
 * stage-clear ids and swipe thresholds, plus four lookups that map a chapter number to a door
 * sound id. The lookups share one pattern: chapters outside 1..5 fall back to 30, and each mode
 * differs only in which chapters return 73.
 */
using UnityEngine;

#region ZoneSetting

/// <summary>
/// 2015.02.05 : 스테이지 관련 정의
/// </summary>
public static class StageDefine
{
    /// <summary>
    /// The three difficulty prefixes end at Chapter_, so the chapter part of the path is appended
    /// by the caller.
    /// </summary>
    public const string m_EasyZoneFolderPrefix		= "Zones/01_Easy/Chapter_";
    public const string m_NormalZoneFolderPrefix	= "Zones/02_Normal/Chapter_";
    public const string m_HardZoneFolderPrefix 		= "Zones/03_Hard/Chapter_";
    public const string m_ZoneNamePrefix 			= "PF_Zone_";
    public const string m_LightMapPathPrefix		= "Maps/LightMaps/";
    public const string m_LightMapName				= "LightmapFar-0";
    public const string m_MapColliderPrefix			= "Collider_";
    public const string m_IfZoneFolderPrefix 		= "Zones/InfinityTower/";
    public const string m_RaidZoneFolderPrefix		= "Zones/Raid/";
	public const string m_AdventZoneFolderPrefix	= "Zones/Advent/";
    public const string m_DailyZoneFolderPrefix		= "Zones/Daily/";
    public const string m_TTZoneFolderPrefix		= "Zones/TrainingTower/";
    public const string m_PosAdventZoneFolderPrefix = "Zones/PosAdvent/";
    /// <summary>
    /// Each name is m_MapColliderPrefix followed by 0, 90, 180 or 270.
    /// </summary>
    public static string[] m_MapColliderNames = {
        "Collider_0",
        "Collider_90",
        "Collider_180",
        "Collider_270"
    };

    public const int m_BossZoneBgmId		= 55;
    public const int m_ChapterMax			= 5;
    public const int m_NormalOpen_StageClearID   = 15;

    /// <summary>
    /// Five hard-mode stage-clear ids, suffixed 1 to 5, rising from 75 to 220.
    /// </summary>
    public const int m_HardOpen_StageClearID_1   = 75;
    public const int m_HardOpen_StageClearID_2   = 90;
    public const int m_HardOpen_StageClearID_3   = 105;
    public const int m_HardOpen_StageClearID_4   = 120;
    public const int m_HardOpen_StageClearID_5   = 220;

    public const float m_SwipeCheckTimeMax       = 1f;
    public const float m_SwipeCheckDistance      = 100.0f;

    public static int GetDoorSndId(int chapter)
    {
        // Chapters 2 and 5 return 73; 1, 3, 4 and any other value, such as 0 or 6, return 30.
        if (chapter == 1)
            return 30;
        else if (chapter == 2)
            return 73;
        else if (chapter == 3)
            return 30;
        else if (chapter == 4)
            return 30;
        else if (chapter == 5)
            return 73;
        else
            return 30;
    }

    public static int GetDoorSndId_Advent(int chapter)
    {
		// Same mapping as GetDoorSndId, chapter by chapter.
		if (chapter == 1)
			return 30;
		else if (chapter == 2)
			return 73;
		else if (chapter == 3)
			return 30;
		else if (chapter == 4)
			return 30;
		else if (chapter == 5)
			return 73;
		else
			return 30;
    }

    public static int GetDoorSndId_Daily(int chapter)
    {
        // Unlike the others, chapters 1, 2, 3 and 5 return 73 and only 4 and out-of-range values
        // return 30; for example chapter 3 gives 73 here but 30 in GetDoorSndId.
        if (chapter == 1)
            return 73;
        else if (chapter == 2)
            return 73;
        else if (chapter == 3)
            return 73;
        else if (chapter == 4)
            return 30;
        else if (chapter == 5)
            return 73;
        else
            return 30;
    }

    public static int GetDoorSndId_PosAdvent(int chapter)
    {
        // Same chapter mapping as GetDoorSndId and GetDoorSndId_Advent.
        if (chapter == 1)
            return 30;
        else if (chapter == 2)
            return 73;
        else if (chapter == 3)
            return 30;
        else if (chapter == 4)
            return 30;
        else if (chapter == 5)
            return 73;
        else
            return 30;
    }
}
#endregion
