/*
 * Keeps the account's campaign progress in memory. It holds per-act and per-stage records built
 * from server act and stage info, each joined to its table row from XtsDataManager. It also holds
 * two maps from act type, written as a decimal string, to a stage key: one for the next stage and
 * one for the current stage. Login must run first; it empties everything, takes the last entered
 * stage and reward count, reloads both stage maps from LocalData and adds every act and stage.
 * Later Refresh calls update records in place or add new ones. The IsPlay...Possible checks read
 * these records together with table data.
 */
using System.Collections.Generic;
using RCommon;
using BaseCommon;
using static CommonDefine;

/// <summary>
/// Account-side view of one act: server progress (reward star count, clear flag) alongside the act
/// table row and its star reward row, both looked up by act key.
/// </summary>
public class AccountActInfo
{
    public int actKey = 0;
    public int actId = 0;
    public int rewardStarCount = 0;
    public CommonDefine.CampaignActType campaignActType = CommonDefine.CampaignActType.Setting;
    public bool isClear = false;

    public BaseCommon.BaseAct baseAct;
    public BaseCommon.BaseAct_Star_Reward baseActStarReward;

    public AccountActInfo(ActInfo actInfo)
    {
        Refresh(actInfo);
    }

    /// <summary>
    /// Both table lookups ignore their result, and baseAct is read right after, so the act key must
    /// exist in the act table; only baseAct is dereferenced here, not baseActStarReward.
    /// </summary>
    public void Refresh(ActInfo actInfo)
    {
        actKey = actInfo.ActKey;
        MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actKey, out baseAct);
        MonoSingleton<XtsDataManager>.Instance.TryGetActStarRewardInfo(actKey, out baseActStarReward);

        actId = baseAct.ActId;
        campaignActType = (CommonDefine.CampaignActType)baseAct.ActType;
        rewardStarCount = actInfo.RewardStarCount;
        isClear = actInfo.IsClear;
    }
}

/// <summary>
/// Account-side stage progress from the server, with the stage table row attached by stage key;
/// Refresh stores that row but never dereferences it.
/// </summary>
public class AccountStageInfo
{
    public int stageKey = 0;
    public int starCount = 0;
    public int musicGroupKey = 0;
    public int clearCount = 0;
    public bool isAllComboClear = false;

    public BaseCommon.BaseStage baseStage;

    public AccountStageInfo(RCommon.StageInfo stageInfo)
    {
        Refresh(stageInfo);
    }

    /// <summary>
    /// A stage counts as cleared only by stars, so starCount 0 is not cleared even when clearCount
    /// is above zero.
    /// </summary>
    public bool IsClear
    {
        get { return (starCount > 0); }
    }

    public void Refresh(RCommon.StageInfo stageInfo)
    {
        stageKey = stageInfo.StageKey;
        starCount = stageInfo.StarCount;
        musicGroupKey = stageInfo.MusicGroupKey;
        clearCount = stageInfo.ClearCount;
        isAllComboClear = stageInfo.IsAllCombo;

        MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageKey, out baseStage);
    }
}

public class AccountCampaignManager : Singleton<AccountCampaignManager>
{
    /// <summary>
    /// Act records are held twice: by act key for direct lookup, and in insertion order for the
    /// scan by act id and type. AddActInfo and Clear keep the two in step.
    /// </summary>
    private Dictionary<int, AccountStageInfo> m_dictAccountStageInfo = new Dictionary<int, AccountStageInfo>();
    private Dictionary<int, AccountActInfo> m_dictAccountActInfo = new Dictionary<int, AccountActInfo>();
    private List<AccountActInfo> m_vAccountActInfo = new List<AccountActInfo>();
    /// <summary>
    /// Last entered stage key from the campaign info; 0 means none and makes GetLastPlayStage
    /// return fixed defaults.
    /// </summary>
    private int m_lastStageKey = 0;
    private int m_lastRewardCount = 0;

    /// <summary>
    /// Both maps are keyed by act type written as a decimal string and hold boxed int stage keys.
    /// Login replaces them with the objects loaded from LocalData, and readers unbox the values
    /// with an int cast.
    /// </summary>
    public Dictionary<string, object> m_dicPlayerCurrentStage = new Dictionary<string, object>();
    public Dictionary<string, object> m_dicPlayerNextStage = new Dictionary<string, object>();

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a duplicate act key, so callers must first check
    /// GetAccountActInfo, as RefreshActInfo does.
    /// </summary>
    private AccountActInfo AddActInfo(ActInfo actInfo)
    {
        AccountActInfo newInfo = new AccountActInfo(actInfo);

        m_dictAccountActInfo.Add(actInfo.ActKey, newInfo);
        m_vAccountActInfo.Add(newInfo);

        return newInfo;
    }

