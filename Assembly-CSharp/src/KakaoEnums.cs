/*
 * Declares three enums for Kakao actions, message kinds and view kinds, each member with an
 * explicit integer so the numbers stay the same if members are reordered.
 */
using System;
using UnityEngine;


/// <summary>
/// Description of Kakao Action.
/// </summary>
public enum KakaoAction 
{
	/// <summary>
	/// Zero is the default value of an enum field, so an unset action reads as Unknown.
	/// </summary>
	Unknown = 0,
	Init = 1,
	Authorized = 2,
	Login = 3,
	LoginWebview = 4,
	LocalUser = 5,
	Friends = 6,
	SendMessage = 7,
	SendImageMessage = 8,
	SendInviteImageMessage = 9,
	PostToKakaoStory = 10,
	Logout = 11,
	Unregister = 12,
	Token = 13,
	ShowAlertMessage = 14,
	Test = 15,
	LoadGameInfo = 16,
	LoadGameUserInfo = 17,
	UpdateUser = 18,
	UseHeart = 19,
	UpdateResult = 20,
	UpdateMultipleResults = 21,
	LoadLeaderboard = 22,
	BlockMessage = 23,
	SendGameMessage = 24,
	SendInviteGameMessage = 25,
	LoadGameFriends = 26,
	LoadGameMessages = 27,
	AcceptGameMessage = 28,
	AcceptAllGameMessages = 29,
	DeleteUser = 30,
}

/// <summary>
/// Description of Kakao MessageType.
/// </summary>
public enum KakaoMessageType
{
	Unknown = 0,
	Message = 1,
	ImageMessage = 2,
	GameMessage = 3,
}

/// <summary>
/// Description of Kakao ViewType.
/// </summary>
public enum KakaoViewType
{
	/// <summary>
	/// Unlike the other two enums, zero here is a real view, so a default value selects Login.
	/// </summary>
	Login = 0,
	Main = 1,
	Friends = 2,
	Leaderboard = 3,
	Messages = 4,
	GameFriends = 5,
	Test = 6,
}
