/*
 * Sends client requests to the server and turns request objects into JSON. Each public send method
 * takes one typed request and hands it to WebClient.Send with a fixed command string, which is the
 * request type's name without its Request suffix. SerializeObject first lets BaseRequestHandler
 * try the object. If that yields null, it picks a per-type MiniJsonConvert routine by the runtime
 * type's simple name, lets it fill a string-keyed dictionary, and writes that dictionary out with
 * MiniJSON's Json.Serialize. Unrecognised types come back as null, so a new request type needs
 * both a send method and a matching switch case.
 */
using System.Collections.Generic;
using MiniJSON;

using ZenvoNia.Common;
using ZenvoNia.Client;


namespace RCommon
{
	/// <summary>
	/// Holds no state of its own, and every send method is a one-line pass-through. Any ordering,
	/// retrying or queuing therefore depends on WebClient rather than on this class.
	/// </summary>
	public class RServer_RequestHandler : BaseRequestHandler
	{
		/// <summary>
		/// Does nothing beyond the base constructor, so a handler is ready as soon as
		/// BaseRequestHandler is.
		/// </summary>
		public RServer_RequestHandler() : base()
		{

		}

		/// <summary>
		/// The ten Temp methods from here to UserStaminaUseTemp send the request classes declared
		/// in RServer_Protocol.cs. Their command strings, like all others here, are literals, so
		/// renaming a method does not change what is sent.
		/// </summary>
		public void BaseDataPatchTemp(BaseDataPatchTempRequest request)
		{
			// Passes the request object unchanged along with the command literal. Serialization,
			// transport and reply handling all happen beyond this call.
			WebClient.Send("BaseDataPatchTemp", request);
		}

		/// <summary>
		/// Sends the character key and soul value exactly as the caller set them; nothing here
		/// checks them first.
		/// </summary>
		public void CharacterCreateTemp(CharacterCreateTempRequest request)
		{
			WebClient.Send("CharacterCreateTemp", request);
		}

		/// <summary>
		/// The request carries a long identifier and an int amount, and both go out as the caller
		/// set them.
		/// </summary>
		public void CharacterExpTemp(CharacterExpTempRequest request)
		{
			WebClient.Send("CharacterExpTemp", request);
		}

		/// <summary>
		/// Eight fields go out in one request, two of them enums. How the enums are written is
		/// decided by the converter case for GiftSendTempRequest below.
		/// </summary>
		public void GiftSendTemp(GiftSendTempRequest request)
		{
			WebClient.Send("GiftSendTemp", request);
		}

		/// <summary>
		/// Users is a list of long identifiers. A null or empty list is sent as the caller left it,
		/// since this method never inspects the request.
		/// </summary>
		public void PushApiTemp(PushApiTempRequest request)
		{
			WebClient.Send("PushApiTemp", request);
		}

		/// <summary>
		/// The gain and use stamina requests carry the same single eTempStaminaType field and
		/// differ only in the command string sent.
		/// </summary>
		public void UserStaminaGainTemp(UserStaminaGainTempRequest request)
		{
			WebClient.Send("UserStaminaGainTemp", request);
		}

		public void ItemCreateTemp(ItemCreateTempRequest request)
		{
			WebClient.Send("ItemCreateTemp", request);
		}

		/// <summary>
		/// UserLevelUpTempRequest has no fields of its own, so this call sends a command with only
		/// the base request content.
		/// </summary>
		public void UserLevelUpTemp(UserLevelUpTempRequest request)
		{
			WebClient.Send("UserLevelUpTemp", request);
		}

		public void UserGoldTemp(UserGoldTempRequest request)
		{
			WebClient.Send("UserGoldTemp", request);
		}

		public void UserStaminaUseTemp(UserStaminaUseTempRequest request)
		{
			WebClient.Send("UserStaminaUseTemp", request);
		}

		/// <summary>
		/// From here on, the methods follow the same single-call pattern for the remaining request
		/// types. Each command string is spelled exactly as its request type, such as GiftRecive
		/// and GuestToProfileExcute, so searching for either name finds both.
		/// </summary>
		public void LevelReward(LevelRewardRequest request)
		{
			WebClient.Send("LevelReward", request);
		}

