/*
 * Keeps the player's session state in static fields that the rest of the game reads and writes
 * through plain setters and getters. Login, version and launch-argument values hold whatever was
 * last set, starting empty or zero. Item lists, costume equips, missions and invite friends are
 * mutable collections returned by reference, so callers change the stored data directly. The
 * costume table is a fixed job-by-slot array that ItemHelper and Inven_GridItem query slot by
 * slot.
 */
using System.Collections.Generic;

/// <summary>
/// The player's data for the session: login and version state, launch arguments, the battle state
/// read by the helpers, items, missions and the platform friend list.
/// </summary>
public static class PlayerDataManager
{
	/// <summary>
	/// One mission's progress: the level reached and whether it is finished.
	/// </summary>
	public class MissionInfo
	{
		public int missionID;
		public int missionLv;
		/// <summary>
		/// false: level missionLv is in progress, so only the levels below it are complete.
		/// </summary>
		public bool bComplete;
	}

	/// <summary>
	/// A friend who can be invited through the platform (Facebook).
	/// </summary>
	public class PlatformInviteInfo
	{
		/// <summary>
		/// The id that HttpSendHelper.SendMsg_KakaoFriendList collects from each entry into its
		/// JSON array.
		/// </summary>
		public string m_PlatformID;
		public string m_ProfilePath;
		public bool m_ShowProfile;
		public string m_Name;
		public bool m_MessageBlocked;
		public bool m_bSupportedDevice;
	}

	private static bool m_bRecvLoginPacket = false;
	private static string m_BundleVersion = string.Empty;
	/// <summary>
	/// The version parts are stored apart from the bundle version string, and nothing here keeps
	/// the two in agreement.
	/// </summary>
	private static int m_MajorVersion = 0;
	private static int m_MiddleVersion = 0;
	private static int m_MinorVersion = 0;

	/// <summary>
	/// Launch arguments, empty until a caller stores them.
	/// </summary>
	private static string m_ExecArgsType = string.Empty;
	private static string m_ExecArgsItem01 = string.Empty;
	private static string m_ExecArgsItem02 = string.Empty;
	private static string m_ExecArgsItem03 = string.Empty;
	private static string m_ExecArgsItem04 = string.Empty;
	private static string m_ExecArgsMISPAccessToken = string.Empty;
	private static string m_ExecArgsMISPIDToken = string.Empty;
	private static string m_ExecArgsMISPCode = string.Empty;
	private static string m_GCMRegistID = string.Empty;

	/// <summary>
	/// Stays 0 until SetAccountID; HttpSendHelper sends it as a string with every message.
	/// </summary>
	private static long m_AccountID = 0;
	private static string m_NickName = string.Empty;
	/// <summary>
	/// Starts as WR; Inven_GridItem.CheckCompareMark reads it to choose whose worn costume to
	/// compare with.
	/// </summary>
	private static EnumDefine.JobT m_ActiveJobT = EnumDefine.JobT.WR;
	private static EnumDefine.GameModeT m_GameModeT = EnumDefine.GameModeT.None;
	private static int m_StageID = 0;
	private static bool m_bFirstLogin = true;

	/// <summary>
	/// One list per item group, created on demand by GetItemList.
	/// </summary>
	private static Dictionary<EnumDefine.ItemGroupT, List<_BaseItem>> m_ItemLists = new Dictionary<EnumDefine.ItemGroupT, List<_BaseItem>>();
	/// <summary>
	/// The costume each job wears in each equip slot, null where none.
	/// </summary>
	private static _BaseItem[,] m_CostumeEquip = new _BaseItem[(int)EnumDefine.JobT.MAX, (int)EnumDefine.ChEquipT.MAX];
	private static List<MissionInfo> m_MissionList = new List<MissionInfo>();
	private static List<PlatformInviteInfo> m_PlatformInviteInfoList = new List<PlatformInviteInfo>();

	public static void SetRecvLoginPacket(bool bRecv) { m_bRecvLoginPacket = bRecv; }
	public static bool IsRecvLoginPacket() { return m_bRecvLoginPacket; }

	public static void SetBundleVersion(string version) { m_BundleVersion = version; }
	public static string GetBundleVersion() { return m_BundleVersion; }
	public static void SetMajorVersion(int version) { m_MajorVersion = version; }
	public static int GetMajorVersion() { return m_MajorVersion; }
	public static void SetMiddleVersion(int version) { m_MiddleVersion = version; }
	public static int GetMiddleVersion() { return m_MiddleVersion; }
	public static void SetMinorVersion(int version) { m_MinorVersion = version; }
	public static int GetMinorVersion() { return m_MinorVersion; }

