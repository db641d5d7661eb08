/*
 * Registers typed callbacks for named server actions on top of the ActionHandler base class. Each
 * public method takes the caller's delegate and wraps it, together with a fixed action-name
 * string, in a new ActionData. It then passes that object to the base class's generic AddEvent,
 * using the delegate's payload type as the type argument. The class declares no fields of its own,
 * so whatever store the registrations end up in belongs to the base. The constructor only forwards
 * the web client to that base. Callers pick the method for each action they care about and may
 * call several in any order; nothing here enforces an order or screens out repeats.
 */
using ZenvoNia.Client;
using ZenvoNia.Common;
using System;
using System.Xml.Serialization;

namespace RCommon
{
	/// <summary>
	/// Every method here has the same two-step shape. Adding an action means copying one method and
	/// changing three things together: the suffix after "AddEvent_", the string literal and the
	/// payload type. In every existing method the literal equals the method's suffix, so a method
	/// can be found from the name that reaches ActionData.
	/// </summary>
	public class RServer_ActionHandler:ActionHandler {
		/// <summary>
		/// Keeps no client reference of its own; the given client goes straight to the base
		/// constructor, so any storing or null handling of it happens there.
		/// </summary>
		public RServer_ActionHandler(IGalnevexWebClient _client)
			: base(_client) 
		{ 
		}
		/// <summary>
		/// Worked once for all the methods below: AddEvent_BaseDataPatchTemp(h) builds
		/// ActionData("BaseDataPatchTemp", h) and then calls
		/// AddEvent&lt;BaseDataPatchTempNotify&gt; with it. The type argument is therefore the same
		/// type as the delegate's parameter.
		/// </summary>
		public void AddEvent_BaseDataPatchTemp(Action<BaseDataPatchTempNotify> eventHandler)
		{
			// The delegate is not checked for null here; whatever is passed is handed to
			// ActionData as is. A fresh ActionData is built on every call, even when the same
			// handler is registered twice.
			ActionData _actionData = new ActionData("BaseDataPatchTemp", eventHandler);
			// The type argument is written out apart from the handler's declared type, so when
			// this method is copied both must be changed together to keep them the same.
			AddEvent<BaseDataPatchTempNotify>(_actionData);
		}
		/// <summary>
		/// This and the methods down to AddEvent_UserStaminaUseTemp share the "Temp" ending in both
		/// the action string and the payload type name. The literal is passed exactly as spelled,
		/// so renaming the method alone leaves what ActionData receives unchanged.
		/// </summary>
		public void AddEvent_CharacterCreateTemp(Action<CharacterCreateTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterCreateTemp", eventHandler);
			AddEvent<CharacterCreateTempNotify>(_actionData);
		}
		public void AddEvent_CharacterExpTemp(Action<CharacterExpTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterExpTemp", eventHandler);
			AddEvent<CharacterExpTempNotify>(_actionData);
		}
		public void AddEvent_GiftSendTemp(Action<GiftSendTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("GiftSendTemp", eventHandler);
			AddEvent<GiftSendTempNotify>(_actionData);
		}
		public void AddEvent_PushApiTemp(Action<PushApiTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("PushApiTemp", eventHandler);
			AddEvent<PushApiTempNotify>(_actionData);
		}
		public void AddEvent_UserStaminaGainTemp(Action<UserStaminaGainTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("UserStaminaGainTemp", eventHandler);
			AddEvent<UserStaminaGainTempNotify>(_actionData);
		}
		/// <summary>
		/// Item creation uses its own string and payload type, separate from ItemCombine,
		/// ItemEnchant and the other item methods further down. Registering here adds nothing for
		/// those names.
		/// </summary>
		public void AddEvent_ItemCreateTemp(Action<ItemCreateTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ItemCreateTemp", eventHandler);
			AddEvent<ItemCreateTempNotify>(_actionData);
		}
		public void AddEvent_UserLevelUpTemp(Action<UserLevelUpTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("UserLevelUpTemp", eventHandler);
			AddEvent<UserLevelUpTempNotify>(_actionData);
		}
		public void AddEvent_UserGoldTemp(Action<UserGoldTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("UserGoldTemp", eventHandler);
			AddEvent<UserGoldTempNotify>(_actionData);
		}
		public void AddEvent_UserStaminaUseTemp(Action<UserStaminaUseTempNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("UserStaminaUseTemp", eventHandler);
			AddEvent<UserStaminaUseTempNotify>(_actionData);
		}
		/// <summary>
		/// From here the action strings drop the "Temp" ending, while most payload types still
		/// append "Notify" to the string, e.g. "LevelReward" pairs with LevelRewardNotify.
		/// </summary>
		public void AddEvent_LevelReward(Action<LevelRewardNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("LevelReward", eventHandler);
			AddEvent<LevelRewardNotify>(_actionData);
		}
		/// <summary>
		/// This method and the next take payload types ending in "Message" rather than "Notify".
		/// Here the literal is "AdminNotideOneWay" while the type is AdminNoticeMessage, so neither
		/// can be built from the other. Editing the literal changes the key ActionData gets.
		/// </summary>
		public void AddEvent_AdminNotideOneWay(Action<AdminNoticeMessage> eventHandler)
		{
			ActionData _actionData = new ActionData("AdminNotideOneWay", eventHandler);
			AddEvent<AdminNoticeMessage>(_actionData);
		}
		/// <summary>
		/// The action string begins with "OneWay" while the payload type RefreshEventCountMessage
		/// omits it. The string and the type must each be copied as written rather than derived
		/// from one another.
		/// </summary>
		public void AddEvent_OneWayRefreshEventCount(Action<RefreshEventCountMessage> eventHandler)
		{
			ActionData _actionData = new ActionData("OneWayRefreshEventCount", eventHandler);
			AddEvent<RefreshEventCountMessage>(_actionData);
		}
		/// <summary>
		/// Buying an item slot and buying a one-time item are two registrations with distinct
		/// strings and payload types. A caller that needs both must call both methods.
		/// </summary>
		public void AddEvent_BuyItemSlot(Action<BuyItemSlotNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("BuyItemSlot", eventHandler);
			AddEvent<BuyItemSlotNotify>(_actionData);
		}
		public void AddEvent_BuySuperOnceItem(Action<BuySuperOnceItemNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("BuySuperOnceItem", eventHandler);
			AddEvent<BuySuperOnceItemNotify>(_actionData);
		}
		public void AddEvent_CampaignBonus(Action<CampaignBonusNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CampaignBonus", eventHandler);
			AddEvent<CampaignBonusNotify>(_actionData);
		}
		/// <summary>
		/// Soul gacha and, further down, soul sale pass different strings and types to the base. As
		/// far as this class is concerned they are unrelated registrations.
		/// </summary>
		public void AddEvent_CharacterSoulGacha(Action<CharacterSoulGachaNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterSoulGacha", eventHandler);
			AddEvent<CharacterSoulGachaNotify>(_actionData);
		}
		public void AddEvent_CharacterUpgrade(Action<CharacterUpgradeNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterUpgrade", eventHandler);
			AddEvent<CharacterUpgradeNotify>(_actionData);
		}
		public void AddEvent_CouponRegister(Action<CouponRegisterNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CouponRegister", eventHandler);
			AddEvent<CouponRegisterNotify>(_actionData);
		}
		public void AddEvent_FindPresetCharacterInfo(Action<FindPresetCharacterInfoNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FindPresetCharacterInfo", eventHandler);
			AddEvent<FindPresetCharacterInfoNotify>(_actionData);
		}
		public void AddEvent_AttendanceCheck(Action<AttendanceCheckNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("AttendanceCheck", eventHandler);
			AddEvent<AttendanceCheckNotify>(_actionData);
		}
		/// <summary>
		/// Check, Excute and Reserve for guest-to-profile are three independent registrations.
		/// Calling one method does not register the others, and the literal "GuestToProfileExcute"
		/// below is passed exactly as spelled.
		/// </summary>
		public void AddEvent_GuestToProfileCheck(Action<GuestToProfileCheckNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("GuestToProfileCheck", eventHandler);
			AddEvent<GuestToProfileCheckNotify>(_actionData);
		}
		public void AddEvent_GuestToProfileExcute(Action<GuestToProfileExcuteNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("GuestToProfileExcute", eventHandler);
			AddEvent<GuestToProfileExcuteNotify>(_actionData);
		}
		public void AddEvent_GuestToProfileReserve(Action<GuestToProfileReserveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("GuestToProfileReserve", eventHandler);
			AddEvent<GuestToProfileReserveNotify>(_actionData);
		}
		public void AddEvent_InducementPopup(Action<InducementPopupNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("InducementPopup", eventHandler);
			AddEvent<InducementPopupNotify>(_actionData);
		}
		/// <summary>
		/// "ModeInfoDailyChallengeRank" and the later "DailyChallengeRank" are different strings
		/// with different payload types. Adding a handler through one method does not add it under
		/// the other name.
		/// </summary>
		public void AddEvent_ModeInfoDailyChallengeRank(Action<ModeInfoDailyChallengeRankNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ModeInfoDailyChallengeRank", eventHandler);
			AddEvent<ModeInfoDailyChallengeRankNotify>(_actionData);
		}
		public void AddEvent_RefreshTutorial(Action<RefreshTutorialNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("RefreshTutorial", eventHandler);
			AddEvent<RefreshTutorialNotify>(_actionData);
		}
		public void AddEvent_RefreshSetting(Action<RefreshSettingNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("RefreshSetting", eventHandler);
			AddEvent<RefreshSettingNotify>(_actionData);
		}
		public void AddEvent_RefreshLeagueInfo(Action<RefreshLeagueInfoNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("RefreshLeagueInfo", eventHandler);
			AddEvent<RefreshLeagueInfoNotify>(_actionData);
		}
		/// <summary>
		/// Selling and unequipping items each supply their own payload type; the base receives the
		/// type as a generic argument and not as a string.
		/// </summary>
		public void AddEvent_ItemSale(Action<ItemSaleNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ItemSale", eventHandler);
			AddEvent<ItemSaleNotify>(_actionData);
		}
		public void AddEvent_ItemUnEquip(Action<ItemUnEquipNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ItemUnEquip", eventHandler);
			AddEvent<ItemUnEquipNotify>(_actionData);
		}
		/// <summary>
		/// The friend methods that follow each pass a separate literal beginning with "Friend".
		/// Declaration order in this class carries no meaning; only the order in which callers
		/// invoke these methods reaches the base.
		/// </summary>
		public void AddEvent_FriendBoastSend(Action<FriendBoastSendNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FriendBoastSend", eventHandler);
			AddEvent<FriendBoastSendNotify>(_actionData);
		}
		public void AddEvent_FriendInvite(Action<FriendInviteNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FriendInvite", eventHandler);
			AddEvent<FriendInviteNotify>(_actionData);
		}
		public void AddEvent_FriendCharacterInfo(Action<FriendCharacterInfoNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FriendCharacterInfo", eventHandler);
			AddEvent<FriendCharacterInfoNotify>(_actionData);
		}
		public void AddEvent_FriendUserInfo(Action<FriendUserInfoNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FriendUserInfo", eventHandler);
			AddEvent<FriendUserInfoNotify>(_actionData);
		}
		public void AddEvent_FriendListSync(Action<FriendListSyncNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FriendListSync", eventHandler);
			AddEvent<FriendListSyncNotify>(_actionData);
		}
		public void AddEvent_FriendGiftSend(Action<FriendGiftSendNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("FriendGiftSend", eventHandler);
			AddEvent<FriendGiftSendNotify>(_actionData);
		}
		/// <summary>
		/// Listing gifts and receiving them are separate registrations. The string "GiftRecive"
		/// below must keep its spelling as written, since it is the only thing tying that method to
		/// its action name.
		/// </summary>
		public void AddEvent_GiftList(Action<GiftListNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("GiftList", eventHandler);
			AddEvent<GiftListNotify>(_actionData);
		}
		public void AddEvent_GiftRecive(Action<GiftReciveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("GiftRecive", eventHandler);
			AddEvent<GiftReciveNotify>(_actionData);
		}
		public void AddEvent_RefreshInfo(Action<RefreshInfoNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("RefreshInfo", eventHandler);
			AddEvent<RefreshInfoNotify>(_actionData);
		}
		public void AddEvent_ScheduleReward(Action<ScheduleRewardNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ScheduleReward", eventHandler);
			AddEvent<ScheduleRewardNotify>(_actionData);
		}
		/// <summary>
		/// Enter and Leave for the daily challenge are separate methods with separate payload
		/// types. A caller tracking both transitions registers twice, once per method.
		/// </summary>
		public void AddEvent_DailyChallengeEnter(Action<DailyChallengeEnterNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("DailyChallengeEnter", eventHandler);
			AddEvent<DailyChallengeEnterNotify>(_actionData);
		}
		public void AddEvent_DailyChallengeLeave(Action<DailyChallengeLeaveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("DailyChallengeLeave", eventHandler);
			AddEvent<DailyChallengeLeaveNotify>(_actionData);
		}
		public void AddEvent_DailyChallengeRank(Action<DailyChallengeRankNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("DailyChallengeRank", eventHandler);
			AddEvent<DailyChallengeRankNotify>(_actionData);
		}
		/// <summary>
		/// The campaign methods here, together with CampaignBonus and CampaignActReward elsewhere
		/// in the class, each map one literal to one payload type. None of them shares a string
		/// with another.
		/// </summary>
		public void AddEvent_CampaignLeave(Action<CampaignLeaveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CampaignLeave", eventHandler);
			AddEvent<CampaignLeaveNotify>(_actionData);
		}
		public void AddEvent_CampaignMusic(Action<CampaignMusicNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CampaignMusic", eventHandler);
			AddEvent<CampaignMusicNotify>(_actionData);
		}
		public void AddEvent_CampaignEnter(Action<CampaignEnterNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CampaignEnter", eventHandler);
			AddEvent<CampaignEnterNotify>(_actionData);
		}
		public void AddEvent_PresetCharacterEquip(Action<PresetCharacterEquipNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("PresetCharacterEquip", eventHandler);
			AddEvent<PresetCharacterEquipNotify>(_actionData);
		}
		/// <summary>
		/// Random level-up and skill upgrade for characters use distinct literals, which is what
		/// keeps their registrations apart when both are added with handlers of the same shape.
		/// </summary>
		public void AddEvent_CharacterRandomLevelUp(Action<CharacterRandomLevelUpNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterRandomLevelUp", eventHandler);
			AddEvent<CharacterRandomLevelUpNotify>(_actionData);
		}
		public void AddEvent_CharacterSkillUpgrade(Action<CharacterSkillUpgradeNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterSkillUpgrade", eventHandler);
			AddEvent<CharacterSkillUpgradeNotify>(_actionData);
		}
		public void AddEvent_CharacterSoulSale(Action<CharacterSoulSaleNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CharacterSoulSale", eventHandler);
			AddEvent<CharacterSoulSaleNotify>(_actionData);
		}
		public void AddEvent_CampaignActReward(Action<CampaignActRewardNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("CampaignActReward", eventHandler);
			AddEvent<CampaignActRewardNotify>(_actionData);
		}
		public void AddEvent_ItemCombine(Action<ItemCombineNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ItemCombine", eventHandler);
			AddEvent<ItemCombineNotify>(_actionData);
		}
		public void AddEvent_ItemEnchant(Action<ItemEnchantNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ItemEnchant", eventHandler);
			AddEvent<ItemEnchantNotify>(_actionData);
		}
		public void AddEvent_ItemEquip(Action<ItemEquipNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ItemEquip", eventHandler);
			AddEvent<ItemEquipNotify>(_actionData);
		}
		/// <summary>
		/// For example, AddEvent_Login(h) yields ActionData("Login", h) passed to
		/// AddEvent&lt;LoginNotify&gt;. The related "PlatformLogin" further down is a separate
		/// string and type, so this method does not cover it.
		/// </summary>
		public void AddEvent_Login(Action<LoginNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("Login", eventHandler);
			AddEvent<LoginNotify>(_actionData);
		}
		/// <summary>
		/// Showcase Enter and Leave, like the Single pair below, come as two independent
		/// registrations rather than one method covering both directions.
		/// </summary>
		public void AddEvent_ShowcaseEnter(Action<ShowcaseEnterNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ShowcaseEnter", eventHandler);
			AddEvent<ShowcaseEnterNotify>(_actionData);
		}
		public void AddEvent_ShowcaseLeave(Action<ShowcaseLeaveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ShowcaseLeave", eventHandler);
			AddEvent<ShowcaseLeaveNotify>(_actionData);
		}
		public void AddEvent_SingleEnter(Action<SingleEnterNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleEnter", eventHandler);
			AddEvent<SingleEnterNotify>(_actionData);
		}
		public void AddEvent_SingleLeave(Action<SingleLeaveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleLeave", eventHandler);
			AddEvent<SingleLeaveNotify>(_actionData);
		}
		/// <summary>
		/// The ranking methods from here to AddEvent_SingleMusicRank each carry their own literal,
		/// e.g. "SingleMusicRankTop" and "SingleMusicRank". Every distinct board needs its own
		/// call.
		/// </summary>
		public void AddEvent_ModeInfoSingleRank(Action<ModeInfoSingleRankNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("ModeInfoSingleRank", eventHandler);
			AddEvent<ModeInfoSingleRankNotify>(_actionData);
		}
		public void AddEvent_SingleMusicRankTop(Action<SingleMusicRankTopNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleMusicRankTop", eventHandler);
			AddEvent<SingleMusicRankTopNotify>(_actionData);
		}
		public void AddEvent_SinglePointRank(Action<SinglePointRankNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SinglePointRank", eventHandler);
			AddEvent<SinglePointRankNotify>(_actionData);
		}
		public void AddEvent_SingleScoreTopSquad(Action<SingleScoreTopSquadNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleScoreTopSquad", eventHandler);
			AddEvent<SingleScoreTopSquadNotify>(_actionData);
		}
		public void AddEvent_SingleScoreWeeklyTop(Action<SingleScoreWeeklyTopNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleScoreWeeklyTop", eventHandler);
			AddEvent<SingleScoreWeeklyTopNotify>(_actionData);
		}
		public void AddEvent_SingleScoreRank(Action<SingleScoreRankNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleScoreRank", eventHandler);
			AddEvent<SingleScoreRankNotify>(_actionData);
		}
		public void AddEvent_SingleMusicRank(Action<SingleMusicRankNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("SingleMusicRank", eventHandler);
			AddEvent<SingleMusicRankNotify>(_actionData);
		}
		public void AddEvent_BuySkillPoint(Action<BuySkillPointNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("BuySkillPoint", eventHandler);
			AddEvent<BuySkillPointNotify>(_actionData);
		}
		public void AddEvent_StorageReceive(Action<StorageReceiveNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("StorageReceive", eventHandler);
			AddEvent<StorageReceiveNotify>(_actionData);
		}
		/// <summary>
		/// "StoreBuy" and the money-buy start and end pair below are three separate registrations.
		/// A handler added for the start is not added for the end unless its method is also called.
		/// </summary>
		public void AddEvent_StoreBuy(Action<StoreBuyNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("StoreBuy", eventHandler);
			AddEvent<StoreBuyNotify>(_actionData);
		}
		public void AddEvent_StoreMoneyBuyEnd(Action<StoreMoneyBuyEndNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("StoreMoneyBuyEnd", eventHandler);
			AddEvent<StoreMoneyBuyEndNotify>(_actionData);
		}
		public void AddEvent_StoreHonorRefresh(Action<StoreHonorRefreshNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("StoreHonorRefresh", eventHandler);
			AddEvent<StoreHonorRefreshNotify>(_actionData);
		}
		public void AddEvent_StoreMoneyBuyStart(Action<StoreMoneyBuyStartNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("StoreMoneyBuyStart", eventHandler);
			AddEvent<StoreMoneyBuyStartNotify>(_actionData);
		}
		/// <summary>
		/// Signing out and creating a user take payload types named after their strings plus
		/// "Notify", following the same rule as the rest of the class.
		/// </summary>
		public void AddEvent_UserSignOut(Action<UserSignOutNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("UserSignOut", eventHandler);
			AddEvent<UserSignOutNotify>(_actionData);
		}
		public void AddEvent_UserCreate(Action<UserCreateNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("UserCreate", eventHandler);
			AddEvent<UserCreateNotify>(_actionData);
		}
		public void AddEvent_PlatformLogin(Action<PlatformLoginNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("PlatformLogin", eventHandler);
			AddEvent<PlatformLoginNotify>(_actionData);
		}
		/// <summary>
		/// The last registration follows the same pattern: ActionData("VipReward", h) goes to
		/// AddEvent&lt;VipRewardNotify&gt;, with h handed on without any check.
		/// </summary>
		public void AddEvent_VipReward(Action<VipRewardNotify> eventHandler)
		{
			ActionData _actionData = new ActionData("VipReward", eventHandler);
			AddEvent<VipRewardNotify>(_actionData);
		}
	}
}
