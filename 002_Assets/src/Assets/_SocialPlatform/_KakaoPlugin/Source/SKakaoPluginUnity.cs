/*
 * Names each Kakao plugin request, covering setup, login, friends, messaging, invitations, game
 * user data, leaderboards and payments; Unknown is 0 and the rest number on from 1, so inserting a
 * member shifts every later value.
 */
using UnityEngine;

public enum KakaoAction{
	Unknown = 0,
	Init,
	Authorized,
	Login,
	LocalUser,
	Friends,
	ShowMessageBlockDialog,
	SendLinkMessage,
	PostToKakaoStory,
	
	Logout,
	Unregister,
	
	Token,
	
	ShowAlertMessage,
	
	InvitationEvent,
	InvitationStates,
	InvitationHost,
	
	LoadGameInfo,
	LoadGameUserInfo,
	UpdateUser,
	UseHeart,
	UpdateResult,
	UpdateMultipleResults,
	LoadLeaderboard,
	
	BlockMessage,
	SendLinkGameMessage,
	SendInviteLinkGameMessage,
	LoadGameFriends,
	LoadGameMessages,
	AcceptGameMessage,
	AcceptAllGameMessages,
	
	DeleteUser,
	
	PaymentLists,
	BuyItem,
	UpdateCoins,
}