    /// <summary>
    /// Stages go only into the keyed dictionary; a duplicate stage key throws on Add.
    /// </summary>
    private AccountStageInfo AddStageInfo(RCommon.StageInfo stageInfo)
    {
        AccountStageInfo newInfo = new AccountStageInfo(stageInfo);

        m_dictAccountStageInfo.Add(stageInfo.StageKey, newInfo);

        return newInfo;
    }

    /// <summary>
    /// Records stageKey as the next stage for its act's type, overwriting any earlier entry for
    /// that type. For example, a stage whose act has ActType 1 stores its ID under key "1". Both
    /// the stage row and the act row are read without checking the lookups, so both must exist in
    /// the table data.
    /// </summary>
    private void AddPlayerNextStage(int stageKey)
    {
        BaseCommon.BaseStage stageInfo;
        MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageKey, out stageInfo);

        BaseCommon.BaseAct actInfo;
        MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(stageInfo.ActKey, out actInfo);

        if (m_dicPlayerNextStage.ContainsKey(((int)actInfo.ActType).ToString()))
        {
            m_dicPlayerNextStage[((int)actInfo.ActType).ToString()] = stageInfo.ID;
        }
        else
        {
            m_dicPlayerNextStage.Add(((int)actInfo.ActType).ToString(), stageInfo.ID);
        }
        
    }

    /// <summary>
    /// Resets all in-memory state; the two stage maps are cleared here, but Login then replaces
    /// them with loaded ones.
    /// </summary>
    private void Clear()
    {
        m_dictAccountActInfo.Clear();
        m_vAccountActInfo.Clear();
        m_dictAccountStageInfo.Clear();

        m_dicPlayerCurrentStage.Clear();
        m_dicPlayerNextStage.Clear();

        m_lastStageKey = 0;
        m_lastRewardCount = 0;
    }

    /// <summary>
    /// Order matters: Clear runs first so stale records cannot collide with the Add calls, then the
    /// campaign info, then the saved stage maps, then every act and every stage. Stages added here
    /// do not touch the next-stage map; only RefreshStageInfo does that, for stages seen for the
    /// first time.
    /// </summary>
    public void Login(CampaignInfo campaignInfo, List<ActInfo> vAct, List<RCommon.StageInfo> vStage)
    {
        Clear();

        RefreshCampaignInfo(campaignInfo);
        m_dicPlayerNextStage = Singleton<LocalData>.Instance.LoadStageJson(LocalData.DataType.PlayerNextStage);
        m_dicPlayerCurrentStage = Singleton<LocalData>.Instance.LoadStageJson(LocalData.DataType.PlayerCampaignStage);

        foreach (ActInfo actInfo in vAct)
        {
            AddActInfo(actInfo);
        }

        foreach (RCommon.StageInfo stageInfo in vStage)
        {
            AddStageInfo(stageInfo);
        }
    }

    /// <summary>
    /// A null campaign info leaves the previous last stage key and reward count untouched.
    /// </summary>
    public void RefreshCampaignInfo(CampaignInfo campaignInfo)
    {
        if (campaignInfo == null)
        {
            return;
        }

        m_lastStageKey = campaignInfo.EnterStageKey;
        m_lastRewardCount = campaignInfo.RewardCount;
    }

    /// <summary>
    /// Updates the existing act record in place, or adds one when the act key is unknown; null
    /// input is ignored.
    /// </summary>
    public void RefreshActInfo(ActInfo actInfo)
    {
        if (actInfo == null)
        {
            return;
        }

        AccountActInfo newInfo = GetAccountActInfo(actInfo.ActKey);
        if (newInfo == null)
        {
            AddActInfo(actInfo);
        }
        else
        {
            newInfo.Refresh(actInfo);
        }
    }

    /// <summary>
    /// A stage key seen for the first time is added and also becomes the next stage for its act
    /// type. A known stage is refreshed in place without touching the next-stage map.
    /// </summary>
    public void RefreshStageInfo(RCommon.StageInfo stageInfo)
    {
        if (stageInfo == null)
        {
            return;
        }

        AccountStageInfo newInfo = GetAccountStageInfo(stageInfo.StageKey);
        if (newInfo == null)
        {
            AddStageInfo(stageInfo);
            AddPlayerNextStage(stageInfo.StageKey);
        }
        else
        {
            newInfo.Refresh(stageInfo);
        }
    }

    // 채보 개방 정보를 최신화 해준다.
    public void RefreshPlayerStageInfo(ActInfo actInfo, RCommon.StageInfo stageInfo)
    {
        // Returns early on null input, or when the stage is already stored in the current-stage
        // map under the act key's string.
        if (actInfo == null || stageInfo == null || IsPlayerStageInfo(actInfo.ActKey, stageInfo.StageKey) == true)
        {
            return;
        }

        // Only a stage that is some act type's next stage and is already cleared moves into the
        // current-stage map; otherwise the method only rewrites the saved map.
        if (m_dicPlayerNextStage.ContainsValue(stageInfo.StageKey) == true)
        {
            AccountStageInfo accountStageInfo = GetAccountStageInfo(stageInfo.StageKey);
            if (accountStageInfo != null && accountStageInfo.IsClear == true)
            {
                BaseCommon.BaseAct baseActInfo;
                MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actInfo.ActKey, out baseActInfo);

                // The difficulty unlock flags are raised only when a configured unlock stage is
                // not yet current for any act type, so a repeat pass does not set them again.
                if(m_dicPlayerCurrentStage.ContainsValue(stageInfo.StageKey) == false)
                {
                    if(stageInfo.StageKey == MonoSingleton<XtsDataManager>.Instance.GetGameConfigUnLockDifficultAdvancedStage())
                    {
                        Singleton<GlobalData>.Instance.SetActClear(true, ActDifficultType.Advanced);
                    }
                    else if(stageInfo.StageKey == MonoSingleton<XtsDataManager>.Instance.GetGameConfigUnLockDifficultExpert())
                    {
                        Singleton<GlobalData>.Instance.SetActClear(true, ActDifficultType.Expert);
                    }
                }
              
                // The key comes from the table row for actInfo, not from the stage, and it
                // overwrites whatever stage was current for that type.
                if (m_dicPlayerCurrentStage.ContainsKey(((int)baseActInfo.ActType).ToString()) == true)
                {
                    m_dicPlayerCurrentStage[((int)baseActInfo.ActType).ToString()] = accountStageInfo.stageKey;
                }
                else
                {
                    m_dicPlayerCurrentStage.Add(((int)baseActInfo.ActType).ToString(), accountStageInfo.stageKey);
                }
            }

        }

        // Saves the current-stage map to LocalData on every call that gets past the first check,
        // whether or not the map changed.
        Singleton<LocalData>.Instance.SaveStageJson(m_dicPlayerCurrentStage, LocalData.DataType.PlayerCampaignStage);
    }

    /// <summary>
    /// Resolves the act key through the act table and defers to the id-and-type overload; a key
    /// missing from the table is not playable.
    /// </summary>
    public bool IsPlayActPossible(int actKey)
    {
        BaseCommon.BaseAct baseActInfo;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actKey, out baseActInfo) == true)
        {
            return IsPlayActPossible(baseActInfo.ActId, (CommonDefine.CampaignActType)baseActInfo.ActType);
        }

        return false;
    }

    public bool IsPlayActPossible(int actId, CommonDefine.CampaignActType actType)
    {
        //첫 act1은 항상 열려 있다.
        if (actId == MonoSingleton<XtsDataManager>.Instance.GetMinActId() && actType == CommonDefine.CampaignActType.Normal)
        {
            return true;
        }

        // Ids outside the table's min..max act id range are not playable; the minimum id of the
        // Normal type has already returned true above.
        if (actId < MonoSingleton<XtsDataManager>.Instance.GetMinActId() || actId > MonoSingleton<XtsDataManager>.Instance.GetMaxActId())
        {
            return false;
        }

        BaseCommon.BaseAct actInfo;
        // An act is playable when its table row has no previous act (PrevActKey 0), or when the
        // account record of that previous act is cleared. With no account record for the previous
        // act, the act stays locked.
        if (MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actId, actType, out actInfo) == true)
        {
            if (actInfo.PrevActKey == 0)
            {
                return true;
            }

            AccountActInfo prevActInfo = GetAccountActInfo(actInfo.PrevActKey);
            if (prevActInfo != null && prevActInfo.isClear == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Both checks must pass: a cleared predecessor stage and every play condition of the stage's
    /// group.
    /// </summary>
    public bool IsPlayStagePossible(int stageKey)
    {
        return (IsBeforeStageOk(stageKey) && IsAllConditionOk(stageKey));
    }

    public bool IsBeforeStageOk(int stageKey)
    {
        AccountStageInfo accountStageInfo = GetAccountStageInfo(stageKey);

        BaseCommon.BaseStage stageInfo;

        // Uses the stored table row when an account record exists, otherwise looks the stage up; a
        // stage unknown to the table is not playable.
        if (accountStageInfo == null)
        {
            if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageKey, out stageInfo) == false)
                return false;
        }
        else
        {
            stageInfo = accountStageInfo.baseStage;
        }

        bool isMainBeforeClear = false;
        bool isSubBeforeClear = false;

        // A stage with no main predecessor (key 0) passes at once; otherwise the predecessor needs
        // an account record with stars.
        if (stageInfo.BeforeStageKeyMain != 0)
        {

            AccountStageInfo beformMainStageInfo = GetAccountStageInfo(stageInfo.BeforeStageKeyMain);
           
            if (beformMainStageInfo != null)
            {
                isMainBeforeClear = beformMainStageInfo.IsClear;
            }
        }
        else
        {
            isMainBeforeClear = true;
        }

        // The sub predecessor is an alternative to the main one, joined by OR, and a sub key of 0
        // adds nothing. For example, a main predecessor with no stars plus a cleared sub
        // predecessor still returns true.
        if (stageInfo.BeforeStageKeySub != 0)
        {

            AccountStageInfo beformSubStageInfo = GetAccountStageInfo(stageInfo.BeforeStageKeySub);
            if (beformSubStageInfo != null)
            {
                isSubBeforeClear = beformSubStageInfo.IsClear;
            }
        }

        return (isMainBeforeClear || isSubBeforeClear);
    }

    public bool IsAllConditionOk(int stageKey)
    {
        bool totalOk = true;

        AccountStageInfo accountStageInfo = GetAccountStageInfo(stageKey);

        BaseCommon.BaseStage stageInfo;

        if (accountStageInfo == null)
        {
            if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(stageKey, out stageInfo) == false)
                return false;
        }
        else
        {
            stageInfo = accountStageInfo.baseStage;
        }

        List<BaseCommon.BaseStage_Play_Condition_Group> conditions = MonoSingleton<XtsDataManager>.Instance.GetPlayCondition(stageInfo.PlayConditionGroupKey);

        // Every condition is evaluated even after one fails; a group with no conditions counts as
        // met.
        foreach (BaseCommon.BaseStage_Play_Condition_Group condition in conditions)
        {
            if (IsPlayConditionOk(stageInfo.ActKey, condition) == false)
            {
                totalOk = false;
            }
        }

        return totalOk;
    }

    /// <summary>
    /// A condition is met when the current value reaches the goal; for example current 3 and goal 3
    /// passes.
    /// </summary>
    public bool IsPlayConditionOk(int actKey, BaseStage_Play_Condition_Group condition)
    {
        int curValue;
        int goalValue;
        GetPlayCoditionValue(actKey, condition, out curValue, out goalValue);

        return (curValue >= goalValue);
    }

    /// <summary>
    /// Fills curValue with the account's progress and goalValue with the table's target for one
    /// condition. The act-wide types treat the act's stages as the contiguous key range
    /// StartStage..EndStage and count only stages that have account records.
    /// </summary>
    public void GetPlayCoditionValue(int actKey, BaseStage_Play_Condition_Group condition, out int curValue, out int goalValue)
    {
        CommonDefine.PlayConditionType playConditionType = (CommonDefine.PlayConditionType)condition.PlayConditionType;

        // These defaults make an unhandled condition type read 0 of 1, which does not pass.
        curValue = 0;
        goalValue = 1;

        switch (playConditionType)
        {
            // Counts cleared stages in the act. For example, StartStage 11 to EndStage 15 with
            // stages 11, 12 and 14 starred gives 3, compared against PlayConditionValueMain.
            case CommonDefine.PlayConditionType.ClearStageCount:
                {
                    BaseCommon.BaseAct baseActInfo;
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actKey, out baseActInfo) == true)
                    {
                        for (int i = baseActInfo.StartStage; i <= baseActInfo.EndStage; ++i)
                        {
                            AccountStageInfo accountStageInfo = AccountCampaignManager.Instance.GetAccountStageInfo(i);
                            if (accountStageInfo != null && accountStageInfo.IsClear == true)
                            {
                                ++curValue;
                            }
                        }
                    }
                }
                // The goal is set even when the act lookup failed, which leaves curValue at 0.
                goalValue = condition.PlayConditionValueMain;
                break;

            // Here PlayConditionValueMain is a single stage key and PlayConditionValueSub is its
            // star goal; actKey is not used.
            case CommonDefine.PlayConditionType.StageStarCount:
                {
                    AccountStageInfo accountStageInfo = AccountCampaignManager.Instance.GetAccountStageInfo(condition.PlayConditionValueMain);
                    if (accountStageInfo != null)
                    {
                        curValue = accountStageInfo.starCount;
                    }
                }
                goalValue = condition.PlayConditionValueSub;
                break;

            // Counts stages whose stars reach PlayConditionValueMain, against goal
            // PlayConditionValueSub. For example, with Main 3 and Sub 2, two stages in the act
            // with 3 or more stars pass.
            case CommonDefine.PlayConditionType.StarStageCount:
                {
                    BaseCommon.BaseAct baseActInfo;
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actKey, out baseActInfo) == true)
                    {
                        for (int i = baseActInfo.StartStage; i <= baseActInfo.EndStage; ++i)
                        {
                            AccountStageInfo accountStageInfo = AccountCampaignManager.Instance.GetAccountStageInfo(i);
                            if (accountStageInfo != null && accountStageInfo.starCount >= condition.PlayConditionValueMain)
                            {
                                ++curValue;
                            }
                        }
                    }
                }
                goalValue = condition.PlayConditionValueSub;
                break;

            // Counts stages in the act that carry the all-combo flag, against
            // PlayConditionValueMain.
            case CommonDefine.PlayConditionType.AllComboStageCount:
                {
                    BaseCommon.BaseAct baseActInfo;
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actKey, out baseActInfo) == true)
                    {
                        for (int i = baseActInfo.StartStage; i <= baseActInfo.EndStage; ++i)
                        {
                            AccountStageInfo accountStageInfo = AccountCampaignManager.Instance.GetAccountStageInfo(i);
                            if (accountStageInfo != null && accountStageInfo.isAllComboClear == true)
                            {
                                ++curValue;
                            }
                        }
                    }
                }
                goalValue = condition.PlayConditionValueMain;
                break;

            // Same shape as StageStarCount, but compares that stage's clear count with
            // PlayConditionValueSub.
            case CommonDefine.PlayConditionType.StageClearCount:
                {
                    AccountStageInfo accountStageInfo = AccountCampaignManager.Instance.GetAccountStageInfo(condition.PlayConditionValueMain);
                    if (accountStageInfo != null)
                    {
                        curValue = accountStageInfo.clearCount;
                    }
                }
                goalValue = condition.PlayConditionValueSub;
                break;

            // Sums stars over the act's stage range against PlayConditionValueMain; for example
            // stars 3, 2 and 0 give 5.
            case CommonDefine.PlayConditionType.ActStarCount:
                {
                    BaseCommon.BaseAct baseActInfo;
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(actKey, out baseActInfo) == true)
                    {
                        for (int i = baseActInfo.StartStage; i <= baseActInfo.EndStage; ++i)
                        {
                            AccountStageInfo accountStageInfo = AccountCampaignManager.Instance.GetAccountStageInfo(i);
                            if (accountStageInfo != null)
                            {
                                curValue += accountStageInfo.starCount;
                            }
                        }
                    }
                }
                goalValue = condition.PlayConditionValueMain;
                break;
        }
    }

    /// <summary>
    /// Picks where to resume. With no last stage key, or no account record for it, it returns the
    /// minimum act id, the Normal type, stage key 1 and act key 101.
    /// </summary>
    public void GetLastPlayStage(out int actId, out int actKey, out CampaignActType actType, out int stageKey)
    {
        if (m_lastStageKey == 0)
        {
            actId = MonoSingleton<XtsDataManager>.Instance.GetMinActId();
            actType = CommonDefine.CampaignActType.Normal;
            stageKey = 1;
            actKey = 101;
        }
        else
        {
            AccountStageInfo accountStageInfo = GetAccountStageInfo(m_lastStageKey);
            if (accountStageInfo == null)
            {
                actId = MonoSingleton<XtsDataManager>.Instance.GetMinActId();
                actType = CommonDefine.CampaignActType.Normal;
                stageKey = 1;
                actKey = 101;
                return;
            }

            BaseCommon.BaseAct baseActInfo;
            // The act lookup result is not checked, so the stage's act must exist in the table
            // data.
            MonoSingleton<XtsDataManager>.Instance.TryGetActInfo(accountStageInfo.baseStage.ActKey, out baseActInfo);

            actId = baseActInfo.ActId;
            actKey = baseActInfo.ID;
            actType = (CommonDefine.CampaignActType)baseActInfo.ActType;
            // When the last stage is its act's final stage and is cleared, the key moves on by 2;
            // for example, EndStage 20 cleared gives 22. The act outputs still describe the act of
            // stage 20.
            if (baseActInfo.EndStage == accountStageInfo.baseStage.ID)
            {
                if (accountStageInfo.IsClear == true)
                {
                    stageKey = accountStageInfo.baseStage.ID + 2;
                }
                else
                {
                    stageKey = accountStageInfo.baseStage.ID;
                }
            }
            else
            {
                stageKey = accountStageInfo.baseStage.ID;
            }
        }
    }

    /// <summary>
    /// Returns null when the act key has no record.
    /// </summary>
    public AccountActInfo GetAccountActInfo(int actKey)
    {
        AccountActInfo accoutActInfo = null;
        m_dictAccountActInfo.TryGetValue(actKey, out accoutActInfo);

        return accoutActInfo;
    }

    /// <summary>
    /// Linear scan in insertion order; returns the first record matching both id and type, or null.
    /// </summary>
    public AccountActInfo GetAccountActInfo(int actId, CommonDefine.CampaignActType actType)
    {
        foreach (AccountActInfo actInfo in m_vAccountActInfo)
        {
            if (actInfo.actId == actId && actInfo.campaignActType == actType)
            {
                return actInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null for a stage key with no account record, which every progress check above treats
    /// as not cleared and zero stars.
    /// </summary>
    public AccountStageInfo GetAccountStageInfo(int stageKey)
    {
        AccountStageInfo stageInfo;
        if (m_dictAccountStageInfo.TryGetValue(stageKey, out stageInfo) == true)
        {
            return stageInfo;
        }

        return null;
    }

    // 해당하는 스테이지를 들어갈 수 있는 스테이지 인지
    public bool IsPlayerStageInfo(int actKey, int StageKey)
    {
        // Looks up the current-stage map by the act key written as a decimal string and compares
        // the stored stage key; no entry means false.
        object objVal;
        if (m_dicPlayerCurrentStage.TryGetValue(actKey.ToString(), out objVal) == true)
        {
            if (StageKey == (int)objVal)
            {
                return true;
            }
        }

        return false;
    }

    //해당하는 스테이지의 가장 높은 스테이지
    public void GetPlayerStage(int actType, out int stageKey)
    {
        // Falls back to stage key 1 when the act type has no entry in the current-stage map.
        object objVal;
        if (m_dicPlayerCurrentStage.TryGetValue(actType.ToString(), out objVal) == true)
        {
            stageKey = (int)objVal;
        }
        else
        {
            stageKey = 1;
        }


    }
    
    /// <summary>
    /// Scans every stage table row rather than a key range, summing the stars of rows whose ActKey
    /// matches and that have an account record.
    /// </summary>
    public int GetActStarCount(int actKey)
    {
        int actStarCount = 0;

        List<BaseCommon.BaseStage> stageInfos = MonoSingleton<XtsDataManager>.Instance.GetStageInfos();

        foreach (BaseCommon.BaseStage baseStageInfo in stageInfos)
        {
            if(baseStageInfo.ActKey == actKey)
            {
                AccountStageInfo accountStageInfo = GetAccountStageInfo(baseStageInfo.ID);
                if(accountStageInfo != null)
                {
                    actStarCount += accountStageInfo.starCount;
                }
            }
        }

        return actStarCount;
    }


    /// <summary>
    /// The last opened hidden stage lives in LocalData, not in memory. A value of 0 means none:
    /// TryGetLastOpenHiddenStage reads it as false, and OpenedHiddenStageInfo writes it back.
    /// </summary>
    public void OpenPossibleHiddenStage(int stageKey)
    {
        Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.LastOpenHiddenStage, stageKey);
    }

    public bool TryGetLastOpenHiddenStage(out int stageKey)
    {
        stageKey = Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.LastOpenHiddenStage, 0);
        return (stageKey != 0);
    }

    public void OpenedHiddenStageInfo()
    {
        Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.LastOpenHiddenStage, 0);
    }

    /// <summary>
    /// Reward count from the latest non-null campaign info given to RefreshCampaignInfo.
    /// </summary>
    public int LastRewardCount
    {
        get
        {
            return m_lastRewardCount;
        }
    }
}