		public void BuyItemSlot(BuyItemSlotRequest request)
		{
			WebClient.Send("BuyItemSlot", request);
		}

		public void BuySuperOnceItem(BuySuperOnceItemRequest request)
		{
			WebClient.Send("BuySuperOnceItem", request);
		}

		public void CampaignBonus(CampaignBonusRequest request)
		{
			WebClient.Send("CampaignBonus", request);
		}

		public void CharacterSoulGacha(CharacterSoulGachaRequest request)
		{
			WebClient.Send("CharacterSoulGacha", request);
		}

		public void CharacterUpgrade(CharacterUpgradeRequest request)
		{
			WebClient.Send("CharacterUpgrade", request);
		}

		public void CouponRegister(CouponRegisterRequest request)
		{
			WebClient.Send("CouponRegister", request);
		}

		public void FindPresetCharacterInfo(FindPresetCharacterInfoRequest request)
		{
			WebClient.Send("FindPresetCharacterInfo", request);
		}

		public void AttendanceCheck(AttendanceCheckRequest request)
		{
			WebClient.Send("AttendanceCheck", request);
		}

		public void GuestToProfileCheck(GuestToProfileCheckRequest request)
		{
			WebClient.Send("GuestToProfileCheck", request);
		}

		/// <summary>
		/// The command sent is this literal, with the spelling Excute. Renaming the method alone
		/// leaves the wire command unchanged.
		/// </summary>
		public void GuestToProfileExcute(GuestToProfileExcuteRequest request)
		{
			WebClient.Send("GuestToProfileExcute", request);
		}

		public void GuestToProfileReserve(GuestToProfileReserveRequest request)
		{
			WebClient.Send("GuestToProfileReserve", request);
		}

		public void InducementPopup(InducementPopupRequest request)
		{
			WebClient.Send("InducementPopup", request);
		}

		/// <summary>
		/// ModeInfoDailyChallengeRank and DailyChallengeRank send different commands even though
		/// their names overlap. Pick between them by command string, not by the words they share.
		/// </summary>
		public void ModeInfoDailyChallengeRank(ModeInfoDailyChallengeRankRequest request)
		{
			WebClient.Send("ModeInfoDailyChallengeRank", request);
		}

		public void RefreshTutorial(RefreshTutorialRequest request)
		{
			WebClient.Send("RefreshTutorial", request);
		}

		public void RefreshSetting(RefreshSettingRequest request)
		{
			WebClient.Send("RefreshSetting", request);
		}

		public void RefreshLeagueInfo(RefreshLeagueInfoRequest request)
		{
			WebClient.Send("RefreshLeagueInfo", request);
		}

		public void ItemSale(ItemSaleRequest request)
		{
			WebClient.Send("ItemSale", request);
		}

		public void ItemUnEquip(ItemUnEquipRequest request)
		{
			WebClient.Send("ItemUnEquip", request);
		}

		public void FriendBoastSend(FriendBoastSendRequest request)
		{
			WebClient.Send("FriendBoastSend", request);
		}

		public void FriendInvite(FriendInviteRequest request)
		{
			WebClient.Send("FriendInvite", request);
		}

		public void FriendCharacterInfo(FriendCharacterInfoRequest request)
		{
			WebClient.Send("FriendCharacterInfo", request);
		}

		public void FriendUserInfo(FriendUserInfoRequest request)
		{
			WebClient.Send("FriendUserInfo", request);
		}

		public void FriendListSync(FriendListSyncRequest request)
		{
			WebClient.Send("FriendListSync", request);
		}

		public void FriendGiftSend(FriendGiftSendRequest request)
		{
			WebClient.Send("FriendGiftSend", request);
		}

		public void GiftList(GiftListRequest request)
		{
			WebClient.Send("GiftList", request);
		}

		public void GiftRecive(GiftReciveRequest request)
		{
			WebClient.Send("GiftRecive", request);
		}

		public void RefreshInfo(RefreshInfoRequest request)
		{
			WebClient.Send("RefreshInfo", request);
		}

