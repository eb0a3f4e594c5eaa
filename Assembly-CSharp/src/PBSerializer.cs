/*
 * Assigns each of 230 Packet message types a fixed number from 0 to 229, and gives numbers 209 to
 * 229 each an untyped reader method that casts a boxed value to its Packet type and hands it, with
 * a ProtoReader, to the Read overload for that type. Each method's numeric suffix equals its
 * type's value in the knownTypes table, so the two must stay in step. The table is static and
 * readonly, built once when the class is first used, and nothing here changes it afterwards. The
 * class extends protobuf-net's TypeModel, and each warning suppressed at the top is restored at
 * the bottom, so the suppression covers only this class.
 */
#pragma warning disable CS1591, CS0612, NU1608
#pragma warning disable CS8981
#pragma warning disable 1591
#pragma warning disable 612
#pragma warning disable CS1570
#pragma warning disable 1587

#region Designer generated code

using System;
using ProtoBuf;
using global::System.Collections.Generic;

  public sealed partial class PBSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// When value is null, the else branch passes default(RoomData) instead of casting. For a
    /// reference type both branches yield null, but if RoomData were a value type, unboxing null
    /// with (RoomData)value would throw NullReferenceException. The non-null branch throws
    /// InvalidCastException when value holds some other type, before Read is reached. RoomData sits
    /// at 209 in knownTypes, matching this method's name. The remaining methods down to _229 follow
    /// the same pattern for one type each.
    /// </summary>
    internal static object _209(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.RoomData)value, reader); } else { return Read(default(Packet.RoomData), reader); } }
    /// <summary>
    /// Paired with RoomPlayerData, number 210 in knownTypes. Whatever Read returns is boxed back to
    /// object, so callers get an untyped result.
    /// </summary>
    internal static object _210(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.RoomPlayerData)value, reader); } else { return Read(default(Packet.RoomPlayerData), reader); } }
    /// <summary>
    /// Paired with SkillList at 211; the overload of Read is picked at compile time from the cast's
    /// static type, not from the runtime type of value.
    /// </summary>
    internal static object _211(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.SkillList)value, reader); } else { return Read(default(Packet.SkillList), reader); } }
    /// <summary>
    /// SocialActionReq is number 212; a value whose runtime type merely shares the name but comes
    /// from another namespace fails the cast.
    /// </summary>
    internal static object _212(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.SocialActionReq)value, reader); } else { return Read(default(Packet.SocialActionReq), reader); } }
    /// <summary>
    /// StageNoticeBc, number 213; the reader is passed through unchanged, so its read position
    /// advances as Read consumes data.
    /// </summary>
    internal static object _213(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.StageNoticeBc)value, reader); } else { return Read(default(Packet.StageNoticeBc), reader); } }
    /// <summary>
    /// StartGamePlayerData, number 214 in the table.
    /// </summary>
    internal static object _214(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.StartGamePlayerData)value, reader); } else { return Read(default(Packet.StartGamePlayerData), reader); } }
    /// <summary>
    /// StateUnit, number 215; with a null value the call becomes Read(default(StateUnit), reader),
    /// so Read receives no existing instance.
    /// </summary>
    internal static object _215(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.StateUnit)value, reader); } else { return Read(default(Packet.StateUnit), reader); } }
    /// <summary>
    /// tEventData keeps its lowercase first letter both here and in knownTypes, at number 216.
    /// </summary>
    internal static object _216(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.tEventData)value, reader); } else { return Read(default(Packet.tEventData), reader); } }
    /// <summary>
    /// TicketNoticeBc, number 217; it follows tEventData because the table is ordered by name
    /// ignoring case.
    /// </summary>
    internal static object _217(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TicketNoticeBc)value, reader); } else { return Read(default(Packet.TicketNoticeBc), reader); } }
    /// <summary>
    /// TimeSyncAns at 218 and TimeSyncReq at 219 sit side by side, since Ans sorts before Req.
    /// </summary>
    internal static object _218(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TimeSyncAns)value, reader); } else { return Read(default(Packet.TimeSyncAns), reader); } }
    /// <summary>
    /// TimeSyncReq, number 219.
    /// </summary>
    internal static object _219(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TimeSyncReq)value, reader); } else { return Read(default(Packet.TimeSyncReq), reader); } }
    /// <summary>
    /// TownChatBc at 220 comes before TownChatReq at 221 under the same name ordering.
    /// </summary>
    internal static object _220(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TownChatBc)value, reader); } else { return Read(default(Packet.TownChatBc), reader); } }
    /// <summary>
    /// TownChatReq, number 221.
    /// </summary>
    internal static object _221(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TownChatReq)value, reader); } else { return Read(default(Packet.TownChatReq), reader); } }
    /// <summary>
    /// TownInfo, number 222.
    /// </summary>
    internal static object _222(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TownInfo)value, reader); } else { return Read(default(Packet.TownInfo), reader); } }
    /// <summary>
    /// TownListAns, number 223.
    /// </summary>
    internal static object _223(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TownListAns)value, reader); } else { return Read(default(Packet.TownListAns), reader); } }
    /// <summary>
    /// TownListReq, number 224.
    /// </summary>
    internal static object _224(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.TownListReq)value, reader); } else { return Read(default(Packet.TownListReq), reader); } }
    /// <summary>
    /// tRFriendData, number 225, lands after TownListReq because the case-insensitive order
    /// compares r with o.
    /// </summary>
    internal static object _225(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.tRFriendData)value, reader); } else { return Read(default(Packet.tRFriendData), reader); } }
    /// <summary>
    /// WaitRoomListAns, number 226.
    /// </summary>
    internal static object _226(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.WaitRoomListAns)value, reader); } else { return Read(default(Packet.WaitRoomListAns), reader); } }
    /// <summary>
    /// WaitRoomListReq, number 227.
    /// </summary>
    internal static object _227(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.WaitRoomListReq)value, reader); } else { return Read(default(Packet.WaitRoomListReq), reader); } }
    /// <summary>
    /// WhisperChattingAns, number 228.
    /// </summary>
    internal static object _228(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.WhisperChattingAns)value, reader); } else { return Read(default(Packet.WhisperChattingAns), reader); } }
    /// <summary>
    /// WhisperChattingReq, number 229, the last number in the table and the last of these methods.
    /// </summary>
    internal static object _229(object value, global::ProtoBuf.ProtoReader reader) { if (value != null) { return Read((Packet.WhisperChattingReq)value, reader); } else { return Read(default(Packet.WhisperChattingReq), reader); } }
    /// <summary>
    /// Numbers run from 0 to 229 with no gaps, one per type, so the initial capacity of 230 holds
    /// every entry without resizing. Entries are ordered by type name ignoring case, which is why
    /// cVector3 lands at 60 between CreateRoomReq and DeportRoomAns, and why PVEGameReadyAns
    /// follows PlayerLevelUp. Inserting a new type in that order shifts the number of every type
    /// after it, breaking the match with the numbered methods above. Listing the same type twice
    /// makes the initializer's Add throw ArgumentException, so the class fails to initialize.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(230) {
      {typeof(Packet.AcceptGroupAns), 0},
      {typeof(Packet.AcceptGroupBc), 1},
      {typeof(Packet.AcceptGroupReq), 2},
      {typeof(Packet.AcceptGuildNoticeAns), 3},
      {typeof(Packet.AcceptGuildNoticeReq), 4},
      {typeof(Packet.AiAddRoomAns), 5},
      {typeof(Packet.AiAddRoomReq), 6},
      {typeof(Packet.AiDeleteRoomBc), 7},
      {typeof(Packet.AiDeleteRoomReq), 8},
      {typeof(Packet.AllHeroDownBc), 9},
      {typeof(Packet.AllHeroDownReq), 10},
      {typeof(Packet.BuyBlessingBuffAns), 11},
      {typeof(Packet.BuyBlessingBuffBc), 12},
      {typeof(Packet.BuyBlessingBuffReq), 13},
      {typeof(Packet.BuyRandomBuffAns), 14},
      {typeof(Packet.BuyRandomBuffBc), 15},
      {typeof(Packet.BuyRandomBuffReq), 16},
      {typeof(Packet.ChangeChannelAns), 17},
      {typeof(Packet.ChangeChannelReq), 18},
      {typeof(Packet.ChangeCharacterAns), 19},
      {typeof(Packet.ChangeCharacterBc), 20},
      {typeof(Packet.ChangeCharacterReq), 21},
      {typeof(Packet.ChangeCountryInChatAns), 22},
      {typeof(Packet.ChangeCountryInChatReq), 23},
      {typeof(Packet.ChangeCountryInTownAns), 24},
      {typeof(Packet.ChangeCountryInTownReq), 25},
      {typeof(Packet.ChangeGuildMarkNoticeBc), 26},
      {typeof(Packet.ChangeGuildMarkNoticeReq), 27},
      {typeof(Packet.ChangeGuildMasterNoticeBc), 28},
      {typeof(Packet.ChangeGuildMasterNoticeReq), 29},
      {typeof(Packet.ChangeGuildNameNoticeBc), 30},
      {typeof(Packet.ChangeGuildNameNoticeReq), 31},
      {typeof(Packet.ChangeRoomNameAns), 32},
      {typeof(Packet.ChangeRoomNameBc), 33},
      {typeof(Packet.ChangeRoomNameReq), 34},
      {typeof(Packet.ChangeStageBc), 35},
      {typeof(Packet.ChangeStageClearBc), 36},
      {typeof(Packet.ChangeStageClearReq), 37},
      {typeof(Packet.ChangeStageReq), 38},
      {typeof(Packet.ChangeTownAns), 39},
      {typeof(Packet.ChangeTownReq), 40},
      {typeof(Packet.ChangeUsrStateBc), 41},
      {typeof(Packet.ChangeUsrStateReq), 42},
      {typeof(Packet.ChannelChattingAns), 43},
      {typeof(Packet.ChannelChattingReq), 44},
      {typeof(Packet.ChatRoomBc), 45},
      {typeof(Packet.ChatRoomReq), 46},
      {typeof(Packet.ConnectChatServerAns), 47},
      {typeof(Packet.ConnectChatServerReq), 48},
      {typeof(Packet.ConnectGameServerAns), 49},
      {typeof(Packet.ConnectGameServerReq), 50},
      {typeof(Packet.ConnectPvpServerAns), 51},
      {typeof(Packet.ConnectPvPServerReq), 52},
      {typeof(Packet.ConnectTownServerAns), 53},
      {typeof(Packet.ConnectTownServerReq), 54},
      {typeof(Packet.CreateGroupAns), 55},
      {typeof(Packet.CreateGroupReq), 56},
      {typeof(Packet.CreateGuildNoticeReq), 57},
      {typeof(Packet.CreateRoomAns), 58},
      {typeof(Packet.CreateRoomReq), 59},
      {typeof(Packet.cVector3), 60},
      {typeof(Packet.DeportRoomAns), 61},
      {typeof(Packet.DeportRoomBc), 62},
      {typeof(Packet.DeportRoomInf), 63},
      {typeof(Packet.DeportRoomReq), 64},
      {typeof(Packet.DisbandGroupAns), 65},
      {typeof(Packet.DisbandGroupBc), 66},
      {typeof(Packet.DisbandGroupReq), 67},
      {typeof(Packet.DisbandGuildNoticeAns), 68},
      {typeof(Packet.DisbandGuildNoticeReq), 69},
      {typeof(Packet.DuplicateLoginAns), 70},
      {typeof(Packet.EnterTownAns), 71},
      {typeof(Packet.EnterTownReq), 72},
      {typeof(Packet.EquipCostumeItem), 73},
      {typeof(Packet.EquipItem), 74},
      {typeof(Packet.ExitRoomAns), 75},
      {typeof(Packet.ExitRoomBc), 76},
      {typeof(Packet.ExitRoomReq), 77},
      {typeof(Packet.ExitTownAns), 78},
      {typeof(Packet.ExitTownBc), 79},
      {typeof(Packet.ExitTownReq), 80},
      {typeof(Packet.FriendAcceptCallAns), 81},
      {typeof(Packet.FriendAcceptCallReq), 82},
      {typeof(Packet.FriendInviteCallAns), 83},
      {typeof(Packet.FriendInviteCallReq), 84},
      {typeof(Packet.FriendRejectCallAns), 85},
      {typeof(Packet.FriendRejectCallReq), 86},
      {typeof(Packet.GameEndAns), 87},
      {typeof(Packet.GameEndBc), 88},
      {typeof(Packet.GameEndReq), 89},
      {typeof(Packet.GameLoadedBc), 90},
      {typeof(Packet.GameLoadedReq), 91},
      {typeof(Packet.GameModeInviteCallAns), 92},
      {typeof(Packet.GameModeInviteCallReq), 93},
      {typeof(Packet.GameModeInviteCancelCallAns), 94},
      {typeof(Packet.GameModeInviteCancelCallReq), 95},
      {typeof(Packet.GameModeRejectCallAns), 96},
      {typeof(Packet.GameModeRejectCallReq), 97},
      {typeof(Packet.GameStartAns), 98},
      {typeof(Packet.GameStartBc), 99},
      {typeof(Packet.GameStartReq), 100},
      {typeof(Packet.GmGvGNoticeBc), 101},
      {typeof(Packet.GmGvGNoticeReq), 102},
      {typeof(Packet.GmGvGStepBc), 103},
      {typeof(Packet.GmGvGStepReq), 104},
      {typeof(Packet.GroupChatAns), 105},
      {typeof(Packet.GroupChatBc), 106},
      {typeof(Packet.GroupChatReq), 107},
      {typeof(Packet.GroupInfo), 108},
      {typeof(Packet.GroupMemberInfo), 109},
      {typeof(Packet.GroupMemberLogoutBc), 110},
      {typeof(Packet.GuildChatBc), 111},
      {typeof(Packet.GuildChatReq), 112},
      {typeof(Packet.GuildSkillList), 113},
      {typeof(Packet.GvGEndAns), 114},
      {typeof(Packet.GvGEndBc), 115},
      {typeof(Packet.GvGEndReq), 116},
      {typeof(Packet.GvGJoinAns), 117},
      {typeof(Packet.GvGJoinBc), 118},
      {typeof(Packet.GvGJoinReq), 119},
      {typeof(Packet.HeartBeatAns), 120},
      {typeof(Packet.HeartBeatChatAns), 121},
      {typeof(Packet.HeartBeatChatReq), 122},
      {typeof(Packet.HeartBeatReq), 123},
      {typeof(Packet.IdleReq), 124},
      {typeof(Packet.IdleUnit), 125},
      {typeof(Packet.InviteGroupAns), 126},
      {typeof(Packet.InviteGroupDisbandBc), 127},
      {typeof(Packet.InviteGroupInf), 128},
      {typeof(Packet.InviteGroupReq), 129},
      {typeof(Packet.JoinRoomAns), 130},
      {typeof(Packet.JoinRoomBc), 131},
      {typeof(Packet.JoinRoomReq), 132},
      {typeof(Packet.KickGuildNoticeAns), 133},
      {typeof(Packet.KickGuildNoticeReq), 134},
      {typeof(Packet.KickPlayerBc), 135},
      {typeof(Packet.LeaveGroupAns), 136},
      {typeof(Packet.LeaveGroupBc), 137},
      {typeof(Packet.LeaveGroupReq), 138},
      {typeof(Packet.LeaveGuildNoticeReq), 139},
      {typeof(Packet.LogoutGroupInvitePlayerInf), 140},
      {typeof(Packet.MatchingStartAns), 141},
      {typeof(Packet.MatchingStartReq), 142},
      {typeof(Packet.MatchingStopAns), 143},
      {typeof(Packet.MatchingStopReq), 144},
      {typeof(Packet.MoveChunkBc), 145},
      {typeof(Packet.MoveToReq), 146},
      {typeof(Packet.MoveToUnit), 147},
      {typeof(Packet.MyJoinGroupInfo), 148},
      {typeof(Packet.NoticeAllBc), 149},
      {typeof(Packet.NoticeAllReq), 150},
      {typeof(Packet.NoticeBc), 151},
      {typeof(Packet.NoticeMatchingBc), 152},
      {typeof(Packet.NoticeReq), 153},
      {typeof(Packet.OnlineStatusAns), 154},
      {typeof(Packet.PacketChunkBc), 155},
      {typeof(Packet.PacketDataCheck), 156},
      {typeof(Packet.PlayerDetailAns), 157},
      {typeof(Packet.PlayerDetailAnsUnit), 158},
      {typeof(Packet.PlayerDetailReq), 159},
      {typeof(Packet.PlayerLevelUp), 160},
      {typeof(Packet.PVEGameReadyAns), 161},
      {typeof(Packet.PVEGameReadyBc), 162},
      {typeof(Packet.PVEGameReadyReq), 163},
      {typeof(Packet.PvPChangeHost), 164},
      {typeof(Packet.PvPChatRoomBc), 165},
      {typeof(Packet.PvPChatRoomReq), 166},
      {typeof(Packet.PvPCreateRoomAns), 167},
      {typeof(Packet.PvPCreateRoomReq), 168},
      {typeof(Packet.PvPExitRoomAns), 169},
      {typeof(Packet.PvPExitRoomBc), 170},
      {typeof(Packet.PvPExitRoomReq), 171},
      {typeof(Packet.PvPGameEndAns), 172},
      {typeof(Packet.PvPGameEndBc), 173},
      {typeof(Packet.PvPGameEndReq), 174},
      {typeof(Packet.PvPGameLoadedBc), 175},
      {typeof(Packet.PvPGameLoadedReq), 176},
      {typeof(Packet.PvPGameStartAns), 177},
      {typeof(Packet.PvPGameStartBc), 178},
      {typeof(Packet.PvPGameStartReq), 179},
      {typeof(Packet.PvPJoinRoomAns), 180},
      {typeof(Packet.PvPJoinRoomBc), 181},
      {typeof(Packet.PvPJoinRoomReq), 182},
      {typeof(Packet.PvPPlayerData), 183},
      {typeof(Packet.PvPPrivateMatchingAns), 184},
      {typeof(Packet.PvPPrivateMatchingReq), 185},
      {typeof(Packet.PvPPrivateMatchingStopAns), 186},
      {typeof(Packet.PvPPrivateMatchingStopReq), 187},
      {typeof(Packet.PvPPrivatePlayerDataBc), 188},
      {typeof(Packet.PvPReviveAns), 189},
      {typeof(Packet.PvPReviveReq), 190},
      {typeof(Packet.PvPTeamData), 191},
      {typeof(Packet.PvPTeamGameEndBc), 192},
      {typeof(Packet.PvPTeamGameEndReq), 193},
      {typeof(Packet.PvPTeamMatchingAns), 194},
      {typeof(Packet.PvPTeamMatchingReq), 195},
      {typeof(Packet.PvPTeamMatchingStopAns), 196},
      {typeof(Packet.PvPTeamMatchingStopReq), 197},
      {typeof(Packet.RefusalGroupAns), 198},
      {typeof(Packet.RefusalGroupInf), 199},
      {typeof(Packet.RefusalGroupReq), 200},
      {typeof(Packet.ReGameStartReq), 201},
      {typeof(Packet.RejectGuildNoticeAns), 202},
      {typeof(Packet.RejectGuildNoticeReq), 203},
      {typeof(Packet.ReservedExitRoomBc), 204},
      {typeof(Packet.ReservedExitRoomReq), 205},
      {typeof(Packet.ReviveAns), 206},
      {typeof(Packet.ReviveBc), 207},
      {typeof(Packet.ReviveReq), 208},
      {typeof(Packet.RoomData), 209},
      {typeof(Packet.RoomPlayerData), 210},
      {typeof(Packet.SkillList), 211},
      {typeof(Packet.SocialActionReq), 212},
      {typeof(Packet.StageNoticeBc), 213},
      {typeof(Packet.StartGamePlayerData), 214},
      {typeof(Packet.StateUnit), 215},
      {typeof(Packet.tEventData), 216},
      {typeof(Packet.TicketNoticeBc), 217},
      {typeof(Packet.TimeSyncAns), 218},
      {typeof(Packet.TimeSyncReq), 219},
      {typeof(Packet.TownChatBc), 220},
      {typeof(Packet.TownChatReq), 221},
      {typeof(Packet.TownInfo), 222},
      {typeof(Packet.TownListAns), 223},
      {typeof(Packet.TownListReq), 224},
      {typeof(Packet.tRFriendData), 225},
      {typeof(Packet.WaitRoomListAns), 226},
      {typeof(Packet.WaitRoomListReq), 227},
      {typeof(Packet.WhisperChattingAns), 228},
      {typeof(Packet.WhisperChattingReq), 229},
    };
    /// <summary>
    /// The constructor's body is empty, so creating an instance only runs the TypeModel base
    /// constructor. knownTypes is static, so every instance shares the same table rather than
    /// building its own.
    /// </summary>
    public PBSerializer() {
    }
  }

#pragma warning restore CS1591, CS0612, NU1608
#pragma warning restore CS8981
#pragma warning restore 1591
#pragma warning restore 612
#pragma warning restore CS1570
#pragma warning restore 1587

#endregion