	public static void SetExecArgsType(string recv) { m_ExecArgsType = recv; }
	public static string GetExecArgsType() { return m_ExecArgsType; }
	public static void SetExecArgsItem01(string recv) { m_ExecArgsItem01 = recv; }
	public static string GetExecArgsItem01() { return m_ExecArgsItem01; }
	public static void SetExecArgsItem02(string recv) { m_ExecArgsItem02 = recv; }
	public static string GetExecArgsItem02() { return m_ExecArgsItem02; }
	public static void SetExecArgsItem03(string recv) { m_ExecArgsItem03 = recv; }
	public static string GetExecArgsItem03() { return m_ExecArgsItem03; }
	public static void SetExecArgsItem04(string recv) { m_ExecArgsItem04 = recv; }
	public static string GetExecArgsItem04() { return m_ExecArgsItem04; }
	public static void SetExecArgsMISPAccessToken(string recv) { m_ExecArgsMISPAccessToken = recv; }
	public static string GetExecArgsMISPAccessToken() { return m_ExecArgsMISPAccessToken; }
	public static void SetExecArgsMISPIDToken(string recv) { m_ExecArgsMISPIDToken = recv; }
	public static string GetExecArgsMISPIDToken() { return m_ExecArgsMISPIDToken; }
	public static void SetExecArgsMISPCode(string recv) { m_ExecArgsMISPCode = recv; }
	public static string GetExecArgsMISPCode() { return m_ExecArgsMISPCode; }

	public static void SetGCMRegistID(string registID) { m_GCMRegistID = registID; }
	public static string GetGCMRegistID() { return m_GCMRegistID; }

	public static void SetAccountID(long accountID) { m_AccountID = accountID; }
	public static long GetAccountID() { return m_AccountID; }

	public static void SetNickName(string nickName) { m_NickName = nickName; }
	public static string GetNickName() { return m_NickName; }

	public static void SetActiveJobT(EnumDefine.JobT jobT) { m_ActiveJobT = jobT; }
	public static EnumDefine.JobT GetActiveJobT() { return m_ActiveJobT; }

	public static void SetGameModeT(EnumDefine.GameModeT gameModeT) { m_GameModeT = gameModeT; }
	public static EnumDefine.GameModeT GetGameModeT() { return m_GameModeT; }

	public static void SetStageID(int stageID) { m_StageID = stageID; }
	public static int GetStageID() { return m_StageID; }

	public static void SetFirstLogin(bool bFirst) { m_bFirstLogin = bFirst; }
	public static bool IsFirstLogin() { return m_bFirstLogin; }

	/// <summary>
	/// The live list of the group's owned items; an unknown group starts empty.
	/// </summary>
	public static List<_BaseItem> GetItemList(EnumDefine.ItemGroupT groupT)
	{
		// The first request for a group stores an empty list. Later calls return that same object,
		// so ItemHelper.GetNumInvenItem counts 0 until items are added to it.
		List<_BaseItem> list = null;
		if (!m_ItemLists.TryGetValue(groupT, out list))
		{
			list = new List<_BaseItem>();
			m_ItemLists.Add(groupT, list);
		}
		return list;
	}

	/// <summary>
	/// Writes only this one cell. The array is JobT.MAX by ChEquipT.MAX, 3 by 5, so WZ and BK store
	/// at [2, 4]. Other slots and jobs are left as they are, and None (-1) or MAX as an index
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static void SetCostumeEquip(EnumDefine.JobT jobT, EnumDefine.ChEquipT equipT, _BaseItem item)
	{
		m_CostumeEquip[(int)jobT, (int)equipT] = item;
	}

	public static _BaseItem GetCostumeEquip(EnumDefine.JobT jobT, EnumDefine.ChEquipT equipT)
	{
		// Null where nothing is worn; ItemHelper.FindCostumeEquiped compares the result with an
		// item by reference, slot by slot.
		return m_CostumeEquip[(int)jobT, (int)equipT];
	}

	public static List<MissionInfo> GetMissionList()
	{
		// Returns the live list itself. This class never adds to it, so it stays empty until a
		// caller fills it.
		return m_MissionList;
	}

	public static List<PlatformInviteInfo> GetPlatformInviteInfoList()
	{
		// Returns the live list, not a copy; when it is empty, SendMsg_KakaoFriendList sends an
		// empty JSON array.
		return m_PlatformInviteInfoList;
	}
}