		public void ScheduleReward(ScheduleRewardRequest request)
		{
			WebClient.Send("ScheduleReward", request);
		}

		public void DailyChallengeEnter(DailyChallengeEnterRequest request)
		{
			WebClient.Send("DailyChallengeEnter", request);
		}

		public void DailyChallengeLeave(DailyChallengeLeaveRequest request)
		{
			WebClient.Send("DailyChallengeLeave", request);
		}

		public void DailyChallengeRank(DailyChallengeRankRequest request)
		{
			WebClient.Send("DailyChallengeRank", request);
		}

		public void CampaignLeave(CampaignLeaveRequest request)
		{
			WebClient.Send("CampaignLeave", request);
		}

		public void CampaignMusic(CampaignMusicRequest request)
		{
			WebClient.Send("CampaignMusic", request);
		}

		public void CampaignEnter(CampaignEnterRequest request)
		{
			WebClient.Send("CampaignEnter", request);
		}

		public void PresetCharacterEquip(PresetCharacterEquipRequest request)
		{
			WebClient.Send("PresetCharacterEquip", request);
		}

		public void CharacterRandomLevelUp(CharacterRandomLevelUpRequest request)
		{
			WebClient.Send("CharacterRandomLevelUp", request);
		}

		public void CharacterSkillUpgrade(CharacterSkillUpgradeRequest request)
		{
			WebClient.Send("CharacterSkillUpgrade", request);
		}

		public void CharacterSoulSale(CharacterSoulSaleRequest request)
		{
			WebClient.Send("CharacterSoulSale", request);
		}

		public void CampaignActReward(CampaignActRewardRequest request)
		{
			WebClient.Send("CampaignActReward", request);
		}

		public void ItemCombine(ItemCombineRequest request)
		{
			WebClient.Send("ItemCombine", request);
		}

		public void ItemEnchant(ItemEnchantRequest request)
		{
			WebClient.Send("ItemEnchant", request);
		}

		public void ItemEquip(ItemEquipRequest request)
		{
			WebClient.Send("ItemEquip", request);
		}

		/// <summary>
		/// Login goes through the same path as every other call. This class keeps no session or
		/// login state, so anything that depends on a prior login is handled outside it.
		/// </summary>
		public void Login(LoginRequest request)
		{
			WebClient.Send("Login", request);
		}

		public void ShowcaseEnter(ShowcaseEnterRequest request)
		{
			WebClient.Send("ShowcaseEnter", request);
		}

		public void ShowcaseLeave(ShowcaseLeaveRequest request)
		{
			WebClient.Send("ShowcaseLeave", request);
		}

		/// <summary>
		/// SingleEnter and SingleLeave are plain sends, like the Campaign, DailyChallenge and
		/// Showcase enter and leave calls. This class neither records that a mode was entered nor
		/// blocks a leave without one.
		/// </summary>
		public void SingleEnter(SingleEnterRequest request)
		{
			WebClient.Send("SingleEnter", request);
		}

		public void SingleLeave(SingleLeaveRequest request)
		{
			WebClient.Send("SingleLeave", request);
		}

		public void ModeInfoSingleRank(ModeInfoSingleRankRequest request)
		{
			WebClient.Send("ModeInfoSingleRank", request);
		}

		public void SingleMusicRankTop(SingleMusicRankTopRequest request)
		{
			WebClient.Send("SingleMusicRankTop", request);
		}

		public void SinglePointRank(SinglePointRankRequest request)
		{
			WebClient.Send("SinglePointRank", request);
		}

		public void SingleScoreTopSquad(SingleScoreTopSquadRequest request)
		{
			WebClient.Send("SingleScoreTopSquad", request);
		}

		public void SingleScoreWeeklyTop(SingleScoreWeeklyTopRequest request)
		{
			WebClient.Send("SingleScoreWeeklyTop", request);
		}

		public void SingleScoreRank(SingleScoreRankRequest request)
		{
			WebClient.Send("SingleScoreRank", request);
		}

