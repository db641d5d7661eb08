/*
 * Holds the showcase stage table and the player's progress in it. Init builds the StageInfo list
 * from XtsDataManager showcase rows in their given order and reads the base play limit from
 * config, so GetStageInfo and NextStageFloor only find stages after Init. The Refresh methods
 * store server values for play count, season and best floor, and a new season clears the best
 * floor. MaxPlayCount adds the account's bonus to the configured limit on each read.
 */
using System;
using System.Collections.Generic;
using BaseCommon;
using CodeStage.AntiCheat.ObscuredTypes;
using RCommon;

/// <summary>
/// Copies one BaseShowcase row into obscured fields, so the stage values sit in memory in their
/// anti-cheat wrapped form.
/// </summary>
public class StageInfo
{
    public ObscuredInt stageNum;        //층
    public ObscuredInt nextStageNum;    //이동할 층
    public ObscuredInt musicKey;        //음악 Key
    public ObscuredInt attrib;          //속성
    public ObscuredInt teamSkill;       //팀 스킬 보너스
    public ObscuredInt clearBaseScore;  //클리어 기본 점수
    public ObscuredInt star1Score;       //별1개 클리어 추가 점수
    public ObscuredInt star2Score;      //별2개 클리어 추가 점수
    public ObscuredInt star3Score;      //별3개 클리어 추가 점수
    public ObscuredInt viewMaxScore;    //최대 점수
    public ObscuredInt needCharacterCount;  //필요 팀원 수
    public ObscuredString firstClearReward;   //첫클리어 보상 설명
    public ObscuredString repeatClearReward;  //재클리어 보상 설명
    public ObscuredString enterConditionDesc; //입성조건 설명
    public ObscuredString clearConditionDesc; //클리어 조건 설명
    public ObscuredInt musicPlayTime;   //노래 플레이 시간
    public ObscuredInt dmgAddValue;     //들어오는 데미지 추가 %
    public ObscuredInt musicSpeedAddValue;     //음악 이속 추가 %

    public StageInfo(BaseShowcase _info)
    {
        stageNum = _info.ID;
        nextStageNum = _info.NextStageInfo;
        musicKey = _info.MusicKeyInfo;
        attrib = _info.MusicAttrib;
        teamSkill = _info.MusticTeamSkillBonus;
        clearBaseScore = _info.MusicClearBaseScore;
        star1Score = _info.MusicClearScoreStar1Add;
        star2Score = _info.MusicClearScoreStar2Add;
        star3Score = _info.MusicClearScoreStar3Add;
        viewMaxScore = _info.MusicClearScoreMaxAdd;
        needCharacterCount = _info.NeedTeamCharacterCount;
        firstClearReward = _info.FirstClearRewardDesc;
        repeatClearReward = _info.ClearRewardDesc;
        enterConditionDesc = _info.PlayConditionDesc;
        clearConditionDesc = _info.ClearConditionDesc;
        musicPlayTime = _info.MusicPlayTime;
        dmgAddValue = _info.MusicDMGAdd;
        musicSpeedAddValue = _info.MusicSpeedAdd;
    }
}


public class AccountShowCaseManager:Singleton<AccountShowCaseManager>
{
    int m_currentStage;
    int m_currentPlayCount;
    int m_maxPlayCount;
    int m_currentSeason;
    int m_bestFloor;    //현재 도달한 최대 층수
    int m_nextFloor;

    /// <summary>
    /// Index i holds the i-th row from GetShowcaseStageData; NextStageFloor reads floor n from
    /// index n-1.
    /// </summary>
    List<StageInfo> m_listStageInfo = new List<StageInfo>();

    public AccountShowCaseManager()
    {

    }

    public void Init()
    {
        List<BaseShowcase> listShowcase = MonoSingleton<XtsDataManager>.Instance.GetShowcaseStageData();

        // Clearing first lets a second Init rebuild the list instead of appending duplicates.
        m_listStageInfo.Clear();
        for (int i = 0; i < listShowcase.Count; i++ )
        {
            m_listStageInfo.Add(new StageInfo(listShowcase[i]));
        }

        //최대 플레이 횟수
        m_maxPlayCount = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("ShowCasePlayCountMax");
    }

    public void RefreshShowCasePlayCount(int _count)
    {
        m_currentPlayCount = _count;
    }

    /// <summary>
    /// The comparison runs before the assignment, so a different season number resets the best
    /// floor to 0. When both are refreshed for a new season, RefreshBestFloor has to come after
    /// this call or its value is wiped.
    /// </summary>
    public void RefreshShowCaseSeason(int _season)
    {
        if (m_currentSeason != _season)
            m_bestFloor = 0;

        m_currentSeason = _season;
    }

    public void RefreshBestFloor(int _bestFloor)
    {
        m_bestFloor = _bestFloor;
    }

    /// <summary>
    /// _stageNum is a list index, not the stageNum field; an index at or past the count returns
    /// null.
    /// </summary>
    public StageInfo GetStageInfo(int _stageNum)
    {
        if (m_listStageInfo == null) return null;

        if (m_listStageInfo.Count <= _stageNum) return null;

        return m_listStageInfo[_stageNum];
    }

    /// <summary>
    /// Returns the manager's own list, so a caller's changes to it change the manager's data.
    /// </summary>
    public List<StageInfo> GetStageInfos()
    {
        return m_listStageInfo;
    }

    public int CurrentSeason { get { return m_currentSeason; } }
    public int CurrentBestFloor { get { return m_bestFloor; } }
    public int CurrentStage { get { return m_currentStage; } }
    public int CurrentPlayCount { get { return m_currentPlayCount; } }
    public int NextStageFloor 
    {
        get 
        {
            // Example: best floor 3 with 10 rows returns the nextStageNum of index 2. A best floor
            // of 0, or one above the row count, returns 1.
            if (m_listStageInfo.Count >= m_bestFloor && m_bestFloor != 0)
                return m_listStageInfo[m_bestFloor - 1].nextStageNum;
            return 1;
        }
    }
    /// <summary>
    /// Configured maximum plus the account bonus, read fresh from AccountManager each time.
    /// </summary>
    public int MaxPlayCount { get { return m_maxPlayCount + Singleton<AccountManager>.Instance.GetMaxShowCaseStaminaCount; } }
}
