/*
 * Holds the signed-in player's account state in one process-wide singleton: identity, level and
 * experience, currencies, VIP bonuses, gacha prices and tickets, KakaoTalk friend lists, and
 * event, store and attendance data. Login copies a server user record into these fields and seeds
 * the shared Timer with stamina, skill point and free gacha counters, so XtsDataManager and Timer
 * must be usable by then. Later server replies arrive through the Set methods, and those for
 * level, gold, cash, honor, VIP grade and level reward raise the matching Action so listeners can
 * redraw. Numbers live in ObscuredInt fields and are read back through int properties, and
 * ClearData resets most of them on sign-out.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AccountManager : Singleton<AccountManager>
{
    /// <summary>
    /// Each event is raised through Utility.SafeInvoke only after its field has been written, so a
    /// handler that reads the matching property already sees the new value.
    /// </summary>
    public System.Action eventChangeLevel;
    public System.Action eventChangeCash;
    public System.Action eventChangeGold;
    public System.Action eventChangeHonor;
    /// <summary>
    /// Raised by SetLevel only when the incoming level differs from the stored one, and always
    /// before eventChangeLevel.
    /// </summary>
    public System.Action eventLevelUp;
    /// <summary>
    /// Raised by SetVipUpGrade only when the grade actually changes.
    /// </summary>
    public System.Action eventVipUp;
    public System.Action eventLevelReward;

    /// <summary>
    /// Set by ReadyLogin and UserCreate, cleared by ClearData, and read through IsResistration.
    /// </summary>
    private bool m_isUserCreated;
    private long m_uid = 0;
    private string m_profileId = String.Empty;
    private string m_nickName = String.Empty;
    /// <summary>
    /// Experience bounds of the current level, filled by the Level setter from XtsDataManager;
    /// Exp01 measures progress between them.
    /// </summary>
    private ObscuredInt m_expMin = 0;
    private ObscuredInt m_expMax = 0;
    private ObscuredInt m_exp = 0;
    private ObscuredInt m_level = 0;
    private ObscuredInt m_cash = 0;
    private ObscuredInt m_gold = 0;
    private ObscuredInt m_honor = 0;
    private ObscuredInt m_itemInvenGrade = 0;
    private int m_tutorialStep = 0;
    /// <summary>
    /// Gacha prices are copied from XtsDataManager on Login and serve as divisors in
    /// GetGachaNormalPriceCount and GetGachaSpecialPriceCount.
    /// </summary>
    private ObscuredInt m_GachaNormalPrice = 0;
    private ObscuredInt m_GachaSpecialPrice = 0;
    private ObscuredInt m_FreeGachaNormalTicketCount = 0;
    private ObscuredInt m_FreeGachaSpecialTicketCount = 0;
    private ObscuredInt m_kakaoMessageCount = 0;
    private ObscuredInt m_kakaoTotalInviteCount = 0;
    private ObscuredInt m_kakaoBoastCount = 0;
    private ObscuredInt m_kakaoMsgRefreshTime = 0;
    /// <summary>
    /// Base stamina caps from XtsDataManager; zero counts as not loaded, and the cap getters reload
    /// them lazily before adding the VIP bonus.
    /// </summary>
    private ObscuredInt m_maxSingleStamina = 0;
    private ObscuredInt m_maxRankigStamina = 0;
    /// <summary>
    /// VIP bonuses written by RefreshVIpAchieveData; they are added on top of the base stamina caps
    /// and the free gacha maximums.
    /// </summary>
    private ObscuredInt m_vipFreeGachNormalCount = 0;
    private ObscuredInt m_vipFreeGachSpecialCount = 0;
    private ObscuredInt m_vipRankingStamina = 0;
    private ObscuredInt m_vipSingleStamina = 0;
    private ObscuredInt m_vipShowCaseStamina = 0;
    private ObscuredInt m_currentVipPoint = 0;
    private ObscuredInt m_currentVipGrade = 0;
    private ObscuredInt m_LevelRewardStep = 0;
    /// <summary>
    /// Null until SetEventStoreList runs and set back to null by ClearData, so readers of
    /// GetEventStoreBoughts must handle null.
    /// </summary>
    private List<int> m_listStoreEventBoughts = null;
    /// <summary>
    /// The three Kakao friend lists only grow through their Set methods; ClearKakaoList empties
    /// them before a reload.
    /// </summary>
    private List<AccountKaKaoUserData> m_listkakaoFriendUser = new List<AccountKaKaoUserData>();
    private List<AccountKaKaoUserData> m_listkakaoAppFriendUser = new List<AccountKaKaoUserData>();
    private List<AccountKaKaoUserData> m_listkakaoTotalFriendUser = new List<AccountKaKaoUserData>();
    /// <summary>
    /// Replaced wholesale by SetKaKaoGameServerFriendInfo with the server's own list object.
    /// </summary>
    private List<RCommon.FriendListInfo> m_listkakaoGameServerfriendListInfo = new List<RCommon.FriendListInfo>();
    /// <summary>
    /// Null until SetKaKaoUserData; Login reads its block flag only when it is set, but
    /// SetKaKaoGameServerFriendInfo writes to it directly, so SetKaKaoUserData has to come first.
    /// </summary>
    private AccountKaKaoUserData m_kakaoMainPlayer = null;
    private bool m_isOpenPossibleLevelUpPopup = false;
    private bool m_IsInviteReward = false;
    /// <summary>
    /// Read by the ProfileID setter, so SetLoginMode must run before a profile id is assigned or
    /// the saved ProfileMode flag follows the previous mode.
    /// </summary>
    private RCommon.eLoginMode m_LoginMode;
    private RCommon.eTransferMode m_TransferMode =RCommon.eTransferMode.None;
    /// <summary>
    /// Keyed by the (EventName, SubName) pair; KeyValuePair compares both strings, so two events
    /// sharing a name but not a sub name are stored apart.
    /// </summary>
    private Dictionary<KeyValuePair<string, string>, RCommon.EventInfo> m_dicEventInfo = new Dictionary<KeyValuePair<string, string>, RCommon.EventInfo>();

    private RCommon.AttendanceInfo m_AttendanceInfo;
    /// <summary>
    /// Null until SetStorePeriods; GetStorePeriod returns the stored list as it is.
    /// </summary>
    private List<RCommon.StorePeriodInfo> m_listStorePeriod = null;

    // ------------------------------------------------------------------------
    public AccountManager()
    {
        // Construction restores only the profile id that the ProfileID setter saved to LocalData;
        // every other field waits for ReadyLogin, UserCreate or Login.
        Load();
    }
    // ------------------------------------------------------------------------
    private void Load()
    {
        m_profileId = Singleton<LocalData>.Instance.LoadString(LocalData.DataType.ProfileId);
    }
    // ------------------------------------------------------------------------
    public void ReadyLogin(long uid, bool isUserCreated)
    {
        // Stores just the uid and creation flag ahead of the full user record that Login receives.
        m_uid = uid;
        m_isUserCreated = isUserCreated;
    }
    // ------------------------------------------------------------------------
    public void UserCreate(string _nickName, string _profileId)
    {
        // Assigned through the ProfileID property so the id is also persisted to LocalData along
        // with the current login-mode flag.
        ProfileID = _profileId;
        m_nickName = _nickName;
        m_isUserCreated = true;
        // Both push preferences default to on when nothing was saved, and are sent to GCMManager
        // as ON/OFF enum values.
        bool _isnotify = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushOnOff, true);
        bool _isNightPush = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushNightOnOff, true);
        GCMManager.PushOnOff(_isnotify ? BraveRix.ePushOnOff.ePushOnOff_ON : BraveRix.ePushOnOff.ePushOnOff_OFF, _isNightPush ? BraveRix.ePushOnOff.ePushOnOff_ON : BraveRix.ePushOnOff.ePushOnOff_OFF);
    }
    // ------------------------------------------------------------------------
    public void SetTutorialStep(int step)
    {
        m_tutorialStep = step;

        // Step 7 or above marks the whole tutorial done; for example step 6 saves false while 7 or
        // 9 saves true, and since every call rewrites the flag, lowering the step clears it again.
        if (step >= 7)
        {
            Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.TutoAllComplete, true);
        }
        else
        {
            Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.TutoAllComplete, false);
        }
    }
    // ------------------------------------------------------------------------
    public void Login(RCommon.UserInfo userInfo)
    {
        m_uid = userInfo.Uid;
        // Goes through the ProfileID setter, which persists the id and the ProfileMode flag.
        ProfileID = userInfo.ProfileID;
        m_nickName = userInfo.Nick;
        // Assigned through the Level property so the experience bounds are reloaded for this level
        // before m_exp is written.
        Level = userInfo.Level;
        m_exp = userInfo.Exp;
        m_cash = userInfo.Cash;
        m_gold = userInfo.Gold;
        m_honor = userInfo.Honor;
        m_itemInvenGrade = userInfo.ItemSlotGrade;
        // Base caps are reread each login before the Timer refresh below reads
        // GetMaxSingleStaminaCount and GetMaxRankigStaminaCount.
        m_maxSingleStamina = MonoSingleton<XtsDataManager>.Instance.GetMaxSingleStamina();
        m_maxRankigStamina = MonoSingleton<XtsDataManager>.Instance.GetMaxRankingStamina();
        // 게임 USER HP
        SetVipPoint(userInfo.VipPoint);
        // VIP grade is applied before the stamina and gacha timers because their caps include VIP
        // bonuses; with a base cap of 50 and a VIP bonus of 10 the campaign timer gets 60. A grade
        // differing from the held one raises eventVipUp here too.
        SetVipUpGrade(userInfo.VipGrade);
        SetFreeRechargeReminTime(userInfo.FreeGachaRemainTime);
        SetFreeTicketNormal(userInfo.GachaTicketCount);
        SetFreeTicketSpecial(userInfo.GachaSpecialTicketCount);

        // Each Timer entry receives the server's remaining seconds, the current count, the cap and
        // the cycle length; the skill point cap comes straight from XtsDataManager with no VIP
        // bonus.
        MonoSingleton<Timer>.Instance.RefreshTime(userInfo.CampaignStaRemainSecond, new Timer.STAMINA_DATA(userInfo.CampaignSta, GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
        MonoSingleton<Timer>.Instance.RefreshTime(userInfo.SingleRankingStaRemainSecond, new Timer.STAMINA_DATA(userInfo.SingleRankingSta, GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
        MonoSingleton<Timer>.Instance.RefreshTime(userInfo.SkillPointRemainSecond, new Timer.STAMINA_DATA(userInfo.SkillPoint, MonoSingleton<XtsDataManager>.Instance.GetMaxSkillPoint(), MonoSingleton<XtsDataManager>.Instance.GetSkillPointCycleSecond()), Timer.TIME_TYPE.SKILL_POINT);

        // 가챠 무료 횟수
        SetFreeNormalGachaCountRemainTime(userInfo.FreeGachaCount, userInfo.FreeGachaUseRemainTime);
        SetFreeSpecialGachaCountRemainTime(userInfo.FreeGachaSpecialCount, userInfo.FreeGachaSpecialUseRemainTime);

        // A fresh login never starts with a pending level-up popup.
        m_isOpenPossibleLevelUpPopup = false;
        // 가챠 구매 액수
        m_GachaNormalPrice = MonoSingleton<XtsDataManager>.Instance.GetGachaNormalMoney().StoreRetailPrice;
        m_GachaSpecialPrice = MonoSingleton<XtsDataManager>.Instance.GetGachaSpecialMoney().StoreRetailPrice;

        // 친구 프로필 요구가 있을 경우 true반환
        Singleton<OptionManager>.Instance.SetAccountProfileImage(Convert.ToBoolean(userInfo.AllowMyInfo));
        // 차단 없을 경우 기본값 On
        Singleton<OptionManager>.Instance.SetKaKaoGameMessage(true);
        // The game-message option is first forced on, then overwritten with the main player's
        // IsMessageBlock only when Kakao user data was already set.
        if (m_kakaoMainPlayer != null)
        {
            Singleton<OptionManager>.Instance.SetKaKaoGameMessage(m_kakaoMainPlayer.IsMessageBlock);
        }
        // 디비 에러로 인한 결과 캐릭터 표시 문제 처리
        Singleton<LocalData>.Instance.SaveInt64(LocalData.DataType.ResultCharacterSrl, 0);

        // Any inducement popup from the server sets FaceBookOpen to true; an empty list leaves the
        // saved value unchanged.
        if(userInfo.InducementPopups.Count > 0)
        { 
            Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.FaceBookOpen, true);
        }

        // Written directly, so unlike SetLevelRewardRefreshStep no eventLevelReward is raised at
        // login.
        m_LevelRewardStep = userInfo.LevelRewardStep;
    }
    // ------------------------------------------------------------------------
    public void SetEventStoreList(List<int> listStoreEventBoughts)
    {
        // Keeps the caller's list instance, so later changes to that list show through
        // GetEventStoreBoughts.
        m_listStoreEventBoughts = listStoreEventBoughts;
    }
    public void SetStorePeriods(List<RCommon.StorePeriodInfo> listStorePeriods)
    {
        m_listStorePeriod = listStorePeriods;
    }
    public void SetAttendanceInfo(RCommon.AttendanceInfo info)
    {
        m_AttendanceInfo = info;
    }

    /// <summary>
    /// A null list is ignored; entries merge into the dictionary, and events already stored but
    /// absent from this list are kept.
    /// </summary>
    public void SetEventInfos(System.Collections.Generic.List<RCommon.EventInfo> listInfo)
    {
        if (listInfo == null)
        {
            return;
        }
        for (int i = 0; i < listInfo.Count; i++)
        {
            SetEventInfo(listInfo[i]);
        }
    }
    public void SetEventInfo(RCommon.EventInfo info)
    {
        if (info == null)
        {
            return;
        }
        // When two infos share the same name pair, the later call wins and replaces the earlier
        // entry.
        KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(info.EventName, info.SubName);
        if (false == m_dicEventInfo.ContainsKey(keyValuePair))
        {
            m_dicEventInfo.Add(keyValuePair, info);
        }
        else
        {
            m_dicEventInfo[keyValuePair] = info;
        }
    }


    // ------------------------------------------------------------------------
    // 데이타 갱신
    // ------------------------------------------------------------------------
    public void SetLevel(int level, int exp)
    {
        // True whenever the level changes, including downward; with stored level 5, SetLevel(6, 0)
        // raises eventLevelUp then eventChangeLevel, while SetLevel(5, 120) raises only
        // eventChangeLevel.
        bool oldLevel = false;
        if (level != Level)
        {
            oldLevel = true;
        }
        // Goes through the Level property so the experience bounds match the new level before
        // m_exp is set.
        Level = level;
        m_exp = exp;
        if (oldLevel)
        {
            Utility.SafeInvoke(eventLevelUp);
        }

        Utility.SafeInvoke(eventChangeLevel);
    }
    public void SetGold(int gold)
    {
        // Unlike SetRewardRefresh, which writes the same fields silently, these setters raise
        // their change event.
        m_gold = gold;
        Utility.SafeInvoke(eventChangeGold);
    }
    public void SetCash(int cash)
    {
        m_cash = cash;
        Utility.SafeInvoke(eventChangeCash);
    }
    public void SetHonor(int honor)
    {
        m_honor = honor;
        Utility.SafeInvoke(eventChangeHonor);
    }
    public void SetItemSlotGrade(int grade)
    {
        // No event is raised; callers reading GetMaxInvenCount or IsMaxItemSlot see the new grade
        // at once.
        m_itemInvenGrade = grade;
    }
    public void SetFreeNormalGachaCountRemainTime(int count, int remaintime)
    {
        // The cap given to the Timer is the table maximum plus the VIP free count; a table value
        // of 3 with VIP bonus 1 yields 4.
        int gachaCount = MonoSingleton<XtsDataManager>.Instance.GetMaxNormalGachaMaxCount();
        MonoSingleton<Timer>.Instance.RefreshTime(remaintime, new Timer.GACHA_DATA(count, gachaCount+GetGaChaFreeNormalCount), Timer.TIME_TYPE.Gacha_NORMAL_REMAIN);
    }
    public void SetFreeNormalGachaCountRemainTime(int count)
    {
        // This overload passes no remaining time and uses the Timer overload that takes only the
        // data.
        int gachaCount = MonoSingleton<XtsDataManager>.Instance.GetMaxNormalGachaMaxCount();
        MonoSingleton<Timer>.Instance.RefreshTime(new Timer.GACHA_DATA(count, gachaCount + GetGaChaFreeNormalCount), Timer.TIME_TYPE.Gacha_NORMAL_REMAIN);
    }
    public void SetFreeSpecialGachaCountRemainTime(int specialcount, int remaintime)
    {
        // Same cap rule as the normal gacha, using the special table maximum and the special VIP
        // bonus.
        int gachaCount = MonoSingleton<XtsDataManager>.Instance.GetMaxSpecialGachaMaxCount();
        MonoSingleton<Timer>.Instance.RefreshTime(remaintime, new Timer.GACHA_DATA(specialcount, gachaCount+GetGachaFreeSpecialCount), Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN);
    }
    public void SetFreeSpecialGachaCountRemainTime(int specialcount)
    {
        int gachaCount = MonoSingleton<XtsDataManager>.Instance.GetMaxSpecialGachaMaxCount();
        MonoSingleton<Timer>.Instance.RefreshTime(new Timer.GACHA_DATA(specialcount, gachaCount + GetGachaFreeSpecialCount), Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN);
    }
    public void SetFreeRechargeReminTime(int recharge)
    {
        // Passes the server's remaining seconds together with the fixed value 86400 under
        // Gacha_RESET_REMAIN.
        MonoSingleton<Timer>.Instance.RefreshTime(recharge, 86400, Timer.TIME_TYPE.Gacha_RESET_REMAIN);
    }
    public void SetFreeTicketNormal(int ticketCount)
    {
        m_FreeGachaNormalTicketCount = ticketCount;
    }
    public void SetFreeTicketSpecial(int ticketCout)
    {
        m_FreeGachaSpecialTicketCount = ticketCout;
    }

    public void SetKaKaoUserData(AccountKaKaoUserData kakaoUserData)
    {
        // kakaoUserData must not be null; the profile id is written straight to the field,
        // bypassing the ProfileID setter, so it is not saved to LocalData.
        m_kakaoMainPlayer = kakaoUserData;
        m_profileId = m_kakaoMainPlayer.KakaoProfileID;
    }
    #region 친구 관리
    public void SetKaKaoTotalFriendData(AccountKaKaoUserData kakaoUserFriendData)
    {
        // Appends without a duplicate check; adding the same friend twice leaves two entries until
        // ClearKakaoList runs.
        m_listkakaoTotalFriendUser.Add(kakaoUserFriendData);
    }
    public void SetKaKaoAppFriendData(AccountKaKaoUserData kakaoUserFriendData)
    {
        m_listkakaoAppFriendUser.Add(kakaoUserFriendData);
    }
    public void SetKaKaoFriend(AccountKaKaoUserData kakaoUserFriendData)
    {
        m_listkakaoFriendUser.Add(kakaoUserFriendData);
    }
    public void SetKaKaoGameServerFriendInfo(RCommon.FriendInfo friendInfo)
    {
        // A null reply is ignored and leaves every Kakao counter as it was.
        if (friendInfo == null)
        {
            return;
        }
        // The server's StaminaOnOff value is converted with Convert.ToBoolean into the main
        // player's message block flag.
        m_kakaoMainPlayer.IsMessageBlock = Convert.ToBoolean(friendInfo.StaminaOnOff);
        SetKakaoInviteCount(friendInfo.InviteCount);
        SetKaKaoMessageSendCount(friendInfo.DaillyMessageCount, friendInfo.DailyRefreshDate);
        m_kakaoBoastCount = friendInfo.DaillyBoastCount;
        m_listkakaoGameServerfriendListInfo = friendInfo.FriendList;
        // Merges the server entries into the Kakao total friend list, so that list must be filled
        // first.
        SetKaKaoGameServerFriendlist(friendInfo.FriendList);
    }
    public void SetKaKaoGameServerFriendlist(List<RCommon.FriendListInfo> listFriendInfo)
    {
        for (int i = 0; i < listFriendInfo.Count; ++i)
        {
            // Linear search per entry by matching profile id; server entries with no matching
            // Kakao friend are skipped.
            AccountKaKaoUserData _userInfo = m_listkakaoTotalFriendUser.Find(p => p.KakaoProfileID == listFriendInfo[i].ProfileID);
            if (_userInfo != null)
            {
                _userInfo.UpdateFriendData(listFriendInfo[i]);
            }
        }
    }
    public void SetKakaoInviteCount(int count)
    {
        m_kakaoTotalInviteCount = count;
    }
    public void SetKaKaoMessageSendCount(int count, int refresh_time)
    {
        // The count and its refresh time are stored together; IsKakaoDaliyMsgMax reads both.
        m_kakaoMessageCount = count;
        m_kakaoMsgRefreshTime = refresh_time;
    }
    public void SetKakaoBoastCount(int count, int msg_count, int refresh_time)
    {
        // Updates the boast count and the message count in one call.
        m_kakaoBoastCount = count;
        SetKaKaoMessageSendCount(msg_count, refresh_time);
    }

    #endregion

    // 유저 정보 데이타 갱신
    // ------------------------------------------------------------------------
    public void SetRewardRefresh(RCommon.RewardInfo rewardInfo)
    {
        // AfterCount is the balance after the reward, written as is without raising change events;
        // reward types with an empty branch are left to other code.
        switch(rewardInfo.RewardType)
        {
            case RCommon.eRewardType.Cash:
                m_cash = rewardInfo.AfterCount;
                break;
            case RCommon.eRewardType.Gold:
                m_gold = rewardInfo.AfterCount;
                break;
            case RCommon.eRewardType.SkillPoint:
                break;
            case RCommon.eRewardType.HonorPoint:
                m_honor = rewardInfo.AfterCount;
                break;
            case RCommon.eRewardType.Character:
                break;
            case RCommon.eRewardType.Item:
                break;
            case RCommon.eRewardType.CharacterSoul:
                break;
            // UI만 갱신
            case RCommon.eRewardType.CampaignSta:
                // At or above the cap the Timer entry is refreshed with 0 remaining seconds; below
                // it the overload without a time is used. With a cap of 60, AfterCount 65 takes
                // the first path and 40 the second.
                if (rewardInfo.AfterCount >= GetMaxSingleStaminaCount)
                {
                    MonoSingleton<Timer>.Instance.RefreshTime(0, new Timer.STAMINA_DATA(rewardInfo.AfterCount, GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()),Timer.TIME_TYPE.CAMPAIGN_STA);
                }
                else
                {
                    MonoSingleton<Timer>.Instance.RefreshTime(new Timer.STAMINA_DATA(rewardInfo.AfterCount, GetMaxSingleStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetSingleStaminaCycleSecond()), Timer.TIME_TYPE.CAMPAIGN_STA);
                }
                break;
            case RCommon.eRewardType.SingleRankingSta:
                // Same split as campaign stamina, using the ranking cap and cycle.
                if (rewardInfo.AfterCount >= GetMaxRankigStaminaCount)
                {
                    MonoSingleton<Timer>.Instance.RefreshTime(0, new Timer.STAMINA_DATA(rewardInfo.AfterCount, GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
                }
                else
                {
                    MonoSingleton<Timer>.Instance.RefreshTime(new Timer.STAMINA_DATA(rewardInfo.AfterCount, GetMaxRankigStaminaCount, MonoSingleton<XtsDataManager>.Instance.GetRankingStaminaCycleSecond()), Timer.TIME_TYPE.RANKING_STA);
                }
           
                break;
            case RCommon.eRewardType.GachaTicket:
                 // Ticket rewards overwrite the stored count with the post-reward total.
                 SetFreeTicketNormal(rewardInfo.AfterCount);
                break;
            case RCommon.eRewardType.GachaSpecialTicket:
                SetFreeTicketSpecial(rewardInfo.AfterCount);
                break;
            case RCommon.eRewardType.OnceItem:
                break;
            default:
                // none
                break;
        }
    }
    // ------------------------------------------------------------------------
    public void SetVipUpGrade(int vipGrade)
    {
        // A grade of 0 or less skips the VIP lookup, so bonuses loaded for an earlier grade stay
        // in place.
        if (vipGrade > 0)
            RefreshVIpAchieveData(vipGrade);

        // The event fires only on a change, so repeating the same grade is silent.
        if (m_currentVipGrade != vipGrade)
        {
            m_currentVipGrade = vipGrade;
            Utility.SafeInvoke(eventVipUp);
        }
    }
    public void SetVipPoint(int vipPoint)
    {
        m_currentVipPoint = vipPoint;
    }

    private void RefreshVIpAchieveData(int vipGrade)
    {
        List<XtsDataManager.VipInfo> vips;
        // When no VIP data exists for the grade, the five bonus fields keep their earlier values;
        // each one takes the effectCount of the entry whose effectType matches.
        if (MonoSingleton<XtsDataManager>.Instance.TryGetVipInfo(vipGrade, out vips))
        {
            m_vipFreeGachNormalCount = vips.Find(x => x.effectType == (int)CommonDefine.VipAchieveType.FreeGachaNormal).effectCount;//4
            m_vipFreeGachSpecialCount = vips.Find(x => x.effectType == (int)CommonDefine.VipAchieveType.FreeGachaSpecial).effectCount;//6
            m_vipRankingStamina = vips.Find(x => x.effectType == (int)CommonDefine.VipAchieveType.MultiStamina).effectCount;//10
            m_vipShowCaseStamina = vips.Find(x => x.effectType == (int)CommonDefine.VipAchieveType.MaxBoastStamina).effectCount;//11
            m_vipSingleStamina = vips.Find(x => x.effectType == (int)CommonDefine.VipAchieveType.SingleStamina).effectCount;//9
        }
    }

    // ------------------------------------------------------------------------
    // 유틸리티
    // ------------------------------------------------------------------------
    public bool IsBuyPossible(CommonDefine.MoneyType moneyType, int moneyValue)
    {
        // Compares the current balance against the price; 100 gold buys a 100-gold item but not a
        // 101-gold one, and an unknown money type returns false.
        switch (moneyType)
        {
            case CommonDefine.MoneyType.Cash:
                return Cash >= moneyValue;
            case CommonDefine.MoneyType.Gold:
                return Gold >= moneyValue;
            case CommonDefine.MoneyType.SkillPoint:
                return SkillPoint >= moneyValue;
            case CommonDefine.MoneyType.Honor:
                return Honor >= moneyValue;
            // 타입없음
            default:
                return false;
        }
    }
    /// <summary>
    /// Also covers campaign and ranking stamina, read from the Timer; a missing Timer entry returns
    /// false.
    /// </summary>
    public bool IsBuyPossible(CommonDefine.UseType moneyType, int moneyValue)
    {
        switch(moneyType)
        {
            case CommonDefine.UseType.Cash:
                return Cash >= moneyValue;
            case CommonDefine.UseType.Gold:
                return Gold >= moneyValue;
            case CommonDefine.UseType.SkillPoint:
                return SkillPoint >= moneyValue;
            case CommonDefine.UseType.HonorPoint:
                return Honor >= moneyValue;
            case CommonDefine.UseType.CampaignSta:
                Timer.STAMINA_DATA cStamina = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA);
                if (cStamina != null)
                {
                    return cStamina.currentCount >= moneyValue;
                }
                return false;
            case CommonDefine.UseType.SingleRankingSta:
                Timer.STAMINA_DATA rStamina = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.RANKING_STA);
                if (rStamina != null)
                {
                    return rStamina.currentCount >= moneyValue;
                }
                return false;
            // 타입없음
            default:
                return false;
        }
    }
    //------------------------------------------------------------------------
    public int GetMoneyValue(CommonDefine.UseType moneyType)
    {
        // Returns the same balances IsBuyPossible checks, with 0 for an unknown type or a missing
        // stamina entry.
        switch(moneyType)
        {
            case CommonDefine.UseType.Cash:
                return Cash;
            case CommonDefine.UseType.Gold:
                return Gold;
            case CommonDefine.UseType.SkillPoint:
                return SkillPoint;
            case CommonDefine.UseType.HonorPoint:
                return Honor;
            case CommonDefine.UseType.CampaignSta:
                Timer.STAMINA_DATA cStamina = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA);
                if (cStamina != null)
                {
                    return cStamina.currentCount;
                }
                return 0;
            case CommonDefine.UseType.SingleRankingSta:
                Timer.STAMINA_DATA rStamina = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.RANKING_STA);
                if (rStamina != null)
                {
                    return rStamina.currentCount;
                }
                return 0;
            default:
                return 0;
        }
    }
    //------------------------------------------------------------------------
    public void OpenPossibleLevelUpPopup()
    {
        // The pair toggles a pending level-up popup flag, read through IsOpenPossibleLevelUpPopup
        // and reset by Login.
        m_isOpenPossibleLevelUpPopup = true;
    }
    public void OpenedLevelUpPopup()
    {
        m_isOpenPossibleLevelUpPopup = false;
    }
    //------------------------------------------------------------------------
    public int GetMaxInvenCount()
    {
        int slotIncrCount = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("InventorySlotIncrease");
        // Capacity grows linearly with grade; with an increase of 20, grade 0 gives 20 slots and
        // grade 2 gives 60.
        return (m_itemInvenGrade + 1) * slotIncrCount;
    }
    //------------------------------------------------------------------------
    public bool IsOverMaxInven(int added_count)
    {
        int maxInven = GetMaxInvenCount();
        // Strictly greater, so with 60 slots and 55 items adding 5 fits while adding 6 is over.
        return (Singleton<AccountItemManager>.Instance.GetTotalItemCount() + added_count) > maxInven;
    }
    //------------------------------------------------------------------------
    public int GetNextInvenSlotCost()
    {
        int moneySeed = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("InventoryIncreaseMoneySeed");
        // Cost grows with grade; with a seed of 100, grade 1 costs 200.
        return (m_itemInvenGrade + 1) * moneySeed;
    }
    //------------------------------------------------------------------------
    public void ClearData()
    {
        // Sign-out reset; login mode, VIP grade and point, base stamina caps, level reward step
        // and store periods keep their values.
        ClearKakaoList();
        m_kakaoMainPlayer = null;
        m_listStoreEventBoughts = null;
        m_AttendanceInfo = null;
        m_dicEventInfo.Clear();
        m_TransferMode = RCommon.eTransferMode.None;
        m_uid = 0;
        m_nickName = String.Empty;
        m_profileId = String.Empty;
        // Written to the field directly rather than through Level, so the experience bounds are
        // zeroed on the next lines.
        m_level = 0;
        m_exp = 0;
        m_expMin = 0;
        m_expMax = 0;
        m_cash = 0;
        m_gold = 0;
        m_honor = 0;
        m_itemInvenGrade = 0;
        m_GachaNormalPrice = 0;
        m_GachaSpecialPrice = 0;
        m_FreeGachaNormalTicketCount = 0;
        m_FreeGachaSpecialTicketCount = 0;
        m_vipFreeGachNormalCount = 0;
        m_vipFreeGachSpecialCount = 0;
        m_vipRankingStamina = 0;
        m_vipShowCaseStamina = 0;
        m_vipSingleStamina = 0;
        m_tutorialStep = 0;
        ClearDailyKakaoCount();
        m_kakaoTotalInviteCount = 0;
        m_isUserCreated = false;
        m_IsInviteReward = false;

        // Also clears the push device registration and reinitialises GlobalData.
        GCMManager.DeviceClear();
        Singleton<GlobalData>.Instance.Init();
    }
    //------------------------------------------------------------------------
    public void ClearKakaoList()
    {
        m_listkakaoFriendUser.Clear();
        m_listkakaoAppFriendUser.Clear();
        m_listkakaoTotalFriendUser.Clear();
        m_listkakaoGameServerfriendListInfo.Clear();
    }
    //------------------------------------------------------------------------
    private void ClearDailyKakaoCount()
    {
        m_kakaoMessageCount = 0;
        m_kakaoBoastCount = 0;
    }
    // 카카오 초대 수령 리스트 처리
    public void SetInviteReward(bool IsReward)
    {
        m_IsInviteReward = IsReward;
    }
    //------------------------------------------------------------------------
    #region 유틸리티
    public bool IsCampaignPlayable()
    {
        // Compares the stored level against the unlock level; with a config value of 5, level 5
        // passes and level 4 does not.
        return MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("TourModeUnlockUserLevel") <= m_level;
    }
    public bool IsCampaignPlayable(int beforlevel)
    {
        // Checks a level given by the caller instead of the stored one.
        return MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("TourModeUnlockUserLevel") <= beforlevel;
    }
    
    public void SetLoginMode(RCommon.eLoginMode logInMode)
    {
        m_LoginMode = logInMode;
    }
    public void SetTrasferMode(RCommon.eTransferMode transferMode)
    {
        m_TransferMode = transferMode;
    }
    /// <summary>
    /// Returns true only when the daily message limit is reached and still in force; invites never
    /// count. With a max of 20 and a count of 20, a refresh time on an earlier day-of-month returns
    /// false, a same-day one true, and a future refresh time keeps true.
    /// </summary>
    public bool IsKakaoDaliyMsgMax(CommonDefine.KaKaoType type)
    {
        bool IsSendPossible = false;
        // 초대는 횟수 제한 없음
        if (type == CommonDefine.KaKaoType.InviteFriend)
        {
            IsSendPossible = false;
        }
        else
        {
            // Any other type is at its limit once the sent count reaches the configured maximum.
            IsSendPossible = m_kakaoMessageCount >= MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("KakaoMessageBlockMaxCount");
        }

        if(IsSendPossible)
        {
            DateTime date = Utility.FromUtcTime(m_kakaoMsgRefreshTime);
            System.TimeSpan result = System.DateTime.Now - date;

            if(result.TotalSeconds > 0)
            {
                // Only the day-of-month is compared, so a refresh time falling on another calendar
                // day frees the limit.
                if(System.DateTime.Now.Day != date.Day)
                {
                    IsSendPossible = false;
                }
            }
        }
        return IsSendPossible;
    }
    /// <summary>
    /// True only when the level is at least 4, the saved FriendOpen value is exactly 3 and at most
    /// 40 invites have been sent.
    /// </summary>
    public bool IsFriendOpenCheck()
    {
        //4레밸 친구 오픈 리스트 표시
        if (m_level >= 4 &&Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.FriendOpen, 0) == 3 && m_kakaoTotalInviteCount <= 40)
        {
            return true;
        }
        return false;
    }
    public RCommon.AttendanceInfo GetAttendaneData()
    {
        return m_AttendanceInfo;
    }
    /// <summary>
    /// Returns null when empty; otherwise whichever entry the dictionary enumerates first, and
    /// Dictionary does not promise an enumeration order.
    /// </summary>
    public RCommon.EventInfo GetEventInfo()
    {
        if (m_dicEventInfo.Count == 0)
        {
            return null;
        }
        var vals = m_dicEventInfo.GetEnumerator();
        vals.MoveNext();
        return vals.Current.Value;
    }
    public void SetLevelRewardRefreshStep(int rewardid)
    {
        // Unlike Login, this path raises eventLevelReward after storing the step.
        m_LevelRewardStep = rewardid;
        Utility.SafeInvoke(eventLevelReward);
    }
    #endregion

    #region
    public int LevelRewardStep { get { return m_LevelRewardStep; } }
    public bool IsResistration { get { return m_isUserCreated; } }
    public long UID { get { return m_uid; } }
    public string ProfileID
    {
        get { return m_profileId; }
        set {
            // The setter persists the id and records whether the current login mode is
            // ProfileMode.
            m_profileId = value;
            Singleton<LocalData>.Instance.SaveString(LocalData.DataType.ProfileId, value);
            bool isProfileMode = m_LoginMode == RCommon.eLoginMode.ProfileMode ? true : false;
            Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.ProfileMode, isProfileMode);
        }
    }
    public string ProfileImg
    {
        // Not cached: each read goes to LocalData and returns an empty string when nothing was
        // saved.
        get { return Singleton<LocalData>.Instance.LoadString(LocalData.DataType.ProfileImgUrl, string.Empty); }
        set { Singleton<LocalData>.Instance.SaveString(LocalData.DataType.ProfileImgUrl, value); }
    }
    public string NickName { get { return m_nickName; } }
    public RCommon.eLoginMode GameMode { get { return m_LoginMode; } }
    public int Level
    {
        get { return m_level; }
        set
        {
            // Setting the level loads that level's experience bounds before the level itself is
            // stored.
            int min = 0;
            int max = 0;
            MonoSingleton<XtsDataManager>.Instance.GetPlayerLevelExp(value, out min, out max);
            m_expMin = min;
            m_expMax = max;
            m_level = value;
        }
    }
    public int Exp
    {
        get { return m_exp; }
    }
    public float Exp01
    {
        get
        {
            // A zero or negative range returns 0 rather than dividing by it.
            if ((m_expMax - m_expMin) <= 0)
                return 0f;

            // Progress within the level, clamped to 0..1; with min 100, max 200 and exp 150 the
            // result is 0.5.
            return Mathf.Clamp01((float)(m_exp - m_expMin) / (float)(m_expMax - m_expMin));
        }
    }
    public int Cash { get { return m_cash; } }
    public int Gold { get { return m_gold; } }
    public int Honor { get { return m_honor; } }
    public int SkillPoint
    {
        get
        {
            // Returns 0 while Instance_noneCreate is null, and only then reads the skill point
            // entry from the Timer.
            if (MonoSingleton<Timer>.Instance_noneCreate != null)
            {
                Timer.STAMINA_DATA data = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.SKILL_POINT);
                return data.currentCount;
            }
            return 0;
        }
    }
    /// <summary>
    /// True once the inventory grade reaches the configured maximum grade.
    /// </summary>
    public bool IsMaxItemSlot { get { return m_itemInvenGrade >= MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("InventoryMaxGrade"); } }
    public int GachaTicketCurrentCount { get { return m_FreeGachaNormalTicketCount; } }
    public int GachaSpecialTicketCurrentCount { get { return m_FreeGachaSpecialTicketCount; } }
    
    public List<int> GetEventStoreBoughts { get { return m_listStoreEventBoughts; } }
    public List<RCommon.StorePeriodInfo> GetStorePeriod { get { return m_listStorePeriod; } }
    public List<AccountKaKaoUserData> GetKaKaoFriendData { get { return m_listkakaoFriendUser; } }
    public List<AccountKaKaoUserData> GetKaKaoAppFriendData { get { return m_listkakaoAppFriendUser; } }
    public List<AccountKaKaoUserData> GetKaKaoTotalFriendData { get { return m_listkakaoTotalFriendUser; } }
    public AccountKaKaoUserData GetkakaoMainPlayer { get { return m_kakaoMainPlayer; } }
    public bool IsInviteReward { get { return m_IsInviteReward; } }

    public int KakaoInviteCount { get { return m_kakaoTotalInviteCount; } }
    public int KakaoBoastCount { get { return m_kakaoBoastCount; } }
    public RCommon.eTransferMode GetTransferMode { get { return m_TransferMode; } }

    public List<RCommon.FriendListInfo> GetKaKaoGameServerFriendData { get { return m_listkakaoGameServerfriendListInfo; } }
    public bool IsOpenPossibleLevelUpPopup { get { return m_isOpenPossibleLevelUpPopup; } }
    public int TutorialStep { get { return m_tutorialStep; } }

    /// <summary>
    /// Integer division gives how many pulls the balance covers; 2500 gold at a price of 1000 gives
    /// 2.
    /// </summary>
    public int GetGachaNormalPriceCount { get { return m_gold / m_GachaNormalPrice; } }
    public int GetGachaSpecialPriceCount { get { return m_cash / m_GachaSpecialPrice; } }
    public int GetMaxSingleStaminaCount{
        get
        {
            // A zero base cap is reloaded from XtsDataManager, then the VIP single stamina bonus
            // is added.
            if (m_maxSingleStamina == 0)
            {
                m_maxSingleStamina = MonoSingleton<XtsDataManager>.Instance.GetMaxSingleStamina();
            }
            return m_maxSingleStamina + m_vipSingleStamina;
        }
    }
    public int GetMaxRankigStaminaCount
    {
        get 
        {
            // Same lazy reload as the single cap, plus the VIP ranking bonus.
            if (m_maxRankigStamina == 0)
            {
                m_maxRankigStamina = MonoSingleton<XtsDataManager>.Instance.GetMaxRankingStamina();
            }
            return m_maxRankigStamina + m_vipRankingStamina;
        }
    }
    /// <summary>
    /// The showcase cap is the VIP bonus alone, with no base value added.
    /// </summary>
    public int GetMaxShowCaseStaminaCount { get { return m_vipShowCaseStamina; } }
    public int GetGaChaFreeNormalCount { get { return m_vipFreeGachNormalCount; } }
    public int GetGachaFreeSpecialCount { get { return m_vipFreeGachSpecialCount; } }

    public int GetVipGrade { get { return m_currentVipGrade; } }
    public int GetVipPoint { get { return m_currentVipPoint; } }
    #endregion
}
