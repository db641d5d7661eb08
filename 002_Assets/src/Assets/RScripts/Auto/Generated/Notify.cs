/*
 * Routes server push messages that arrive on a GalnevexJsonWebSocket to client subscribers, keyed
 * by a message name string. OnSessionSetting binds each name on the socket to a private relay
 * method. When a message arrives, the relay passes the name, the current value of the matching
 * public delegate field and the payload to WebClient.AddExecutor. AddEvent and RemoveEvent attach
 * and detach handlers under the same names. DeserializeObject builds each payload from JSON,
 * through the base handler first and otherwise through MiniJSON and a per-type MiniJsonConvert
 * routine.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using ZenvoNia.Client;
using WebSocket4Net;

namespace RCommon
{
    /// <summary>
    /// Overrides four BaseNotifyHandler hooks: OnSessionSetting, AddEvent, RemoveEvent and
    /// DeserializeObject. Every message key appears in the relay, the socket binding and both name
    /// switches, and its payload class name appears in the deserializer switch. Supporting a new
    /// message means adding a field, a relay and an entry in each of those four places, with
    /// identical spelling.
    /// </summary>
    public class RServer_NotifyHandler : BaseNotifyHandler
    {
        /// <summary>
        /// Does no setup. Every delegate field starts null, and the socket has no bindings until
        /// OnSessionSetting is called with it.
        /// </summary>
        public RServer_NotifyHandler()
        {
        }

        /// <summary>
        /// Subscribers for "BaseDataPatchTemp". This class never invokes the field itself; it only
        /// hands the value on through the relay below, and the value is null until a handler is
        /// attached.
        /// </summary>
        public Action<BaseDataPatchTempNotify> OnBaseDataPatchTemp;
        /// <summary>
        /// Private relay whose only entry point is the method group that OnSessionSetting registers
        /// on the socket under "BaseDataPatchTemp".
        /// </summary>
        private void _BaseDataPatchTemp(BaseDataPatchTempNotify notify)
        {
            // The field is read at the moment the message arrives. Delegates are immutable, so a
            // handler added or removed afterwards creates a new delegate and leaves the value
            // already handed to WebClient.AddExecutor unchanged. If nothing is subscribed, that
            // value is null.
            WebClient.AddExecutor("BaseDataPatchTemp", this.OnBaseDataPatchTemp, notify);
        }
        /// <summary>
        /// Handlers for "CharacterCreateTemp". CharacterCreateTempNotify must be the type in four
        /// places: the socket type argument, the AddEvent cast, the RemoveEvent cast and the
        /// DeserializeObject case.
        /// </summary>
        public Action<CharacterCreateTempNotify> OnCharacterCreateTemp;
        private void _CharacterCreateTemp(CharacterCreateTempNotify notify)
        {
            WebClient.AddExecutor("CharacterCreateTemp", this.OnCharacterCreateTemp, notify);
        }
        /// <summary>
        /// Handlers for "CharacterExpTemp". Because this is a public field, outside code that
        /// assigns it with = drops every handler AddEvent had combined in; += and -= keep the
        /// others.
        /// </summary>
        public Action<CharacterExpTempNotify> OnCharacterExpTemp;
        private void _CharacterExpTemp(CharacterExpTempNotify notify)
        {
            WebClient.AddExecutor("CharacterExpTemp", this.OnCharacterExpTemp, notify);
        }
        /// <summary>
        /// Handlers for "GiftSendTemp". When base.DeserializeObject returns null, the payload is
        /// built by MiniJsonConvert.Deserialize_GiftSendTempNotify.
        /// </summary>
        public Action<GiftSendTempNotify> OnGiftSendTemp;
        private void _GiftSendTemp(GiftSendTempNotify notify)
        {
            WebClient.AddExecutor("GiftSendTemp", this.OnGiftSendTemp, notify);
        }
        /// <summary>
        /// Handlers for "PushApiTemp". The invocation list keeps the order in which AddEvent
        /// combined handlers, earliest first.
        /// </summary>
        public Action<PushApiTempNotify> OnPushApiTemp;
        private void _PushApiTemp(PushApiTempNotify notify)
        {
            WebClient.AddExecutor("PushApiTemp", this.OnPushApiTemp, notify);
        }
        /// <summary>
        /// Handlers for "UserStaminaGainTemp". Adding the same handler twice through AddEvent puts
        /// it in the list twice, so it runs twice per message until it is removed twice.
        /// </summary>
        public Action<UserStaminaGainTempNotify> OnUserStaminaGainTemp;
        private void _UserStaminaGainTemp(UserStaminaGainTempNotify notify)
        {
            WebClient.AddExecutor("UserStaminaGainTemp", this.OnUserStaminaGainTemp, notify);
        }
        /// <summary>
        /// Handlers for "ItemCreateTemp". For a handler that was added twice, one RemoveEvent call
        /// drops only its last occurrence.
        /// </summary>
        public Action<ItemCreateTempNotify> OnItemCreateTemp;
        private void _ItemCreateTemp(ItemCreateTempNotify notify)
        {
            WebClient.AddExecutor("ItemCreateTemp", this.OnItemCreateTemp, notify);
        }
        /// <summary>
        /// Handlers for "UserLevelUpTemp". When RemoveEvent takes out the only handler, the field
        /// becomes null again, and later relays pass null.
        /// </summary>
        public Action<UserLevelUpTempNotify> OnUserLevelUpTemp;
        private void _UserLevelUpTemp(UserLevelUpTempNotify notify)
        {
            WebClient.AddExecutor("UserLevelUpTemp", this.OnUserLevelUpTemp, notify);
        }
        /// <summary>
        /// Handlers for "UserGoldTemp". Removal matches both the target and the method, so detach
        /// with the same delegate instance or with a method group for the same method on the same
        /// object.
        /// </summary>
        public Action<UserGoldTempNotify> OnUserGoldTemp;
        private void _UserGoldTemp(UserGoldTempNotify notify)
        {
            WebClient.AddExecutor("UserGoldTemp", this.OnUserGoldTemp, notify);
        }
        /// <summary>
        /// Handlers for "UserStaminaUseTemp". A separately written lambda with the same body is a
        /// different method, so passing it to RemoveEvent removes nothing.
        /// </summary>
        public Action<UserStaminaUseTempNotify> OnUserStaminaUseTemp;
        private void _UserStaminaUseTemp(UserStaminaUseTempNotify notify)
        {
            WebClient.AddExecutor("UserStaminaUseTemp", this.OnUserStaminaUseTemp, notify);
        }
        /// <summary>
        /// Handlers for "LevelReward", one of the keys without the Temp suffix. Its payload type is
        /// the key plus "Notify", as it is for most entries.
        /// </summary>
        public Action<LevelRewardNotify> OnLevelReward;
        private void _LevelReward(LevelRewardNotify notify)
        {
            WebClient.AddExecutor("LevelReward", this.OnLevelReward, notify);
        }
        /// <summary>
        /// The key "AdminNotideOneWay" differs from its payload class AdminNoticeMessage.
        /// DeserializeObject therefore finds this message under "AdminNoticeMessage", while the
        /// socket binding and both switches use the key as spelled here.
        /// </summary>
        public Action<AdminNoticeMessage> OnAdminNotideOneWay;
        private void _AdminNotideOneWay(AdminNoticeMessage notify)
        {
            WebClient.AddExecutor("AdminNotideOneWay", this.OnAdminNotideOneWay, notify);
        }
        /// <summary>
        /// The key "OneWayRefreshEventCount" carries RefreshEventCountMessage, so the
        /// name-plus-Notify pattern does not hold. The deserializer case is the class name.
        /// </summary>
        public Action<RefreshEventCountMessage> OnOneWayRefreshEventCount;
        private void _OneWayRefreshEventCount(RefreshEventCountMessage notify)
        {
            WebClient.AddExecutor("OneWayRefreshEventCount", this.OnOneWayRefreshEventCount, notify);
        }
        /// <summary>
        /// Handlers for "BuyItemSlot". Callers of AddEvent and RemoveEvent pass the key string, not
        /// the field name OnBuyItemSlot.
        /// </summary>
        public Action<BuyItemSlotNotify> OnBuyItemSlot;
        private void _BuyItemSlot(BuyItemSlotNotify notify)
        {
            WebClient.AddExecutor("BuyItemSlot", this.OnBuyItemSlot, notify);
        }
        /// <summary>
        /// Handlers for "BuySuperOnceItem". AddEvent returns false for any key it does not list, so
        /// a misspelled key leaves this field as it was.
        /// </summary>
        public Action<BuySuperOnceItemNotify> OnBuySuperOnceItem;
        private void _BuySuperOnceItem(BuySuperOnceItemNotify notify)
        {
            WebClient.AddExecutor("BuySuperOnceItem", this.OnBuySuperOnceItem, notify);
        }
        /// <summary>
        /// Handlers for "CampaignBonus". In the fallback path the payload comes from
        /// MiniJsonConvert.Deserialize_CampaignBonusNotify.
        /// </summary>
        public Action<CampaignBonusNotify> OnCampaignBonus;
        private void _CampaignBonus(CampaignBonusNotify notify)
        {
            WebClient.AddExecutor("CampaignBonus", this.OnCampaignBonus, notify);
        }
        /// <summary>
        /// Handlers for "CharacterSoulGacha". They are reached only through _CharacterSoulGacha
        /// once OnSessionSetting has bound it.
        /// </summary>
        public Action<CharacterSoulGachaNotify> OnCharacterSoulGacha;
        private void _CharacterSoulGacha(CharacterSoulGachaNotify notify)
        {
            WebClient.AddExecutor("CharacterSoulGacha", this.OnCharacterSoulGacha, notify);
        }
        /// <summary>
        /// Handlers for "CharacterUpgrade". The relay follows the same pattern as every other: it
        /// hands the key, the field's current value and the payload to WebClient.AddExecutor.
        /// </summary>
        public Action<CharacterUpgradeNotify> OnCharacterUpgrade;
        private void _CharacterUpgrade(CharacterUpgradeNotify notify)
        {
            WebClient.AddExecutor("CharacterUpgrade", this.OnCharacterUpgrade, notify);
        }
        /// <summary>
        /// Handlers for "CouponRegister". The payload is CouponRegisterNotify, and the deserializer
        /// case uses that name.
        /// </summary>
        public Action<CouponRegisterNotify> OnCouponRegister;
        private void _CouponRegister(CouponRegisterNotify notify)
        {
            WebClient.AddExecutor("CouponRegister", this.OnCouponRegister, notify);
        }
        /// <summary>
        /// Handlers for "FindPresetCharacterInfo". The key is also the deserializer's local
        /// variable name, but matching is done on the class name FindPresetCharacterInfoNotify.
        /// </summary>
        public Action<FindPresetCharacterInfoNotify> OnFindPresetCharacterInfo;
        private void _FindPresetCharacterInfo(FindPresetCharacterInfoNotify notify)
        {
            WebClient.AddExecutor("FindPresetCharacterInfo", this.OnFindPresetCharacterInfo, notify);
        }
        /// <summary>
        /// Handlers for "AttendanceCheck". The string switches are case-sensitive, so
        /// "attendancecheck" matches no entry and AddEvent returns false.
        /// </summary>
        public Action<AttendanceCheckNotify> OnAttendanceCheck;
        private void _AttendanceCheck(AttendanceCheckNotify notify)
        {
            WebClient.AddExecutor("AttendanceCheck", this.OnAttendanceCheck, notify);
        }
        /// <summary>
        /// Handlers for "GuestToProfileCheck", first of three GuestToProfile keys, each with its
        /// own field, relay and payload class.
        /// </summary>
        public Action<GuestToProfileCheckNotify> OnGuestToProfileCheck;
        private void _GuestToProfileCheck(GuestToProfileCheckNotify notify)
        {
            WebClient.AddExecutor("GuestToProfileCheck", this.OnGuestToProfileCheck, notify);
        }
        /// <summary>
        /// Handlers for "GuestToProfileExcute". Keep this spelling in every place it appears; a key
        /// spelled differently matches nothing.
        /// </summary>
        public Action<GuestToProfileExcuteNotify> OnGuestToProfileExcute;
        private void _GuestToProfileExcute(GuestToProfileExcuteNotify notify)
        {
            WebClient.AddExecutor("GuestToProfileExcute", this.OnGuestToProfileExcute, notify);
        }
        /// <summary>
        /// Handlers for "GuestToProfileReserve", paired with GuestToProfileReserveNotify in all
        /// four places.
        /// </summary>
        public Action<GuestToProfileReserveNotify> OnGuestToProfileReserve;
        private void _GuestToProfileReserve(GuestToProfileReserveNotify notify)
        {
            WebClient.AddExecutor("GuestToProfileReserve", this.OnGuestToProfileReserve, notify);
        }
        /// <summary>
        /// Handlers for "InducementPopup". The payload InducementPopupNotify comes from
        /// base.DeserializeObject or MiniJsonConvert.Deserialize_InducementPopupNotify.
        /// </summary>
        public Action<InducementPopupNotify> OnInducementPopup;
        private void _InducementPopup(InducementPopupNotify notify)
        {
            WebClient.AddExecutor("InducementPopup", this.OnInducementPopup, notify);
        }
        /// <summary>
        /// Handlers for "ModeInfoDailyChallengeRank". This key is separate from
        /// "DailyChallengeRank", which has its own field and payload type.
        /// </summary>
        public Action<ModeInfoDailyChallengeRankNotify> OnModeInfoDailyChallengeRank;
        private void _ModeInfoDailyChallengeRank(ModeInfoDailyChallengeRankNotify notify)
        {
            WebClient.AddExecutor("ModeInfoDailyChallengeRank", this.OnModeInfoDailyChallengeRank, notify);
        }
        /// <summary>
        /// Handlers for "RefreshTutorial", bound on the socket with RefreshTutorialNotify as the
        /// type argument.
        /// </summary>
        public Action<RefreshTutorialNotify> OnRefreshTutorial;
        private void _RefreshTutorial(RefreshTutorialNotify notify)
        {
            WebClient.AddExecutor("RefreshTutorial", this.OnRefreshTutorial, notify);
        }
        /// <summary>
        /// Handlers for "RefreshSetting". Null until something subscribes; RemoveEvent can return
        /// it to null.
        /// </summary>
        public Action<RefreshSettingNotify> OnRefreshSetting;
        private void _RefreshSetting(RefreshSettingNotify notify)
        {
            WebClient.AddExecutor("RefreshSetting", this.OnRefreshSetting, notify);
        }
        /// <summary>
        /// Handlers for "RefreshLeagueInfo". In the fallback path the payload is built from the
        /// parsed dictionary by MiniJsonConvert.Deserialize_RefreshLeagueInfoNotify.
        /// </summary>
        public Action<RefreshLeagueInfoNotify> OnRefreshLeagueInfo;
        private void _RefreshLeagueInfo(RefreshLeagueInfoNotify notify)
        {
            WebClient.AddExecutor("RefreshLeagueInfo", this.OnRefreshLeagueInfo, notify);
        }
        /// <summary>
        /// Handlers for "ItemSale". A handler typed for another payload, passed under this key,
        /// fails the as cast and adds nothing.
        /// </summary>
        public Action<ItemSaleNotify> OnItemSale;
        private void _ItemSale(ItemSaleNotify notify)
        {
            WebClient.AddExecutor("ItemSale", this.OnItemSale, notify);
        }
        /// <summary>
        /// Handlers for "ItemUnEquip". This key is separate from "ItemEquip"; the two keys, fields
        /// and payload classes do not share handlers.
        /// </summary>
        public Action<ItemUnEquipNotify> OnItemUnEquip;
        private void _ItemUnEquip(ItemUnEquipNotify notify)
        {
            WebClient.AddExecutor("ItemUnEquip", this.OnItemUnEquip, notify);
        }
        /// <summary>
        /// Handlers for "FriendBoastSend", first of the Friend-prefixed keys, each with its own
        /// field.
        /// </summary>
        public Action<FriendBoastSendNotify> OnFriendBoastSend;
        private void _FriendBoastSend(FriendBoastSendNotify notify)
        {
            WebClient.AddExecutor("FriendBoastSend", this.OnFriendBoastSend, notify);
        }
        /// <summary>
        /// Handlers for "FriendInvite". The payload class is FriendInviteNotify.
        /// </summary>
        public Action<FriendInviteNotify> OnFriendInvite;
        private void _FriendInvite(FriendInviteNotify notify)
        {
            WebClient.AddExecutor("FriendInvite", this.OnFriendInvite, notify);
        }
        /// <summary>
        /// Handlers for "FriendCharacterInfo", bound through _FriendCharacterInfo.
        /// </summary>
        public Action<FriendCharacterInfoNotify> OnFriendCharacterInfo;
        private void _FriendCharacterInfo(FriendCharacterInfoNotify notify)
        {
            WebClient.AddExecutor("FriendCharacterInfo", this.OnFriendCharacterInfo, notify);
        }
        /// <summary>
        /// Handlers for "FriendUserInfo". Matching in DeserializeObject uses the class name
        /// FriendUserInfoNotify.
        /// </summary>
        public Action<FriendUserInfoNotify> OnFriendUserInfo;
        private void _FriendUserInfo(FriendUserInfoNotify notify)
        {
            WebClient.AddExecutor("FriendUserInfo", this.OnFriendUserInfo, notify);
        }
        /// <summary>
        /// Handlers for "FriendListSync". Subscribers see a message only if they were in this field
        /// when its relay ran.
        /// </summary>
        public Action<FriendListSyncNotify> OnFriendListSync;
        private void _FriendListSync(FriendListSyncNotify notify)
        {
            WebClient.AddExecutor("FriendListSync", this.OnFriendListSync, notify);
        }
        /// <summary>
        /// Handlers for "FriendGiftSend". This key is separate from "GiftSendTemp" and from
        /// "GiftList".
        /// </summary>
        public Action<FriendGiftSendNotify> OnFriendGiftSend;
        private void _FriendGiftSend(FriendGiftSendNotify notify)
        {
            WebClient.AddExecutor("FriendGiftSend", this.OnFriendGiftSend, notify);
        }
        /// <summary>
        /// Handlers for "GiftList". The payload class is GiftListNotify.
        /// </summary>
        public Action<GiftListNotify> OnGiftList;
        private void _GiftList(GiftListNotify notify)
        {
            WebClient.AddExecutor("GiftList", this.OnGiftList, notify);
        }
        /// <summary>
        /// Handlers for "GiftRecive". The key and the class GiftReciveNotify share this spelling
        /// throughout.
        /// </summary>
        public Action<GiftReciveNotify> OnGiftRecive;
        private void _GiftRecive(GiftReciveNotify notify)
        {
            WebClient.AddExecutor("GiftRecive", this.OnGiftRecive, notify);
        }
        /// <summary>
        /// Handlers for "RefreshInfo". This key is separate from "RefreshSetting",
        /// "RefreshTutorial" and "RefreshLeagueInfo".
        /// </summary>
        public Action<RefreshInfoNotify> OnRefreshInfo;
        private void _RefreshInfo(RefreshInfoNotify notify)
        {
            WebClient.AddExecutor("RefreshInfo", this.OnRefreshInfo, notify);
        }
        /// <summary>
        /// Handlers for "ScheduleReward". In the fallback path the payload comes from
        /// MiniJsonConvert.Deserialize_ScheduleRewardNotify.
        /// </summary>
        public Action<ScheduleRewardNotify> OnScheduleReward;
        private void _ScheduleReward(ScheduleRewardNotify notify)
        {
            WebClient.AddExecutor("ScheduleReward", this.OnScheduleReward, notify);
        }
        /// <summary>
        /// Handlers for "DailyChallengeEnter". Enter, Leave and Rank each have their own key, field
        /// and payload class.
        /// </summary>
        public Action<DailyChallengeEnterNotify> OnDailyChallengeEnter;
        private void _DailyChallengeEnter(DailyChallengeEnterNotify notify)
        {
            WebClient.AddExecutor("DailyChallengeEnter", this.OnDailyChallengeEnter, notify);
        }
        /// <summary>
        /// Handlers for "DailyChallengeLeave". The payload class is DailyChallengeLeaveNotify.
        /// </summary>
        public Action<DailyChallengeLeaveNotify> OnDailyChallengeLeave;
        private void _DailyChallengeLeave(DailyChallengeLeaveNotify notify)
        {
            WebClient.AddExecutor("DailyChallengeLeave", this.OnDailyChallengeLeave, notify);
        }
        /// <summary>
        /// Handlers for "DailyChallengeRank", bound with DailyChallengeRankNotify as the type
        /// argument.
        /// </summary>
        public Action<DailyChallengeRankNotify> OnDailyChallengeRank;
        private void _DailyChallengeRank(DailyChallengeRankNotify notify)
        {
            WebClient.AddExecutor("DailyChallengeRank", this.OnDailyChallengeRank, notify);
        }
        /// <summary>
        /// Handlers for "CampaignLeave". This key is separate from "CampaignEnter", which appears a
        /// few entries later.
        /// </summary>
        public Action<CampaignLeaveNotify> OnCampaignLeave;
        private void _CampaignLeave(CampaignLeaveNotify notify)
        {
            WebClient.AddExecutor("CampaignLeave", this.OnCampaignLeave, notify);
        }
        /// <summary>
        /// Handlers for "CampaignMusic". The payload class is CampaignMusicNotify.
        /// </summary>
        public Action<CampaignMusicNotify> OnCampaignMusic;
        private void _CampaignMusic(CampaignMusicNotify notify)
        {
            WebClient.AddExecutor("CampaignMusic", this.OnCampaignMusic, notify);
        }
        /// <summary>
        /// Handlers for "CampaignEnter". It appears after CampaignLeave in every list; that order
        /// has no effect on dispatch, which matches by string.
        /// </summary>
        public Action<CampaignEnterNotify> OnCampaignEnter;
        private void _CampaignEnter(CampaignEnterNotify notify)
        {
            WebClient.AddExecutor("CampaignEnter", this.OnCampaignEnter, notify);
        }
        /// <summary>
        /// Handlers for "PresetCharacterEquip". This key is separate from
        /// "FindPresetCharacterInfo".
        /// </summary>
        public Action<PresetCharacterEquipNotify> OnPresetCharacterEquip;
        private void _PresetCharacterEquip(PresetCharacterEquipNotify notify)
        {
            WebClient.AddExecutor("PresetCharacterEquip", this.OnPresetCharacterEquip, notify);
        }
        /// <summary>
        /// Handlers for "CharacterRandomLevelUp". The payload class is
        /// CharacterRandomLevelUpNotify.
        /// </summary>
        public Action<CharacterRandomLevelUpNotify> OnCharacterRandomLevelUp;
        private void _CharacterRandomLevelUp(CharacterRandomLevelUpNotify notify)
        {
            WebClient.AddExecutor("CharacterRandomLevelUp", this.OnCharacterRandomLevelUp, notify);
        }
        /// <summary>
        /// Handlers for "CharacterSkillUpgrade". This key is separate from "CharacterUpgrade".
        /// </summary>
        public Action<CharacterSkillUpgradeNotify> OnCharacterSkillUpgrade;
        private void _CharacterSkillUpgrade(CharacterSkillUpgradeNotify notify)
        {
            WebClient.AddExecutor("CharacterSkillUpgrade", this.OnCharacterSkillUpgrade, notify);
        }
        /// <summary>
        /// Handlers for "CharacterSoulSale". This key is separate from "CharacterSoulGacha".
        /// </summary>
        public Action<CharacterSoulSaleNotify> OnCharacterSoulSale;
        private void _CharacterSoulSale(CharacterSoulSaleNotify notify)
        {
            WebClient.AddExecutor("CharacterSoulSale", this.OnCharacterSoulSale, notify);
        }
        /// <summary>
        /// Handlers for "CampaignActReward". The payload is built by
        /// MiniJsonConvert.Deserialize_CampaignActRewardNotify when the base returns null.
        /// </summary>
        public Action<CampaignActRewardNotify> OnCampaignActReward;
        private void _CampaignActReward(CampaignActRewardNotify notify)
        {
            WebClient.AddExecutor("CampaignActReward", this.OnCampaignActReward, notify);
        }
        /// <summary>
        /// Handlers for "ItemCombine". The payload class is ItemCombineNotify.
        /// </summary>
        public Action<ItemCombineNotify> OnItemCombine;
        private void _ItemCombine(ItemCombineNotify notify)
        {
            WebClient.AddExecutor("ItemCombine", this.OnItemCombine, notify);
        }
        /// <summary>
        /// Handlers for "ItemEnchant", bound through _ItemEnchant.
        /// </summary>
        public Action<ItemEnchantNotify> OnItemEnchant;
        private void _ItemEnchant(ItemEnchantNotify notify)
        {
            WebClient.AddExecutor("ItemEnchant", this.OnItemEnchant, notify);
        }
        /// <summary>
        /// Handlers for "ItemEquip". This key is separate from "ItemUnEquip".
        /// </summary>
        public Action<ItemEquipNotify> OnItemEquip;
        private void _ItemEquip(ItemEquipNotify notify)
        {
            WebClient.AddExecutor("ItemEquip", this.OnItemEquip, notify);
        }
        /// <summary>
        /// Handlers for "Login". This key is separate from "PlatformLogin", which has its own field
        /// and LoginNotify-unrelated payload type.
        /// </summary>
        public Action<LoginNotify> OnLogin;
        private void _Login(LoginNotify notify)
        {
            // Like every relay, this does not check for a null field or payload; both go to
            // WebClient.AddExecutor as they are.
            WebClient.AddExecutor("Login", this.OnLogin, notify);
        }
        /// <summary>
        /// Handlers for "ShowcaseEnter". The payload class is ShowcaseEnterNotify.
        /// </summary>
        public Action<ShowcaseEnterNotify> OnShowcaseEnter;
        private void _ShowcaseEnter(ShowcaseEnterNotify notify)
        {
            WebClient.AddExecutor("ShowcaseEnter", this.OnShowcaseEnter, notify);
        }
        /// <summary>
        /// Handlers for "ShowcaseLeave". The payload class is ShowcaseLeaveNotify.
        /// </summary>
        public Action<ShowcaseLeaveNotify> OnShowcaseLeave;
        private void _ShowcaseLeave(ShowcaseLeaveNotify notify)
        {
            WebClient.AddExecutor("ShowcaseLeave", this.OnShowcaseLeave, notify);
        }
        /// <summary>
        /// Handlers for "SingleEnter", first of the Single-prefixed keys.
        /// </summary>
        public Action<SingleEnterNotify> OnSingleEnter;
        private void _SingleEnter(SingleEnterNotify notify)
        {
            WebClient.AddExecutor("SingleEnter", this.OnSingleEnter, notify);
        }
        /// <summary>
        /// Handlers for "SingleLeave". The payload class is SingleLeaveNotify.
        /// </summary>
        public Action<SingleLeaveNotify> OnSingleLeave;
        private void _SingleLeave(SingleLeaveNotify notify)
        {
            WebClient.AddExecutor("SingleLeave", this.OnSingleLeave, notify);
        }
        /// <summary>
        /// Handlers for "ModeInfoSingleRank". This key is separate from the Single-prefixed rank
        /// keys below.
        /// </summary>
        public Action<ModeInfoSingleRankNotify> OnModeInfoSingleRank;
        private void _ModeInfoSingleRank(ModeInfoSingleRankNotify notify)
        {
            WebClient.AddExecutor("ModeInfoSingleRank", this.OnModeInfoSingleRank, notify);
        }
        /// <summary>
        /// Handlers for "SingleMusicRankTop". This key is separate from "SingleMusicRank".
        /// </summary>
        public Action<SingleMusicRankTopNotify> OnSingleMusicRankTop;
        private void _SingleMusicRankTop(SingleMusicRankTopNotify notify)
        {
            WebClient.AddExecutor("SingleMusicRankTop", this.OnSingleMusicRankTop, notify);
        }
        /// <summary>
        /// Handlers for "SinglePointRank". The payload class is SinglePointRankNotify.
        /// </summary>
        public Action<SinglePointRankNotify> OnSinglePointRank;
        private void _SinglePointRank(SinglePointRankNotify notify)
        {
            WebClient.AddExecutor("SinglePointRank", this.OnSinglePointRank, notify);
        }
        /// <summary>
        /// Handlers for "SingleScoreTopSquad". The payload class is SingleScoreTopSquadNotify.
        /// </summary>
        public Action<SingleScoreTopSquadNotify> OnSingleScoreTopSquad;
        private void _SingleScoreTopSquad(SingleScoreTopSquadNotify notify)
        {
            WebClient.AddExecutor("SingleScoreTopSquad", this.OnSingleScoreTopSquad, notify);
        }
        /// <summary>
        /// Handlers for "SingleScoreWeeklyTop". This key is separate from "SingleScoreRank".
        /// </summary>
        public Action<SingleScoreWeeklyTopNotify> OnSingleScoreWeeklyTop;
        private void _SingleScoreWeeklyTop(SingleScoreWeeklyTopNotify notify)
        {
            WebClient.AddExecutor("SingleScoreWeeklyTop", this.OnSingleScoreWeeklyTop, notify);
        }
        /// <summary>
        /// Handlers for "SingleScoreRank". The payload class is SingleScoreRankNotify.
        /// </summary>
        public Action<SingleScoreRankNotify> OnSingleScoreRank;
        private void _SingleScoreRank(SingleScoreRankNotify notify)
        {
            WebClient.AddExecutor("SingleScoreRank", this.OnSingleScoreRank, notify);
        }
        /// <summary>
        /// Handlers for "SingleMusicRank". The payload class is SingleMusicRankNotify.
        /// </summary>
        public Action<SingleMusicRankNotify> OnSingleMusicRank;
        private void _SingleMusicRank(SingleMusicRankNotify notify)
        {
            WebClient.AddExecutor("SingleMusicRank", this.OnSingleMusicRank, notify);
        }
        /// <summary>
        /// Handlers for "BuySkillPoint". The payload class is BuySkillPointNotify.
        /// </summary>
        public Action<BuySkillPointNotify> OnBuySkillPoint;
        private void _BuySkillPoint(BuySkillPointNotify notify)
        {
            WebClient.AddExecutor("BuySkillPoint", this.OnBuySkillPoint, notify);
        }
        /// <summary>
        /// Handlers for "StorageReceive". This key is separate from the Store-prefixed keys that
        /// follow.
        /// </summary>
        public Action<StorageReceiveNotify> OnStorageReceive;
        private void _StorageReceive(StorageReceiveNotify notify)
        {
            WebClient.AddExecutor("StorageReceive", this.OnStorageReceive, notify);
        }
        /// <summary>
        /// Handlers for "StoreBuy". This key is separate from the StoreMoneyBuyStart and
        /// StoreMoneyBuyEnd pair.
        /// </summary>
        public Action<StoreBuyNotify> OnStoreBuy;
        private void _StoreBuy(StoreBuyNotify notify)
        {
            WebClient.AddExecutor("StoreBuy", this.OnStoreBuy, notify);
        }
        /// <summary>
        /// Handlers for "StoreMoneyBuyEnd". Its Start counterpart is declared later but is an
        /// independent field; nothing here links the two.
        /// </summary>
        public Action<StoreMoneyBuyEndNotify> OnStoreMoneyBuyEnd;
        private void _StoreMoneyBuyEnd(StoreMoneyBuyEndNotify notify)
        {
            WebClient.AddExecutor("StoreMoneyBuyEnd", this.OnStoreMoneyBuyEnd, notify);
        }
        /// <summary>
        /// Handlers for "StoreHonorRefresh". The payload class is StoreHonorRefreshNotify.
        /// </summary>
        public Action<StoreHonorRefreshNotify> OnStoreHonorRefresh;
        private void _StoreHonorRefresh(StoreHonorRefreshNotify notify)
        {
            WebClient.AddExecutor("StoreHonorRefresh", this.OnStoreHonorRefresh, notify);
        }
        /// <summary>
        /// Handlers for "StoreMoneyBuyStart". The payload class is StoreMoneyBuyStartNotify.
        /// </summary>
        public Action<StoreMoneyBuyStartNotify> OnStoreMoneyBuyStart;
        private void _StoreMoneyBuyStart(StoreMoneyBuyStartNotify notify)
        {
            WebClient.AddExecutor("StoreMoneyBuyStart", this.OnStoreMoneyBuyStart, notify);
        }
        /// <summary>
        /// Handlers for "UserSignOut". Signing out does not clear any delegate field in this class.
        /// </summary>
        public Action<UserSignOutNotify> OnUserSignOut;
        private void _UserSignOut(UserSignOutNotify notify)
        {
            WebClient.AddExecutor("UserSignOut", this.OnUserSignOut, notify);
        }
        /// <summary>
        /// Handlers for "UserCreate". The payload class is UserCreateNotify.
        /// </summary>
        public Action<UserCreateNotify> OnUserCreate;
        private void _UserCreate(UserCreateNotify notify)
        {
            WebClient.AddExecutor("UserCreate", this.OnUserCreate, notify);
        }
        /// <summary>
        /// Handlers for "PlatformLogin". The payload class is PlatformLoginNotify, matched by that
        /// name in DeserializeObject.
        /// </summary>
        public Action<PlatformLoginNotify> OnPlatformLogin;
        private void _PlatformLogin(PlatformLoginNotify notify)
        {
            WebClient.AddExecutor("PlatformLogin", this.OnPlatformLogin, notify);
        }
        /// <summary>
        /// Handlers for "VipReward", the last key. A new key goes into the same four places as this
        /// one.
        /// </summary>
        public Action<VipRewardNotify> OnVipReward;
        private void _VipReward(VipRewardNotify notify)
        {
            // Ends the relays; each one differs only in its key, field and payload type.
            WebClient.AddExecutor("VipReward", this.OnVipReward, notify);
        }

        /// <summary>
        /// Binds every message key on the given socket to its relay. It does not read or change the
        /// delegate fields, so handlers attached through AddEvent before or after this call are
        /// both seen, because each relay reads its field when a message arrives. A handler instance
        /// that is never passed a socket here never delivers anything.
        /// </summary>
        public override void OnSessionSetting(GalnevexJsonWebSocket webSocket)
        {
            // Key, type argument and relay must agree. For example, "BaseDataPatchTemp" goes with
            // BaseDataPatchTempNotify and _BaseDataPatchTemp, whose parameter has that type.
            webSocket.On<BaseDataPatchTempNotify>("BaseDataPatchTemp", this._BaseDataPatchTemp);
            webSocket.On<CharacterCreateTempNotify>("CharacterCreateTemp", this._CharacterCreateTemp);
            webSocket.On<CharacterExpTempNotify>("CharacterExpTemp", this._CharacterExpTemp);
            webSocket.On<GiftSendTempNotify>("GiftSendTemp", this._GiftSendTemp);
            webSocket.On<PushApiTempNotify>("PushApiTemp", this._PushApiTemp);
            webSocket.On<UserStaminaGainTempNotify>("UserStaminaGainTemp", this._UserStaminaGainTemp);
            webSocket.On<ItemCreateTempNotify>("ItemCreateTemp", this._ItemCreateTemp);
            webSocket.On<UserLevelUpTempNotify>("UserLevelUpTemp", this._UserLevelUpTemp);
            webSocket.On<UserGoldTempNotify>("UserGoldTemp", this._UserGoldTemp);
            webSocket.On<UserStaminaUseTempNotify>("UserStaminaUseTemp", this._UserStaminaUseTemp);
            webSocket.On<LevelRewardNotify>("LevelReward", this._LevelReward);
            // The key "AdminNotideOneWay" is paired with AdminNoticeMessage; the type argument
            // uses the class name, not the key.
            webSocket.On<AdminNoticeMessage>("AdminNotideOneWay", this._AdminNotideOneWay);
            // The key "OneWayRefreshEventCount" is paired with RefreshEventCountMessage, another
            // case where the key and the class name differ.
            webSocket.On<RefreshEventCountMessage>("OneWayRefreshEventCount", this._OneWayRefreshEventCount);
            webSocket.On<BuyItemSlotNotify>("BuyItemSlot", this._BuyItemSlot);
            webSocket.On<BuySuperOnceItemNotify>("BuySuperOnceItem", this._BuySuperOnceItem);
            webSocket.On<CampaignBonusNotify>("CampaignBonus", this._CampaignBonus);
            webSocket.On<CharacterSoulGachaNotify>("CharacterSoulGacha", this._CharacterSoulGacha);
            webSocket.On<CharacterUpgradeNotify>("CharacterUpgrade", this._CharacterUpgrade);
            webSocket.On<CouponRegisterNotify>("CouponRegister", this._CouponRegister);
            webSocket.On<FindPresetCharacterInfoNotify>("FindPresetCharacterInfo", this._FindPresetCharacterInfo);
            webSocket.On<AttendanceCheckNotify>("AttendanceCheck", this._AttendanceCheck);
            webSocket.On<GuestToProfileCheckNotify>("GuestToProfileCheck", this._GuestToProfileCheck);
            webSocket.On<GuestToProfileExcuteNotify>("GuestToProfileExcute", this._GuestToProfileExcute);
            webSocket.On<GuestToProfileReserveNotify>("GuestToProfileReserve", this._GuestToProfileReserve);
            webSocket.On<InducementPopupNotify>("InducementPopup", this._InducementPopup);
            webSocket.On<ModeInfoDailyChallengeRankNotify>("ModeInfoDailyChallengeRank", this._ModeInfoDailyChallengeRank);
            webSocket.On<RefreshTutorialNotify>("RefreshTutorial", this._RefreshTutorial);
            webSocket.On<RefreshSettingNotify>("RefreshSetting", this._RefreshSetting);
            webSocket.On<RefreshLeagueInfoNotify>("RefreshLeagueInfo", this._RefreshLeagueInfo);
            webSocket.On<ItemSaleNotify>("ItemSale", this._ItemSale);
            webSocket.On<ItemUnEquipNotify>("ItemUnEquip", this._ItemUnEquip);
            webSocket.On<FriendBoastSendNotify>("FriendBoastSend", this._FriendBoastSend);
            webSocket.On<FriendInviteNotify>("FriendInvite", this._FriendInvite);
            webSocket.On<FriendCharacterInfoNotify>("FriendCharacterInfo", this._FriendCharacterInfo);
            webSocket.On<FriendUserInfoNotify>("FriendUserInfo", this._FriendUserInfo);
            webSocket.On<FriendListSyncNotify>("FriendListSync", this._FriendListSync);
            webSocket.On<FriendGiftSendNotify>("FriendGiftSend", this._FriendGiftSend);
            webSocket.On<GiftListNotify>("GiftList", this._GiftList);
            webSocket.On<GiftReciveNotify>("GiftRecive", this._GiftRecive);
            webSocket.On<RefreshInfoNotify>("RefreshInfo", this._RefreshInfo);
            webSocket.On<ScheduleRewardNotify>("ScheduleReward", this._ScheduleReward);
            webSocket.On<DailyChallengeEnterNotify>("DailyChallengeEnter", this._DailyChallengeEnter);
            webSocket.On<DailyChallengeLeaveNotify>("DailyChallengeLeave", this._DailyChallengeLeave);
            webSocket.On<DailyChallengeRankNotify>("DailyChallengeRank", this._DailyChallengeRank);
            webSocket.On<CampaignLeaveNotify>("CampaignLeave", this._CampaignLeave);
            webSocket.On<CampaignMusicNotify>("CampaignMusic", this._CampaignMusic);
            webSocket.On<CampaignEnterNotify>("CampaignEnter", this._CampaignEnter);
            webSocket.On<PresetCharacterEquipNotify>("PresetCharacterEquip", this._PresetCharacterEquip);
            webSocket.On<CharacterRandomLevelUpNotify>("CharacterRandomLevelUp", this._CharacterRandomLevelUp);
            webSocket.On<CharacterSkillUpgradeNotify>("CharacterSkillUpgrade", this._CharacterSkillUpgrade);
            webSocket.On<CharacterSoulSaleNotify>("CharacterSoulSale", this._CharacterSoulSale);
            webSocket.On<CampaignActRewardNotify>("CampaignActReward", this._CampaignActReward);
            webSocket.On<ItemCombineNotify>("ItemCombine", this._ItemCombine);
            webSocket.On<ItemEnchantNotify>("ItemEnchant", this._ItemEnchant);
            webSocket.On<ItemEquipNotify>("ItemEquip", this._ItemEquip);
            // The same binding pattern covers "Login" as every other key; nothing in this method
            // orders or prioritises one key over another.
            webSocket.On<LoginNotify>("Login", this._Login);
            webSocket.On<ShowcaseEnterNotify>("ShowcaseEnter", this._ShowcaseEnter);
            webSocket.On<ShowcaseLeaveNotify>("ShowcaseLeave", this._ShowcaseLeave);
            webSocket.On<SingleEnterNotify>("SingleEnter", this._SingleEnter);
            webSocket.On<SingleLeaveNotify>("SingleLeave", this._SingleLeave);
            webSocket.On<ModeInfoSingleRankNotify>("ModeInfoSingleRank", this._ModeInfoSingleRank);
            webSocket.On<SingleMusicRankTopNotify>("SingleMusicRankTop", this._SingleMusicRankTop);
            webSocket.On<SinglePointRankNotify>("SinglePointRank", this._SinglePointRank);
            webSocket.On<SingleScoreTopSquadNotify>("SingleScoreTopSquad", this._SingleScoreTopSquad);
            webSocket.On<SingleScoreWeeklyTopNotify>("SingleScoreWeeklyTop", this._SingleScoreWeeklyTop);
            webSocket.On<SingleScoreRankNotify>("SingleScoreRank", this._SingleScoreRank);
            webSocket.On<SingleMusicRankNotify>("SingleMusicRank", this._SingleMusicRank);
            webSocket.On<BuySkillPointNotify>("BuySkillPoint", this._BuySkillPoint);
            webSocket.On<StorageReceiveNotify>("StorageReceive", this._StorageReceive);
            webSocket.On<StoreBuyNotify>("StoreBuy", this._StoreBuy);
            webSocket.On<StoreMoneyBuyEndNotify>("StoreMoneyBuyEnd", this._StoreMoneyBuyEnd);
            webSocket.On<StoreHonorRefreshNotify>("StoreHonorRefresh", this._StoreHonorRefresh);
            webSocket.On<StoreMoneyBuyStartNotify>("StoreMoneyBuyStart", this._StoreMoneyBuyStart);
            webSocket.On<UserSignOutNotify>("UserSignOut", this._UserSignOut);
            webSocket.On<UserCreateNotify>("UserCreate", this._UserCreate);
            webSocket.On<PlatformLoginNotify>("PlatformLogin", this._PlatformLogin);
            // Last binding. A key added to the fields but left out here gets no relay on the
            // socket, so its subscribers never receive anything.
            webSocket.On<VipRewardNotify>("VipReward", this._VipReward);
        }

        /// <summary>
        /// Attaches a handler under a message key. A known key combines addEvent into the matching
        /// field and returns true; an unknown key returns false and changes nothing. The as cast
        /// yields null when T is not that key's payload type. For example,
        /// AddEvent&lt;LoginNotify&gt;("ItemSale", h) casts h to null, combining null leaves
        /// OnItemSale as it was, and the method still returns true.
        /// </summary>
        public override bool AddEvent<T>(string name, Action<T> addEvent)
        {
            // The switch compares strings by exact, case-sensitive value, so the key must match
            // the spelling in the case labels.
            switch (name)
            {
                // Trace: AddEvent<BaseDataPatchTempNotify>("BaseDataPatchTemp", h) reaches this
                // case. The cast gives h, OnBaseDataPatchTemp goes from null to h, and the method
                // returns true.
                case "BaseDataPatchTemp":
                    // Combining appends h after any handlers already present, so earlier
                    // subscribers run first.
                    OnBaseDataPatchTemp += addEvent as Action<BaseDataPatchTempNotify>; return true;
                case "CharacterCreateTemp":
                    OnCharacterCreateTemp += addEvent as Action<CharacterCreateTempNotify>; return true;
                case "CharacterExpTemp":
                    OnCharacterExpTemp += addEvent as Action<CharacterExpTempNotify>; return true;
                case "GiftSendTemp":
                    OnGiftSendTemp += addEvent as Action<GiftSendTempNotify>; return true;
                case "PushApiTemp":
                    OnPushApiTemp += addEvent as Action<PushApiTempNotify>; return true;
                case "UserStaminaGainTemp":
                    OnUserStaminaGainTemp += addEvent as Action<UserStaminaGainTempNotify>; return true;
                case "ItemCreateTemp":
                    OnItemCreateTemp += addEvent as Action<ItemCreateTempNotify>; return true;
                case "UserLevelUpTemp":
                    OnUserLevelUpTemp += addEvent as Action<UserLevelUpTempNotify>; return true;
                case "UserGoldTemp":
                    OnUserGoldTemp += addEvent as Action<UserGoldTempNotify>; return true;
                case "UserStaminaUseTemp":
                    OnUserStaminaUseTemp += addEvent as Action<UserStaminaUseTempNotify>; return true;
                case "LevelReward":
                    OnLevelReward += addEvent as Action<LevelRewardNotify>; return true;
                case "AdminNotideOneWay":
                    // The key is "AdminNotideOneWay", but T must be AdminNoticeMessage for the
                    // cast to succeed.
                    OnAdminNotideOneWay += addEvent as Action<AdminNoticeMessage>; return true;
                case "OneWayRefreshEventCount":
                    // The key is "OneWayRefreshEventCount", and T must be
                    // RefreshEventCountMessage.
                    OnOneWayRefreshEventCount += addEvent as Action<RefreshEventCountMessage>; return true;
                case "BuyItemSlot":
                    OnBuyItemSlot += addEvent as Action<BuyItemSlotNotify>; return true;
                case "BuySuperOnceItem":
                    OnBuySuperOnceItem += addEvent as Action<BuySuperOnceItemNotify>; return true;
                case "CampaignBonus":
                    OnCampaignBonus += addEvent as Action<CampaignBonusNotify>; return true;
                case "CharacterSoulGacha":
                    OnCharacterSoulGacha += addEvent as Action<CharacterSoulGachaNotify>; return true;
                case "CharacterUpgrade":
                    OnCharacterUpgrade += addEvent as Action<CharacterUpgradeNotify>; return true;
                case "CouponRegister":
                    OnCouponRegister += addEvent as Action<CouponRegisterNotify>; return true;
                case "FindPresetCharacterInfo":
                    OnFindPresetCharacterInfo += addEvent as Action<FindPresetCharacterInfoNotify>; return true;
                case "AttendanceCheck":
                    OnAttendanceCheck += addEvent as Action<AttendanceCheckNotify>; return true;
                case "GuestToProfileCheck":
                    OnGuestToProfileCheck += addEvent as Action<GuestToProfileCheckNotify>; return true;
                case "GuestToProfileExcute":
                    OnGuestToProfileExcute += addEvent as Action<GuestToProfileExcuteNotify>; return true;
                case "GuestToProfileReserve":
                    OnGuestToProfileReserve += addEvent as Action<GuestToProfileReserveNotify>; return true;
                case "InducementPopup":
                    OnInducementPopup += addEvent as Action<InducementPopupNotify>; return true;
                case "ModeInfoDailyChallengeRank":
                    OnModeInfoDailyChallengeRank += addEvent as Action<ModeInfoDailyChallengeRankNotify>; return true;
                case "RefreshTutorial":
                    OnRefreshTutorial += addEvent as Action<RefreshTutorialNotify>; return true;
                case "RefreshSetting":
                    OnRefreshSetting += addEvent as Action<RefreshSettingNotify>; return true;
                case "RefreshLeagueInfo":
                    OnRefreshLeagueInfo += addEvent as Action<RefreshLeagueInfoNotify>; return true;
                case "ItemSale":
                    OnItemSale += addEvent as Action<ItemSaleNotify>; return true;
                case "ItemUnEquip":
                    OnItemUnEquip += addEvent as Action<ItemUnEquipNotify>; return true;
                case "FriendBoastSend":
                    OnFriendBoastSend += addEvent as Action<FriendBoastSendNotify>; return true;
                case "FriendInvite":
                    OnFriendInvite += addEvent as Action<FriendInviteNotify>; return true;
                case "FriendCharacterInfo":
                    OnFriendCharacterInfo += addEvent as Action<FriendCharacterInfoNotify>; return true;
                case "FriendUserInfo":
                    OnFriendUserInfo += addEvent as Action<FriendUserInfoNotify>; return true;
                case "FriendListSync":
                    OnFriendListSync += addEvent as Action<FriendListSyncNotify>; return true;
                case "FriendGiftSend":
                    OnFriendGiftSend += addEvent as Action<FriendGiftSendNotify>; return true;
                case "GiftList":
                    OnGiftList += addEvent as Action<GiftListNotify>; return true;
                case "GiftRecive":
                    OnGiftRecive += addEvent as Action<GiftReciveNotify>; return true;
                case "RefreshInfo":
                    OnRefreshInfo += addEvent as Action<RefreshInfoNotify>; return true;
                case "ScheduleReward":
                    OnScheduleReward += addEvent as Action<ScheduleRewardNotify>; return true;
                case "DailyChallengeEnter":
                    OnDailyChallengeEnter += addEvent as Action<DailyChallengeEnterNotify>; return true;
                case "DailyChallengeLeave":
                    OnDailyChallengeLeave += addEvent as Action<DailyChallengeLeaveNotify>; return true;
                case "DailyChallengeRank":
                    OnDailyChallengeRank += addEvent as Action<DailyChallengeRankNotify>; return true;
                case "CampaignLeave":
                    OnCampaignLeave += addEvent as Action<CampaignLeaveNotify>; return true;
                case "CampaignMusic":
                    OnCampaignMusic += addEvent as Action<CampaignMusicNotify>; return true;
                case "CampaignEnter":
                    OnCampaignEnter += addEvent as Action<CampaignEnterNotify>; return true;
                case "PresetCharacterEquip":
                    OnPresetCharacterEquip += addEvent as Action<PresetCharacterEquipNotify>; return true;
                case "CharacterRandomLevelUp":
                    OnCharacterRandomLevelUp += addEvent as Action<CharacterRandomLevelUpNotify>; return true;
                case "CharacterSkillUpgrade":
                    OnCharacterSkillUpgrade += addEvent as Action<CharacterSkillUpgradeNotify>; return true;
                case "CharacterSoulSale":
                    OnCharacterSoulSale += addEvent as Action<CharacterSoulSaleNotify>; return true;
                case "CampaignActReward":
                    OnCampaignActReward += addEvent as Action<CampaignActRewardNotify>; return true;
                case "ItemCombine":
                    OnItemCombine += addEvent as Action<ItemCombineNotify>; return true;
                case "ItemEnchant":
                    OnItemEnchant += addEvent as Action<ItemEnchantNotify>; return true;
                case "ItemEquip":
                    OnItemEquip += addEvent as Action<ItemEquipNotify>; return true;
                case "Login":
                    // For "Login" the handler must be an Action<LoginNotify>; an
                    // Action<PlatformLoginNotify> belongs under "PlatformLogin".
                    OnLogin += addEvent as Action<LoginNotify>; return true;
                case "ShowcaseEnter":
                    OnShowcaseEnter += addEvent as Action<ShowcaseEnterNotify>; return true;
                case "ShowcaseLeave":
                    OnShowcaseLeave += addEvent as Action<ShowcaseLeaveNotify>; return true;
                case "SingleEnter":
                    OnSingleEnter += addEvent as Action<SingleEnterNotify>; return true;
                case "SingleLeave":
                    OnSingleLeave += addEvent as Action<SingleLeaveNotify>; return true;
                case "ModeInfoSingleRank":
                    OnModeInfoSingleRank += addEvent as Action<ModeInfoSingleRankNotify>; return true;
                case "SingleMusicRankTop":
                    OnSingleMusicRankTop += addEvent as Action<SingleMusicRankTopNotify>; return true;
                case "SinglePointRank":
                    OnSinglePointRank += addEvent as Action<SinglePointRankNotify>; return true;
                case "SingleScoreTopSquad":
                    OnSingleScoreTopSquad += addEvent as Action<SingleScoreTopSquadNotify>; return true;
                case "SingleScoreWeeklyTop":
                    OnSingleScoreWeeklyTop += addEvent as Action<SingleScoreWeeklyTopNotify>; return true;
                case "SingleScoreRank":
                    OnSingleScoreRank += addEvent as Action<SingleScoreRankNotify>; return true;
                case "SingleMusicRank":
                    OnSingleMusicRank += addEvent as Action<SingleMusicRankNotify>; return true;
                case "BuySkillPoint":
                    OnBuySkillPoint += addEvent as Action<BuySkillPointNotify>; return true;
                case "StorageReceive":
                    OnStorageReceive += addEvent as Action<StorageReceiveNotify>; return true;
                case "StoreBuy":
                    OnStoreBuy += addEvent as Action<StoreBuyNotify>; return true;
                case "StoreMoneyBuyEnd":
                    OnStoreMoneyBuyEnd += addEvent as Action<StoreMoneyBuyEndNotify>; return true;
                case "StoreHonorRefresh":
                    OnStoreHonorRefresh += addEvent as Action<StoreHonorRefreshNotify>; return true;
                case "StoreMoneyBuyStart":
                    OnStoreMoneyBuyStart += addEvent as Action<StoreMoneyBuyStartNotify>; return true;
                case "UserSignOut":
                    OnUserSignOut += addEvent as Action<UserSignOutNotify>; return true;
                case "UserCreate":
                    OnUserCreate += addEvent as Action<UserCreateNotify>; return true;
                case "PlatformLogin":
                    OnPlatformLogin += addEvent as Action<PlatformLoginNotify>; return true;
                case "VipReward":
                    OnVipReward += addEvent as Action<VipRewardNotify>; return true;
                // An unlisted key, including null, ends here: no field changes and the caller sees
                // false.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Detaches a handler by key, taking it as object and casting it to the key's Action type.
        /// true only means the key was recognised. A null argument, a delegate of another type, or
        /// a handler that was never attached all subtract nothing and still return true.
        /// </summary>
        public override bool RemoveEvent(string name, object removeEvent)
        {
            // Uses the same keys as AddEvent; a key present in one switch but not the other makes
            // attach and detach behave differently.
            switch (name)
            {
                case "BaseDataPatchTemp":
                    // Trace: if OnBaseDataPatchTemp holds only h, removing h sets it to null. If
                    // it holds h, g, h, only the last h goes, leaving h, g.
                    OnBaseDataPatchTemp -= (removeEvent as Action<BaseDataPatchTempNotify>); return true;
                case "CharacterCreateTemp":
                    OnCharacterCreateTemp -= (removeEvent as Action<CharacterCreateTempNotify>); return true;
                case "CharacterExpTemp":
                    OnCharacterExpTemp -= (removeEvent as Action<CharacterExpTempNotify>); return true;
                case "GiftSendTemp":
                    OnGiftSendTemp -= (removeEvent as Action<GiftSendTempNotify>); return true;
                case "PushApiTemp":
                    OnPushApiTemp -= (removeEvent as Action<PushApiTempNotify>); return true;
                case "UserStaminaGainTemp":
                    OnUserStaminaGainTemp -= (removeEvent as Action<UserStaminaGainTempNotify>); return true;
                case "ItemCreateTemp":
                    OnItemCreateTemp -= (removeEvent as Action<ItemCreateTempNotify>); return true;
                case "UserLevelUpTemp":
                    OnUserLevelUpTemp -= (removeEvent as Action<UserLevelUpTempNotify>); return true;
                case "UserGoldTemp":
                    OnUserGoldTemp -= (removeEvent as Action<UserGoldTempNotify>); return true;
                case "UserStaminaUseTemp":
                    OnUserStaminaUseTemp -= (removeEvent as Action<UserStaminaUseTempNotify>); return true;
                case "LevelReward":
                    OnLevelReward -= (removeEvent as Action<LevelRewardNotify>); return true;
                case "AdminNotideOneWay":
                    // Cast target is Action<AdminNoticeMessage> under the key "AdminNotideOneWay",
                    // matching AddEvent.
                    OnAdminNotideOneWay -= (removeEvent as Action<AdminNoticeMessage>); return true;
                case "OneWayRefreshEventCount":
                    // Cast target is Action<RefreshEventCountMessage> under
                    // "OneWayRefreshEventCount".
                    OnOneWayRefreshEventCount -= (removeEvent as Action<RefreshEventCountMessage>); return true;
                case "BuyItemSlot":
                    OnBuyItemSlot -= (removeEvent as Action<BuyItemSlotNotify>); return true;
                case "BuySuperOnceItem":
                    OnBuySuperOnceItem -= (removeEvent as Action<BuySuperOnceItemNotify>); return true;
                case "CampaignBonus":
                    OnCampaignBonus -= (removeEvent as Action<CampaignBonusNotify>); return true;
                case "CharacterSoulGacha":
                    OnCharacterSoulGacha -= (removeEvent as Action<CharacterSoulGachaNotify>); return true;
                case "CharacterUpgrade":
                    OnCharacterUpgrade -= (removeEvent as Action<CharacterUpgradeNotify>); return true;
                case "CouponRegister":
                    OnCouponRegister -= (removeEvent as Action<CouponRegisterNotify>); return true;
                case "FindPresetCharacterInfo":
                    OnFindPresetCharacterInfo -= (removeEvent as Action<FindPresetCharacterInfoNotify>); return true;
                case "AttendanceCheck":
                    OnAttendanceCheck -= (removeEvent as Action<AttendanceCheckNotify>); return true;
                case "GuestToProfileCheck":
                    OnGuestToProfileCheck -= (removeEvent as Action<GuestToProfileCheckNotify>); return true;
                case "GuestToProfileExcute":
                    OnGuestToProfileExcute -= (removeEvent as Action<GuestToProfileExcuteNotify>); return true;
                case "GuestToProfileReserve":
                    OnGuestToProfileReserve -= (removeEvent as Action<GuestToProfileReserveNotify>); return true;
                case "InducementPopup":
                    OnInducementPopup -= (removeEvent as Action<InducementPopupNotify>); return true;
                case "ModeInfoDailyChallengeRank":
                    OnModeInfoDailyChallengeRank -= (removeEvent as Action<ModeInfoDailyChallengeRankNotify>); return true;
                case "RefreshTutorial":
                    OnRefreshTutorial -= (removeEvent as Action<RefreshTutorialNotify>); return true;
                case "RefreshSetting":
                    OnRefreshSetting -= (removeEvent as Action<RefreshSettingNotify>); return true;
                case "RefreshLeagueInfo":
                    OnRefreshLeagueInfo -= (removeEvent as Action<RefreshLeagueInfoNotify>); return true;
                case "ItemSale":
                    OnItemSale -= (removeEvent as Action<ItemSaleNotify>); return true;
                case "ItemUnEquip":
                    OnItemUnEquip -= (removeEvent as Action<ItemUnEquipNotify>); return true;
                case "FriendBoastSend":
                    OnFriendBoastSend -= (removeEvent as Action<FriendBoastSendNotify>); return true;
                case "FriendInvite":
                    OnFriendInvite -= (removeEvent as Action<FriendInviteNotify>); return true;
                case "FriendCharacterInfo":
                    OnFriendCharacterInfo -= (removeEvent as Action<FriendCharacterInfoNotify>); return true;
                case "FriendUserInfo":
                    OnFriendUserInfo -= (removeEvent as Action<FriendUserInfoNotify>); return true;
                case "FriendListSync":
                    OnFriendListSync -= (removeEvent as Action<FriendListSyncNotify>); return true;
                case "FriendGiftSend":
                    OnFriendGiftSend -= (removeEvent as Action<FriendGiftSendNotify>); return true;
                case "GiftList":
                    OnGiftList -= (removeEvent as Action<GiftListNotify>); return true;
                case "GiftRecive":
                    OnGiftRecive -= (removeEvent as Action<GiftReciveNotify>); return true;
                case "RefreshInfo":
                    OnRefreshInfo -= (removeEvent as Action<RefreshInfoNotify>); return true;
                case "ScheduleReward":
                    OnScheduleReward -= (removeEvent as Action<ScheduleRewardNotify>); return true;
                case "DailyChallengeEnter":
                    OnDailyChallengeEnter -= (removeEvent as Action<DailyChallengeEnterNotify>); return true;
                case "DailyChallengeLeave":
                    OnDailyChallengeLeave -= (removeEvent as Action<DailyChallengeLeaveNotify>); return true;
                case "DailyChallengeRank":
                    OnDailyChallengeRank -= (removeEvent as Action<DailyChallengeRankNotify>); return true;
                case "CampaignLeave":
                    OnCampaignLeave -= (removeEvent as Action<CampaignLeaveNotify>); return true;
                case "CampaignMusic":
                    OnCampaignMusic -= (removeEvent as Action<CampaignMusicNotify>); return true;
                case "CampaignEnter":
                    OnCampaignEnter -= (removeEvent as Action<CampaignEnterNotify>); return true;
                case "PresetCharacterEquip":
                    OnPresetCharacterEquip -= (removeEvent as Action<PresetCharacterEquipNotify>); return true;
                case "CharacterRandomLevelUp":
                    OnCharacterRandomLevelUp -= (removeEvent as Action<CharacterRandomLevelUpNotify>); return true;
                case "CharacterSkillUpgrade":
                    OnCharacterSkillUpgrade -= (removeEvent as Action<CharacterSkillUpgradeNotify>); return true;
                case "CharacterSoulSale":
                    OnCharacterSoulSale -= (removeEvent as Action<CharacterSoulSaleNotify>); return true;
                case "CampaignActReward":
                    OnCampaignActReward -= (removeEvent as Action<CampaignActRewardNotify>); return true;
                case "ItemCombine":
                    OnItemCombine -= (removeEvent as Action<ItemCombineNotify>); return true;
                case "ItemEnchant":
                    OnItemEnchant -= (removeEvent as Action<ItemEnchantNotify>); return true;
                case "ItemEquip":
                    OnItemEquip -= (removeEvent as Action<ItemEquipNotify>); return true;
                case "Login":
                    // Removes from OnLogin only; handlers attached under "PlatformLogin" are
                    // untouched.
                    OnLogin -= (removeEvent as Action<LoginNotify>); return true;
                case "ShowcaseEnter":
                    OnShowcaseEnter -= (removeEvent as Action<ShowcaseEnterNotify>); return true;
                case "ShowcaseLeave":
                    OnShowcaseLeave -= (removeEvent as Action<ShowcaseLeaveNotify>); return true;
                case "SingleEnter":
                    OnSingleEnter -= (removeEvent as Action<SingleEnterNotify>); return true;
                case "SingleLeave":
                    OnSingleLeave -= (removeEvent as Action<SingleLeaveNotify>); return true;
                case "ModeInfoSingleRank":
                    OnModeInfoSingleRank -= (removeEvent as Action<ModeInfoSingleRankNotify>); return true;
                case "SingleMusicRankTop":
                    OnSingleMusicRankTop -= (removeEvent as Action<SingleMusicRankTopNotify>); return true;
                case "SinglePointRank":
                    OnSinglePointRank -= (removeEvent as Action<SinglePointRankNotify>); return true;
                case "SingleScoreTopSquad":
                    OnSingleScoreTopSquad -= (removeEvent as Action<SingleScoreTopSquadNotify>); return true;
                case "SingleScoreWeeklyTop":
                    OnSingleScoreWeeklyTop -= (removeEvent as Action<SingleScoreWeeklyTopNotify>); return true;
                case "SingleScoreRank":
                    OnSingleScoreRank -= (removeEvent as Action<SingleScoreRankNotify>); return true;
                case "SingleMusicRank":
                    OnSingleMusicRank -= (removeEvent as Action<SingleMusicRankNotify>); return true;
                case "BuySkillPoint":
                    OnBuySkillPoint -= (removeEvent as Action<BuySkillPointNotify>); return true;
                case "StorageReceive":
                    OnStorageReceive -= (removeEvent as Action<StorageReceiveNotify>); return true;
                case "StoreBuy":
                    OnStoreBuy -= (removeEvent as Action<StoreBuyNotify>); return true;
                case "StoreMoneyBuyEnd":
                    OnStoreMoneyBuyEnd -= (removeEvent as Action<StoreMoneyBuyEndNotify>); return true;
                case "StoreHonorRefresh":
                    OnStoreHonorRefresh -= (removeEvent as Action<StoreHonorRefreshNotify>); return true;
                case "StoreMoneyBuyStart":
                    OnStoreMoneyBuyStart -= (removeEvent as Action<StoreMoneyBuyStartNotify>); return true;
                case "UserSignOut":
                    OnUserSignOut -= (removeEvent as Action<UserSignOutNotify>); return true;
                case "UserCreate":
                    OnUserCreate -= (removeEvent as Action<UserCreateNotify>); return true;
                case "PlatformLogin":
                    OnPlatformLogin -= (removeEvent as Action<PlatformLoginNotify>); return true;
                case "VipReward":
                    OnVipReward -= (removeEvent as Action<VipRewardNotify>); return true;
                // An unknown key returns false without touching any field.
                default:
                    return false;
            }
        
        }
        
        /// <summary>
        /// Builds a payload object of the requested type from a JSON string. base.DeserializeObject
        /// gets the first chance. When it returns null, the JSON is parsed with MiniJSON and the
        /// simple type name selects a fresh instance and its MiniJsonConvert filler. Unlisted types
        /// return null.
        /// </summary>
        public override object DeserializeObject(string json, Type type)
        {
            // Whatever non-null object the base returns is used as is, so a type the base can
            // build never reaches the switch below.
            var v = base.DeserializeObject(json, type);
            // Only a null result from the base counts as "not handled"; any other value, of
            // whatever type, is returned unchanged.
            if (v != null)
            {
                return v;
            }
            else
            {
                // MiniJSON returns Dictionary<string, object> for a top-level JSON object. An
                // array gives List<object>, and a bare number or string gives a scalar; the
                // explicit cast throws InvalidCastException for those. The parse runs before the
                // type check, so this happens even for types with no case below.
                var dic = (Dictionary<string, object>)Json.Deserialize(json);
                // Matches on Type.Name, the simple class name without namespace. Case labels are
                // therefore payload class names such as "AdminNoticeMessage", not message keys,
                // and two classes with the same simple name in different namespaces would take the
                // same case.
                switch (type.Name)
                {
                    // Trace: for type BaseDataPatchTempNotify with the base returning null and
                    // json "{}", dic is an empty dictionary. A new BaseDataPatchTempNotify goes to
                    // the converter with it and is returned.
                    case "BaseDataPatchTempNotify":
                        BaseDataPatchTempNotify BaseDataPatchTemp = new BaseDataPatchTempNotify();
                        // Passing by ref lets the converter replace the instance; the next line
                        // returns whatever the local holds after the call.
                        MiniJsonConvert.Deserialize_BaseDataPatchTempNotify(ref BaseDataPatchTemp, dic);
                        return BaseDataPatchTemp;
                    
                    case "CharacterCreateTempNotify":
                        CharacterCreateTempNotify CharacterCreateTemp = new CharacterCreateTempNotify();
                        MiniJsonConvert.Deserialize_CharacterCreateTempNotify(ref CharacterCreateTemp, dic);
                        return CharacterCreateTemp;
                    
                    case "CharacterExpTempNotify":
                        CharacterExpTempNotify CharacterExpTemp = new CharacterExpTempNotify();
                        MiniJsonConvert.Deserialize_CharacterExpTempNotify(ref CharacterExpTemp, dic);
                        return CharacterExpTemp;
                    
                    case "GiftSendTempNotify":
                        GiftSendTempNotify GiftSendTemp = new GiftSendTempNotify();
                        MiniJsonConvert.Deserialize_GiftSendTempNotify(ref GiftSendTemp, dic);
                        return GiftSendTemp;
                    
                    case "PushApiTempNotify":
                        PushApiTempNotify PushApiTemp = new PushApiTempNotify();
                        MiniJsonConvert.Deserialize_PushApiTempNotify(ref PushApiTemp, dic);
                        return PushApiTemp;
                    
                    case "UserStaminaGainTempNotify":
                        UserStaminaGainTempNotify UserStaminaGainTemp = new UserStaminaGainTempNotify();
                        MiniJsonConvert.Deserialize_UserStaminaGainTempNotify(ref UserStaminaGainTemp, dic);
                        return UserStaminaGainTemp;
                    
                    case "ItemCreateTempNotify":
                        ItemCreateTempNotify ItemCreateTemp = new ItemCreateTempNotify();
                        MiniJsonConvert.Deserialize_ItemCreateTempNotify(ref ItemCreateTemp, dic);
                        return ItemCreateTemp;
                    
                    case "UserLevelUpTempNotify":
                        UserLevelUpTempNotify UserLevelUpTemp = new UserLevelUpTempNotify();
                        MiniJsonConvert.Deserialize_UserLevelUpTempNotify(ref UserLevelUpTemp, dic);
                        return UserLevelUpTemp;
                    
                    case "UserGoldTempNotify":
                        UserGoldTempNotify UserGoldTemp = new UserGoldTempNotify();
                        MiniJsonConvert.Deserialize_UserGoldTempNotify(ref UserGoldTemp, dic);
                        return UserGoldTemp;
                    
                    case "UserStaminaUseTempNotify":
                        UserStaminaUseTempNotify UserStaminaUseTemp = new UserStaminaUseTempNotify();
                        MiniJsonConvert.Deserialize_UserStaminaUseTempNotify(ref UserStaminaUseTemp, dic);
                        return UserStaminaUseTemp;
                    
                    case "LevelRewardNotify":
                        LevelRewardNotify LevelReward = new LevelRewardNotify();
                        MiniJsonConvert.Deserialize_LevelRewardNotify(ref LevelReward, dic);
                        return LevelReward;
                    
                    // Matches the class name AdminNoticeMessage; the local is named after the key
                    // "AdminNotideOneWay" only for readability.
                    case "AdminNoticeMessage":
                        AdminNoticeMessage AdminNotideOneWay = new AdminNoticeMessage();
                        MiniJsonConvert.Deserialize_AdminNoticeMessage(ref AdminNotideOneWay, dic);
                        return AdminNotideOneWay;
                    
                    // Matches RefreshEventCountMessage, the payload of the key
                    // "OneWayRefreshEventCount".
                    case "RefreshEventCountMessage":
                        RefreshEventCountMessage OneWayRefreshEventCount = new RefreshEventCountMessage();
                        MiniJsonConvert.Deserialize_RefreshEventCountMessage(ref OneWayRefreshEventCount, dic);
                        return OneWayRefreshEventCount;
                    
                    case "BuyItemSlotNotify":
                        BuyItemSlotNotify BuyItemSlot = new BuyItemSlotNotify();
                        MiniJsonConvert.Deserialize_BuyItemSlotNotify(ref BuyItemSlot, dic);
                        return BuyItemSlot;
                    
                    case "BuySuperOnceItemNotify":
                        BuySuperOnceItemNotify BuySuperOnceItem = new BuySuperOnceItemNotify();
                        MiniJsonConvert.Deserialize_BuySuperOnceItemNotify(ref BuySuperOnceItem, dic);
                        return BuySuperOnceItem;
                    
                    case "CampaignBonusNotify":
                        CampaignBonusNotify CampaignBonus = new CampaignBonusNotify();
                        MiniJsonConvert.Deserialize_CampaignBonusNotify(ref CampaignBonus, dic);
                        return CampaignBonus;
                    
                    case "CharacterSoulGachaNotify":
                        CharacterSoulGachaNotify CharacterSoulGacha = new CharacterSoulGachaNotify();
                        MiniJsonConvert.Deserialize_CharacterSoulGachaNotify(ref CharacterSoulGacha, dic);
                        return CharacterSoulGacha;
                    
                    case "CharacterUpgradeNotify":
                        CharacterUpgradeNotify CharacterUpgrade = new CharacterUpgradeNotify();
                        MiniJsonConvert.Deserialize_CharacterUpgradeNotify(ref CharacterUpgrade, dic);
                        return CharacterUpgrade;
                    
                    case "CouponRegisterNotify":
                        CouponRegisterNotify CouponRegister = new CouponRegisterNotify();
                        MiniJsonConvert.Deserialize_CouponRegisterNotify(ref CouponRegister, dic);
                        return CouponRegister;
                    
                    case "FindPresetCharacterInfoNotify":
                        FindPresetCharacterInfoNotify FindPresetCharacterInfo = new FindPresetCharacterInfoNotify();
                        MiniJsonConvert.Deserialize_FindPresetCharacterInfoNotify(ref FindPresetCharacterInfo, dic);
                        return FindPresetCharacterInfo;
                    
                    case "AttendanceCheckNotify":
                        AttendanceCheckNotify AttendanceCheck = new AttendanceCheckNotify();
                        MiniJsonConvert.Deserialize_AttendanceCheckNotify(ref AttendanceCheck, dic);
                        return AttendanceCheck;
                    
                    case "GuestToProfileCheckNotify":
                        GuestToProfileCheckNotify GuestToProfileCheck = new GuestToProfileCheckNotify();
                        MiniJsonConvert.Deserialize_GuestToProfileCheckNotify(ref GuestToProfileCheck, dic);
                        return GuestToProfileCheck;
                    
                    case "GuestToProfileExcuteNotify":
                        GuestToProfileExcuteNotify GuestToProfileExcute = new GuestToProfileExcuteNotify();
                        MiniJsonConvert.Deserialize_GuestToProfileExcuteNotify(ref GuestToProfileExcute, dic);
                        return GuestToProfileExcute;
                    
                    case "GuestToProfileReserveNotify":
                        GuestToProfileReserveNotify GuestToProfileReserve = new GuestToProfileReserveNotify();
                        MiniJsonConvert.Deserialize_GuestToProfileReserveNotify(ref GuestToProfileReserve, dic);
                        return GuestToProfileReserve;
                    
                    case "InducementPopupNotify":
                        InducementPopupNotify InducementPopup = new InducementPopupNotify();
                        MiniJsonConvert.Deserialize_InducementPopupNotify(ref InducementPopup, dic);
                        return InducementPopup;
                    
                    case "ModeInfoDailyChallengeRankNotify":
                        ModeInfoDailyChallengeRankNotify ModeInfoDailyChallengeRank = new ModeInfoDailyChallengeRankNotify();
                        MiniJsonConvert.Deserialize_ModeInfoDailyChallengeRankNotify(ref ModeInfoDailyChallengeRank, dic);
                        return ModeInfoDailyChallengeRank;
                    
                    case "RefreshTutorialNotify":
                        RefreshTutorialNotify RefreshTutorial = new RefreshTutorialNotify();
                        MiniJsonConvert.Deserialize_RefreshTutorialNotify(ref RefreshTutorial, dic);
                        return RefreshTutorial;
                    
                    case "RefreshSettingNotify":
                        RefreshSettingNotify RefreshSetting = new RefreshSettingNotify();
                        MiniJsonConvert.Deserialize_RefreshSettingNotify(ref RefreshSetting, dic);
                        return RefreshSetting;
                    
                    case "RefreshLeagueInfoNotify":
                        RefreshLeagueInfoNotify RefreshLeagueInfo = new RefreshLeagueInfoNotify();
                        MiniJsonConvert.Deserialize_RefreshLeagueInfoNotify(ref RefreshLeagueInfo, dic);
                        return RefreshLeagueInfo;
                    
                    case "ItemSaleNotify":
                        ItemSaleNotify ItemSale = new ItemSaleNotify();
                        MiniJsonConvert.Deserialize_ItemSaleNotify(ref ItemSale, dic);
                        return ItemSale;
                    
                    case "ItemUnEquipNotify":
                        ItemUnEquipNotify ItemUnEquip = new ItemUnEquipNotify();
                        MiniJsonConvert.Deserialize_ItemUnEquipNotify(ref ItemUnEquip, dic);
                        return ItemUnEquip;
                    
                    case "FriendBoastSendNotify":
                        FriendBoastSendNotify FriendBoastSend = new FriendBoastSendNotify();
                        MiniJsonConvert.Deserialize_FriendBoastSendNotify(ref FriendBoastSend, dic);
                        return FriendBoastSend;
                    
                    case "FriendInviteNotify":
                        FriendInviteNotify FriendInvite = new FriendInviteNotify();
                        MiniJsonConvert.Deserialize_FriendInviteNotify(ref FriendInvite, dic);
                        return FriendInvite;
                    
                    case "FriendCharacterInfoNotify":
                        FriendCharacterInfoNotify FriendCharacterInfo = new FriendCharacterInfoNotify();
                        MiniJsonConvert.Deserialize_FriendCharacterInfoNotify(ref FriendCharacterInfo, dic);
                        return FriendCharacterInfo;
                    
                    case "FriendUserInfoNotify":
                        FriendUserInfoNotify FriendUserInfo = new FriendUserInfoNotify();
                        MiniJsonConvert.Deserialize_FriendUserInfoNotify(ref FriendUserInfo, dic);
                        return FriendUserInfo;
                    
                    case "FriendListSyncNotify":
                        FriendListSyncNotify FriendListSync = new FriendListSyncNotify();
                        MiniJsonConvert.Deserialize_FriendListSyncNotify(ref FriendListSync, dic);
                        return FriendListSync;
                    
                    case "FriendGiftSendNotify":
                        FriendGiftSendNotify FriendGiftSend = new FriendGiftSendNotify();
                        MiniJsonConvert.Deserialize_FriendGiftSendNotify(ref FriendGiftSend, dic);
                        return FriendGiftSend;
                    
                    case "GiftListNotify":
                        GiftListNotify GiftList = new GiftListNotify();
                        MiniJsonConvert.Deserialize_GiftListNotify(ref GiftList, dic);
                        return GiftList;
                    
                    case "GiftReciveNotify":
                        GiftReciveNotify GiftRecive = new GiftReciveNotify();
                        MiniJsonConvert.Deserialize_GiftReciveNotify(ref GiftRecive, dic);
                        return GiftRecive;
                    
                    case "RefreshInfoNotify":
                        RefreshInfoNotify RefreshInfo = new RefreshInfoNotify();
                        MiniJsonConvert.Deserialize_RefreshInfoNotify(ref RefreshInfo, dic);
                        return RefreshInfo;
                    
                    case "ScheduleRewardNotify":
                        ScheduleRewardNotify ScheduleReward = new ScheduleRewardNotify();
                        MiniJsonConvert.Deserialize_ScheduleRewardNotify(ref ScheduleReward, dic);
                        return ScheduleReward;
                    
                    case "DailyChallengeEnterNotify":
                        DailyChallengeEnterNotify DailyChallengeEnter = new DailyChallengeEnterNotify();
                        MiniJsonConvert.Deserialize_DailyChallengeEnterNotify(ref DailyChallengeEnter, dic);
                        return DailyChallengeEnter;
                    
                    case "DailyChallengeLeaveNotify":
                        DailyChallengeLeaveNotify DailyChallengeLeave = new DailyChallengeLeaveNotify();
                        MiniJsonConvert.Deserialize_DailyChallengeLeaveNotify(ref DailyChallengeLeave, dic);
                        return DailyChallengeLeave;
                    
                    case "DailyChallengeRankNotify":
                        DailyChallengeRankNotify DailyChallengeRank = new DailyChallengeRankNotify();
                        MiniJsonConvert.Deserialize_DailyChallengeRankNotify(ref DailyChallengeRank, dic);
                        return DailyChallengeRank;
                    
                    case "CampaignLeaveNotify":
                        CampaignLeaveNotify CampaignLeave = new CampaignLeaveNotify();
                        MiniJsonConvert.Deserialize_CampaignLeaveNotify(ref CampaignLeave, dic);
                        return CampaignLeave;
                    
                    case "CampaignMusicNotify":
                        CampaignMusicNotify CampaignMusic = new CampaignMusicNotify();
                        MiniJsonConvert.Deserialize_CampaignMusicNotify(ref CampaignMusic, dic);
                        return CampaignMusic;
                    
                    case "CampaignEnterNotify":
                        CampaignEnterNotify CampaignEnter = new CampaignEnterNotify();
                        MiniJsonConvert.Deserialize_CampaignEnterNotify(ref CampaignEnter, dic);
                        return CampaignEnter;
                    
                    case "PresetCharacterEquipNotify":
                        PresetCharacterEquipNotify PresetCharacterEquip = new PresetCharacterEquipNotify();
                        MiniJsonConvert.Deserialize_PresetCharacterEquipNotify(ref PresetCharacterEquip, dic);
                        return PresetCharacterEquip;
                    
                    case "CharacterRandomLevelUpNotify":
                        CharacterRandomLevelUpNotify CharacterRandomLevelUp = new CharacterRandomLevelUpNotify();
                        MiniJsonConvert.Deserialize_CharacterRandomLevelUpNotify(ref CharacterRandomLevelUp, dic);
                        return CharacterRandomLevelUp;
                    
                    case "CharacterSkillUpgradeNotify":
                        CharacterSkillUpgradeNotify CharacterSkillUpgrade = new CharacterSkillUpgradeNotify();
                        MiniJsonConvert.Deserialize_CharacterSkillUpgradeNotify(ref CharacterSkillUpgrade, dic);
                        return CharacterSkillUpgrade;
                    
                    case "CharacterSoulSaleNotify":
                        CharacterSoulSaleNotify CharacterSoulSale = new CharacterSoulSaleNotify();
                        MiniJsonConvert.Deserialize_CharacterSoulSaleNotify(ref CharacterSoulSale, dic);
                        return CharacterSoulSale;
                    
                    case "CampaignActRewardNotify":
                        CampaignActRewardNotify CampaignActReward = new CampaignActRewardNotify();
                        MiniJsonConvert.Deserialize_CampaignActRewardNotify(ref CampaignActReward, dic);
                        return CampaignActReward;
                    
                    case "ItemCombineNotify":
                        ItemCombineNotify ItemCombine = new ItemCombineNotify();
                        MiniJsonConvert.Deserialize_ItemCombineNotify(ref ItemCombine, dic);
                        return ItemCombine;
                    
                    case "ItemEnchantNotify":
                        ItemEnchantNotify ItemEnchant = new ItemEnchantNotify();
                        MiniJsonConvert.Deserialize_ItemEnchantNotify(ref ItemEnchant, dic);
                        return ItemEnchant;
                    
                    case "ItemEquipNotify":
                        ItemEquipNotify ItemEquip = new ItemEquipNotify();
                        MiniJsonConvert.Deserialize_ItemEquipNotify(ref ItemEquip, dic);
                        return ItemEquip;
                    
                    // For LoginNotify the steps match every other case: new instance,
                    // MiniJsonConvert.Deserialize_LoginNotify with dic by ref, then return.
                    case "LoginNotify":
                        LoginNotify Login = new LoginNotify();
                        MiniJsonConvert.Deserialize_LoginNotify(ref Login, dic);
                        return Login;
                    
                    case "ShowcaseEnterNotify":
                        ShowcaseEnterNotify ShowcaseEnter = new ShowcaseEnterNotify();
                        MiniJsonConvert.Deserialize_ShowcaseEnterNotify(ref ShowcaseEnter, dic);
                        return ShowcaseEnter;
                    
                    case "ShowcaseLeaveNotify":
                        ShowcaseLeaveNotify ShowcaseLeave = new ShowcaseLeaveNotify();
                        MiniJsonConvert.Deserialize_ShowcaseLeaveNotify(ref ShowcaseLeave, dic);
                        return ShowcaseLeave;
                    
                    case "SingleEnterNotify":
                        SingleEnterNotify SingleEnter = new SingleEnterNotify();
                        MiniJsonConvert.Deserialize_SingleEnterNotify(ref SingleEnter, dic);
                        return SingleEnter;
                    
                    case "SingleLeaveNotify":
                        SingleLeaveNotify SingleLeave = new SingleLeaveNotify();
                        MiniJsonConvert.Deserialize_SingleLeaveNotify(ref SingleLeave, dic);
                        return SingleLeave;
                    
                    case "ModeInfoSingleRankNotify":
                        ModeInfoSingleRankNotify ModeInfoSingleRank = new ModeInfoSingleRankNotify();
                        MiniJsonConvert.Deserialize_ModeInfoSingleRankNotify(ref ModeInfoSingleRank, dic);
                        return ModeInfoSingleRank;
                    
                    case "SingleMusicRankTopNotify":
                        SingleMusicRankTopNotify SingleMusicRankTop = new SingleMusicRankTopNotify();
                        MiniJsonConvert.Deserialize_SingleMusicRankTopNotify(ref SingleMusicRankTop, dic);
                        return SingleMusicRankTop;
                    
                    case "SinglePointRankNotify":
                        SinglePointRankNotify SinglePointRank = new SinglePointRankNotify();
                        MiniJsonConvert.Deserialize_SinglePointRankNotify(ref SinglePointRank, dic);
                        return SinglePointRank;
                    
                    case "SingleScoreTopSquadNotify":
                        SingleScoreTopSquadNotify SingleScoreTopSquad = new SingleScoreTopSquadNotify();
                        MiniJsonConvert.Deserialize_SingleScoreTopSquadNotify(ref SingleScoreTopSquad, dic);
                        return SingleScoreTopSquad;
                    
                    case "SingleScoreWeeklyTopNotify":
                        SingleScoreWeeklyTopNotify SingleScoreWeeklyTop = new SingleScoreWeeklyTopNotify();
                        MiniJsonConvert.Deserialize_SingleScoreWeeklyTopNotify(ref SingleScoreWeeklyTop, dic);
                        return SingleScoreWeeklyTop;
                    
                    case "SingleScoreRankNotify":
                        SingleScoreRankNotify SingleScoreRank = new SingleScoreRankNotify();
                        MiniJsonConvert.Deserialize_SingleScoreRankNotify(ref SingleScoreRank, dic);
                        return SingleScoreRank;
                    
                    case "SingleMusicRankNotify":
                        SingleMusicRankNotify SingleMusicRank = new SingleMusicRankNotify();
                        MiniJsonConvert.Deserialize_SingleMusicRankNotify(ref SingleMusicRank, dic);
                        return SingleMusicRank;
                    
                    case "BuySkillPointNotify":
                        BuySkillPointNotify BuySkillPoint = new BuySkillPointNotify();
                        MiniJsonConvert.Deserialize_BuySkillPointNotify(ref BuySkillPoint, dic);
                        return BuySkillPoint;
                    
                    case "StorageReceiveNotify":
                        StorageReceiveNotify StorageReceive = new StorageReceiveNotify();
                        MiniJsonConvert.Deserialize_StorageReceiveNotify(ref StorageReceive, dic);
                        return StorageReceive;
                    
                    case "StoreBuyNotify":
                        StoreBuyNotify StoreBuy = new StoreBuyNotify();
                        MiniJsonConvert.Deserialize_StoreBuyNotify(ref StoreBuy, dic);
                        return StoreBuy;
                    
                    case "StoreMoneyBuyEndNotify":
                        StoreMoneyBuyEndNotify StoreMoneyBuyEnd = new StoreMoneyBuyEndNotify();
                        MiniJsonConvert.Deserialize_StoreMoneyBuyEndNotify(ref StoreMoneyBuyEnd, dic);
                        return StoreMoneyBuyEnd;
                    
                    case "StoreHonorRefreshNotify":
                        StoreHonorRefreshNotify StoreHonorRefresh = new StoreHonorRefreshNotify();
                        MiniJsonConvert.Deserialize_StoreHonorRefreshNotify(ref StoreHonorRefresh, dic);
                        return StoreHonorRefresh;
                    
                    case "StoreMoneyBuyStartNotify":
                        StoreMoneyBuyStartNotify StoreMoneyBuyStart = new StoreMoneyBuyStartNotify();
                        MiniJsonConvert.Deserialize_StoreMoneyBuyStartNotify(ref StoreMoneyBuyStart, dic);
                        return StoreMoneyBuyStart;
                    
                    case "UserSignOutNotify":
                        UserSignOutNotify UserSignOut = new UserSignOutNotify();
                        MiniJsonConvert.Deserialize_UserSignOutNotify(ref UserSignOut, dic);
                        return UserSignOut;
                    
                    case "UserCreateNotify":
                        UserCreateNotify UserCreate = new UserCreateNotify();
                        MiniJsonConvert.Deserialize_UserCreateNotify(ref UserCreate, dic);
                        return UserCreate;
                    
                    case "PlatformLoginNotify":
                        PlatformLoginNotify PlatformLogin = new PlatformLoginNotify();
                        MiniJsonConvert.Deserialize_PlatformLoginNotify(ref PlatformLogin, dic);
                        return PlatformLogin;
                    
                    // Last listed type. A payload class bound in OnSessionSetting needs a case
                    // here too, unless base.DeserializeObject already builds it.
                    case "VipRewardNotify":
                        VipRewardNotify VipReward = new VipRewardNotify();
                        MiniJsonConvert.Deserialize_VipRewardNotify(ref VipReward, dic);
                        return VipReward;
                    
                    // Any other type name falls through to null, after the JSON has already been
                    // parsed and cast above.
                    default:
                        
                        return null;
                }
            }
        }
    }
}