		public void SingleMusicRank(SingleMusicRankRequest request)
		{
			WebClient.Send("SingleMusicRank", request);
		}

		public void BuySkillPoint(BuySkillPointRequest request)
		{
			WebClient.Send("BuySkillPoint", request);
		}

		public void StorageReceive(StorageReceiveRequest request)
		{
			WebClient.Send("StorageReceive", request);
		}

		public void StoreBuy(StoreBuyRequest request)
		{
			WebClient.Send("StoreBuy", request);
		}

		/// <summary>
		/// StoreMoneyBuyStart and StoreMoneyBuyEnd are separate, independent sends. This class does
		/// not tie one to the other or enforce their order.
		/// </summary>
		public void StoreMoneyBuyEnd(StoreMoneyBuyEndRequest request)
		{
			WebClient.Send("StoreMoneyBuyEnd", request);
		}

		public void StoreHonorRefresh(StoreHonorRefreshRequest request)
		{
			WebClient.Send("StoreHonorRefresh", request);
		}

		public void StoreMoneyBuyStart(StoreMoneyBuyStartRequest request)
		{
			WebClient.Send("StoreMoneyBuyStart", request);
		}

		/// <summary>
		/// Nothing is cleared here on sign-out, because the handler holds no state to clear.
		/// </summary>
		public void UserSignOut(UserSignOutRequest request)
		{
			WebClient.Send("UserSignOut", request);
		}

		public void UserCreate(UserCreateRequest request)
		{
			WebClient.Send("UserCreate", request);
		}

		public void PlatformLogin(PlatformLoginRequest request)
		{
			WebClient.Send("PlatformLogin", request);
		}

		/// <summary>
		/// This is the last of the 75 send methods. Each one has a case in SerializeObject under
		/// its type name, in the same order.
		/// </summary>
		public void VipReward(VipRewardRequest request)
		{
			WebClient.Send("VipReward", request);
		}


		/// <summary>
		/// Serializes a request to a JSON string, or returns null when neither the base class nor
		/// any case below knows the type. The base class gets the first try, so any type it handles
		/// never reaches the switch, even if a case for it exists here.
		/// </summary>
		public override string SerializeObject(object target)
		{
			string output = base.SerializeObject(target);
			// A non-null base result wins outright. Only null falls through, so an empty string
			// from the base counts as a result.
			if (output != null)
			{
				return output;
			}

			// The map starts empty and is passed by ref, so the converter may fill it or replace
			// it. Whatever map it leaves is what gets written.
			Dictionary<string, object> outputMap = new Dictionary<string, object>();
			// Uses the runtime type's simple name, without namespace. A subclass of a listed
			// request has a different name and falls to default. Target must not be null at this
			// point, or GetType throws.
			string type = target.GetType().Name;
			// Each case compares the exact string, so case order does not matter. The string must
			// equal the class name character for character, though: renaming a request class
			// without updating its case makes this method return null.
			switch (type)
			{
				// Every case runs the same three steps: cast with as, let the named converter fill
				// outputMap, then return Json.Serialize of it. Because the string already matched
				// the type name, the cast succeeds for types in this namespace. A same-named type
				// from another namespace would reach the converter as null.
				case "BaseDataPatchTempRequest": MiniJsonConvert.Serialize_BaseDataPatchTempRequest(target as BaseDataPatchTempRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterCreateTempRequest": MiniJsonConvert.Serialize_CharacterCreateTempRequest(target as CharacterCreateTempRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterExpTempRequest": MiniJsonConvert.Serialize_CharacterExpTempRequest(target as CharacterExpTempRequest, ref outputMap); return Json.Serialize(outputMap);
				// The two enum fields appear in JSON in whatever form
				// Serialize_GiftSendTempRequest puts them in the map, since Json.Serialize writes
				// only what the map contains.
				case "GiftSendTempRequest": MiniJsonConvert.Serialize_GiftSendTempRequest(target as GiftSendTempRequest, ref outputMap); return Json.Serialize(outputMap);
				// The list field is written as whatever the converter places in the map, and
				// MiniJSON emits lists as JSON arrays.
				case "PushApiTempRequest": MiniJsonConvert.Serialize_PushApiTempRequest(target as PushApiTempRequest, ref outputMap); return Json.Serialize(outputMap);
				case "UserStaminaGainTempRequest": MiniJsonConvert.Serialize_UserStaminaGainTempRequest(target as UserStaminaGainTempRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ItemCreateTempRequest": MiniJsonConvert.Serialize_ItemCreateTempRequest(target as ItemCreateTempRequest, ref outputMap); return Json.Serialize(outputMap);
				// UserLevelUpTempRequest has no fields of its own, but its case still runs a
				// converter, so the JSON holds whatever that converter adds.
				case "UserLevelUpTempRequest": MiniJsonConvert.Serialize_UserLevelUpTempRequest(target as UserLevelUpTempRequest, ref outputMap); return Json.Serialize(outputMap);
				case "UserGoldTempRequest": MiniJsonConvert.Serialize_UserGoldTempRequest(target as UserGoldTempRequest, ref outputMap); return Json.Serialize(outputMap);
				// This is the last of the Temp cases. The remaining cases cover the other request
				// types in the same order as the send methods above.
				case "UserStaminaUseTempRequest": MiniJsonConvert.Serialize_UserStaminaUseTempRequest(target as UserStaminaUseTempRequest, ref outputMap); return Json.Serialize(outputMap);
				case "LevelRewardRequest": MiniJsonConvert.Serialize_LevelRewardRequest(target as LevelRewardRequest, ref outputMap); return Json.Serialize(outputMap);
				case "BuyItemSlotRequest": MiniJsonConvert.Serialize_BuyItemSlotRequest(target as BuyItemSlotRequest, ref outputMap); return Json.Serialize(outputMap);
				case "BuySuperOnceItemRequest": MiniJsonConvert.Serialize_BuySuperOnceItemRequest(target as BuySuperOnceItemRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CampaignBonusRequest": MiniJsonConvert.Serialize_CampaignBonusRequest(target as CampaignBonusRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterSoulGachaRequest": MiniJsonConvert.Serialize_CharacterSoulGachaRequest(target as CharacterSoulGachaRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterUpgradeRequest": MiniJsonConvert.Serialize_CharacterUpgradeRequest(target as CharacterUpgradeRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CouponRegisterRequest": MiniJsonConvert.Serialize_CouponRegisterRequest(target as CouponRegisterRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FindPresetCharacterInfoRequest": MiniJsonConvert.Serialize_FindPresetCharacterInfoRequest(target as FindPresetCharacterInfoRequest, ref outputMap); return Json.Serialize(outputMap);
				case "AttendanceCheckRequest": MiniJsonConvert.Serialize_AttendanceCheckRequest(target as AttendanceCheckRequest, ref outputMap); return Json.Serialize(outputMap);
				case "GuestToProfileCheckRequest": MiniJsonConvert.Serialize_GuestToProfileCheckRequest(target as GuestToProfileCheckRequest, ref outputMap); return Json.Serialize(outputMap);
				// The key matches the class name GuestToProfileExcuteRequest exactly, spelling
				// included, as does the send method at the same position.
				case "GuestToProfileExcuteRequest": MiniJsonConvert.Serialize_GuestToProfileExcuteRequest(target as GuestToProfileExcuteRequest, ref outputMap); return Json.Serialize(outputMap);
				case "GuestToProfileReserveRequest": MiniJsonConvert.Serialize_GuestToProfileReserveRequest(target as GuestToProfileReserveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "InducementPopupRequest": MiniJsonConvert.Serialize_InducementPopupRequest(target as InducementPopupRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ModeInfoDailyChallengeRankRequest": MiniJsonConvert.Serialize_ModeInfoDailyChallengeRankRequest(target as ModeInfoDailyChallengeRankRequest, ref outputMap); return Json.Serialize(outputMap);
				case "RefreshTutorialRequest": MiniJsonConvert.Serialize_RefreshTutorialRequest(target as RefreshTutorialRequest, ref outputMap); return Json.Serialize(outputMap);
				case "RefreshSettingRequest": MiniJsonConvert.Serialize_RefreshSettingRequest(target as RefreshSettingRequest, ref outputMap); return Json.Serialize(outputMap);
				case "RefreshLeagueInfoRequest": MiniJsonConvert.Serialize_RefreshLeagueInfoRequest(target as RefreshLeagueInfoRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ItemSaleRequest": MiniJsonConvert.Serialize_ItemSaleRequest(target as ItemSaleRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ItemUnEquipRequest": MiniJsonConvert.Serialize_ItemUnEquipRequest(target as ItemUnEquipRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FriendBoastSendRequest": MiniJsonConvert.Serialize_FriendBoastSendRequest(target as FriendBoastSendRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FriendInviteRequest": MiniJsonConvert.Serialize_FriendInviteRequest(target as FriendInviteRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FriendCharacterInfoRequest": MiniJsonConvert.Serialize_FriendCharacterInfoRequest(target as FriendCharacterInfoRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FriendUserInfoRequest": MiniJsonConvert.Serialize_FriendUserInfoRequest(target as FriendUserInfoRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FriendListSyncRequest": MiniJsonConvert.Serialize_FriendListSyncRequest(target as FriendListSyncRequest, ref outputMap); return Json.Serialize(outputMap);
				case "FriendGiftSendRequest": MiniJsonConvert.Serialize_FriendGiftSendRequest(target as FriendGiftSendRequest, ref outputMap); return Json.Serialize(outputMap);
				case "GiftListRequest": MiniJsonConvert.Serialize_GiftListRequest(target as GiftListRequest, ref outputMap); return Json.Serialize(outputMap);
				case "GiftReciveRequest": MiniJsonConvert.Serialize_GiftReciveRequest(target as GiftReciveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "RefreshInfoRequest": MiniJsonConvert.Serialize_RefreshInfoRequest(target as RefreshInfoRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ScheduleRewardRequest": MiniJsonConvert.Serialize_ScheduleRewardRequest(target as ScheduleRewardRequest, ref outputMap); return Json.Serialize(outputMap);
				case "DailyChallengeEnterRequest": MiniJsonConvert.Serialize_DailyChallengeEnterRequest(target as DailyChallengeEnterRequest, ref outputMap); return Json.Serialize(outputMap);
				case "DailyChallengeLeaveRequest": MiniJsonConvert.Serialize_DailyChallengeLeaveRequest(target as DailyChallengeLeaveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "DailyChallengeRankRequest": MiniJsonConvert.Serialize_DailyChallengeRankRequest(target as DailyChallengeRankRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CampaignLeaveRequest": MiniJsonConvert.Serialize_CampaignLeaveRequest(target as CampaignLeaveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CampaignMusicRequest": MiniJsonConvert.Serialize_CampaignMusicRequest(target as CampaignMusicRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CampaignEnterRequest": MiniJsonConvert.Serialize_CampaignEnterRequest(target as CampaignEnterRequest, ref outputMap); return Json.Serialize(outputMap);
				case "PresetCharacterEquipRequest": MiniJsonConvert.Serialize_PresetCharacterEquipRequest(target as PresetCharacterEquipRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterRandomLevelUpRequest": MiniJsonConvert.Serialize_CharacterRandomLevelUpRequest(target as CharacterRandomLevelUpRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterSkillUpgradeRequest": MiniJsonConvert.Serialize_CharacterSkillUpgradeRequest(target as CharacterSkillUpgradeRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CharacterSoulSaleRequest": MiniJsonConvert.Serialize_CharacterSoulSaleRequest(target as CharacterSoulSaleRequest, ref outputMap); return Json.Serialize(outputMap);
				case "CampaignActRewardRequest": MiniJsonConvert.Serialize_CampaignActRewardRequest(target as CampaignActRewardRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ItemCombineRequest": MiniJsonConvert.Serialize_ItemCombineRequest(target as ItemCombineRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ItemEnchantRequest": MiniJsonConvert.Serialize_ItemEnchantRequest(target as ItemEnchantRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ItemEquipRequest": MiniJsonConvert.Serialize_ItemEquipRequest(target as ItemEquipRequest, ref outputMap); return Json.Serialize(outputMap);
				// LoginRequest gets no special treatment; its JSON is built exactly like every
				// other request's.
				case "LoginRequest": MiniJsonConvert.Serialize_LoginRequest(target as LoginRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ShowcaseEnterRequest": MiniJsonConvert.Serialize_ShowcaseEnterRequest(target as ShowcaseEnterRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ShowcaseLeaveRequest": MiniJsonConvert.Serialize_ShowcaseLeaveRequest(target as ShowcaseLeaveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleEnterRequest": MiniJsonConvert.Serialize_SingleEnterRequest(target as SingleEnterRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleLeaveRequest": MiniJsonConvert.Serialize_SingleLeaveRequest(target as SingleLeaveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "ModeInfoSingleRankRequest": MiniJsonConvert.Serialize_ModeInfoSingleRankRequest(target as ModeInfoSingleRankRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleMusicRankTopRequest": MiniJsonConvert.Serialize_SingleMusicRankTopRequest(target as SingleMusicRankTopRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SinglePointRankRequest": MiniJsonConvert.Serialize_SinglePointRankRequest(target as SinglePointRankRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleScoreTopSquadRequest": MiniJsonConvert.Serialize_SingleScoreTopSquadRequest(target as SingleScoreTopSquadRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleScoreWeeklyTopRequest": MiniJsonConvert.Serialize_SingleScoreWeeklyTopRequest(target as SingleScoreWeeklyTopRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleScoreRankRequest": MiniJsonConvert.Serialize_SingleScoreRankRequest(target as SingleScoreRankRequest, ref outputMap); return Json.Serialize(outputMap);
				case "SingleMusicRankRequest": MiniJsonConvert.Serialize_SingleMusicRankRequest(target as SingleMusicRankRequest, ref outputMap); return Json.Serialize(outputMap);
				case "BuySkillPointRequest": MiniJsonConvert.Serialize_BuySkillPointRequest(target as BuySkillPointRequest, ref outputMap); return Json.Serialize(outputMap);
				case "StorageReceiveRequest": MiniJsonConvert.Serialize_StorageReceiveRequest(target as StorageReceiveRequest, ref outputMap); return Json.Serialize(outputMap);
				case "StoreBuyRequest": MiniJsonConvert.Serialize_StoreBuyRequest(target as StoreBuyRequest, ref outputMap); return Json.Serialize(outputMap);
				case "StoreMoneyBuyEndRequest": MiniJsonConvert.Serialize_StoreMoneyBuyEndRequest(target as StoreMoneyBuyEndRequest, ref outputMap); return Json.Serialize(outputMap);
				case "StoreHonorRefreshRequest": MiniJsonConvert.Serialize_StoreHonorRefreshRequest(target as StoreHonorRefreshRequest, ref outputMap); return Json.Serialize(outputMap);
				case "StoreMoneyBuyStartRequest": MiniJsonConvert.Serialize_StoreMoneyBuyStartRequest(target as StoreMoneyBuyStartRequest, ref outputMap); return Json.Serialize(outputMap);
				case "UserSignOutRequest": MiniJsonConvert.Serialize_UserSignOutRequest(target as UserSignOutRequest, ref outputMap); return Json.Serialize(outputMap);
				case "UserCreateRequest": MiniJsonConvert.Serialize_UserCreateRequest(target as UserCreateRequest, ref outputMap); return Json.Serialize(outputMap);
				case "PlatformLoginRequest": MiniJsonConvert.Serialize_PlatformLoginRequest(target as PlatformLoginRequest, ref outputMap); return Json.Serialize(outputMap);
				// This is the final case. With it, the switch covers the same 75 request types the
				// send methods take, and no others.
				case "VipRewardRequest": MiniJsonConvert.Serialize_VipRewardRequest(target as VipRewardRequest, ref outputMap); return Json.Serialize(outputMap);
				 // Unlisted type names end here and fall through to the null return.
				 default: break;
			}
			// Returns null, the same value the base result was tested against, so a caller of this
			// override sees one signal for an unknown type.
			return null;
		}
	}
}
