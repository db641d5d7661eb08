/*
 * Caches ranking data for the player as a singleton: single-play per-music, score and point
 * rankings, trophy records, free-play counts, the weekly top five, and daily challenge league,
 * score and music data. Refresh methods either replace lists wholesale or update the player's own
 * entry in place after copying its previous values into a matching Before field, so old and new
 * values can be compared after a play. Merged user and friend lists are sorted by score
 * descending, then ranking ascending. IsInit flags record which data sets have arrived, and
 * SingleClear and ChallengeClear reset them.
 */
using RCommon;
using System;
using System.Collections.Generic;

public class AccountRankingManager : Singleton<AccountRankingManager>
{
    #region Value

    /// <summary>
    /// The player's own result per music key. Entries are refreshed in place, so an object handed
    /// out by TryGetSingleMusicRankingInfo reflects later updates.
    /// </summary>
    private Dictionary<int, AccountSingleMusicRankingInfo> m_dictAccountSingleMusicRanking = new Dictionary<int, AccountSingleMusicRankingInfo>();
    /// <summary>
    /// Snapshot of an entry's previous values, written just before the current entry is updated. A
    /// key stays absent until its entry is first updated after being added.
    /// </summary>
    private Dictionary<int, AccountSingleMusicRankingInfo> m_dictBeforeAccountSingleMusicRanking = new Dictionary<int, AccountSingleMusicRankingInfo>();

    /// <summary>
    /// Holds an eLeagueType cast to int, and is set only through RefreshLeagueBuffType.
    /// </summary>
    private int m_leagueBuffTypeIndex;

    /// <summary>
    /// The score pair here and the point pair below start as empty instances rather than null, so
    /// their TryGet methods report true before any data arrives. SingleClear sets them to null, and
    /// the next refresh then builds new ones.
    /// </summary>
    private AccountSingleScoreRankingInfo m_AccountSingleScoreRanking = new AccountSingleScoreRankingInfo();
    private AccountSingleScoreRankingInfo m_BeforeAccountSingleScoreRanking = new AccountSingleScoreRankingInfo();

    private AccountSinglePointRankingInfo m_AccountSinglePointRanking = new AccountSinglePointRankingInfo();
    private AccountSinglePointRankingInfo m_BeforeAccountSinglePointRanking = new AccountSinglePointRankingInfo();

    /// <summary>
    /// Previous-season history. SingleClear nulls it, and RefreshSingleScoreBeforeSeasonRankInfo
    /// recreates it.
    /// </summary>
    private SingleHistInfo m_BeforeSeasonSingleScoreRanking = new SingleHistInfo();

    /// <summary>
    /// Per-music leaderboards keyed by music key. Whether a key is present is what
    /// IsInitSingleMusicRankingUserList reports.
    /// </summary>
    private Dictionary<int, List<AccountRankingInfo>> m_dictUserSingleMusicRanking = new Dictionary<int, List<AccountRankingInfo>>();
    private List<AccountRankingInfo> m_listUserSingleScoreRanking = new List<AccountRankingInfo>();
    private List<AccountRankingInfo> m_listUserSinglePointRanking = new List<AccountRankingInfo>();

    /// <summary>
    /// The top lists keep the order in which they were received. Unlike the user lists, they are
    /// not sorted here.
    /// </summary>
    private List<AccountRankingInfo> m_listTopUserSingleScoreRanking = new List<AccountRankingInfo>();
    private List<AccountRankingInfo> m_listTopUserSinglePointRanking = new List<AccountRankingInfo>();

    int m_currentSeasonNumber = 0;
    int m_currentSeasonAttrId = 0;

    /// <summary>
    /// Trophy and all-combo records, keyed by music group key rather than by music key.
    /// </summary>
    private Dictionary<int, SingleMusicMyInfo> m_dictSingleMyMusicInfo = new Dictionary<int, SingleMusicMyInfo>();
    /// <summary>
    /// Free-play counts per music key, replaced wholesale by RefreshSingleRankingFreeMusicCount.
    /// </summary>
    private Dictionary<int, int> m_dictFreeMusicInfo = new Dictionary<int, int>();
    private List<SingleSongRankData> m_listSingleRankScoreTop5 = new List<SingleSongRankData>();

    /// <summary>
    /// Day key for single-ranking free music, set at Login and by RefreshSingleRankingDayKey.
    /// </summary>
    private int m_freeMusicDaykey;

    /// <summary>
    /// The latest daily challenge result reward. GetDailyReward withholds it until the challenge
    /// season has moved past the reward's season, and ChallengeClear does not reset it.
    /// </summary>
    private AccountDailySeasonResultReward m_dallyReward;

    /// <summary>
    /// Current day and season of the daily challenge. RefreshDailChallengeMusicList reads the
    /// season number, so it must be set before that call.
    /// </summary>
    private int m_currentChallengeDaykey;
    private int m_currentChallengeSeasonNumber;

    /// <summary>
    /// Seven entries for day keys 1 to 7, in that order, so index dayKey - 1 holds that day.
    /// </summary>
    private List<AccountDailyChallengeMusicInfo> m_listChallengeMusicInfo = new List<AccountDailyChallengeMusicInfo>();

    /// <summary>
    /// Per-day score snapshots, taken before each single-score update in
    /// RefreshChallengeMyScoreInfo(int, int).
    /// </summary>
    private Dictionary<int, AccountDailyChallengeMusicRankingInfo> m_dictBeforeChallengeMyScoreInfo = new Dictionary<int, AccountDailyChallengeMusicRankingInfo>();
    private Dictionary<int, AccountDailyChallengeMusicRankingInfo> m_dictChallengeMyScoreInfo = new Dictionary<int, AccountDailyChallengeMusicRankingInfo>();

    private AccountDailyChallengeMyLeagueInfo m_AccountChallengeMyLeagueInfo = new AccountDailyChallengeMyLeagueInfo();
    private AccountDailyChallengeMyLeagueInfo m_BeforeAccountChallengeMyLeagueInfo = new AccountDailyChallengeMyLeagueInfo();

    private List<AccountRankingInfo> m_listUserChallengeRanking = new List<AccountRankingInfo>();

    #endregion


    #region Clear

    /// <summary>
    /// Resets all single-play data and flags. The own-ranking fields become null rather than empty,
    /// so their TryGet methods return false until a refresh rebuilds them. The season number,
    /// attribute id, free-music day key and league buff index are left unchanged.
    /// </summary>
    public void SingleClear()
    {
        m_dictAccountSingleMusicRanking.Clear();
        m_dictBeforeAccountSingleMusicRanking.Clear();

        m_AccountSingleScoreRanking = null;
        m_BeforeAccountSingleScoreRanking = null;

        m_AccountSinglePointRanking = null;
        m_BeforeAccountSinglePointRanking = null;

        m_BeforeSeasonSingleScoreRanking = null;

        m_dictUserSingleMusicRanking.Clear();
        m_listUserSingleScoreRanking.Clear();
        m_listUserSinglePointRanking.Clear();

        m_listTopUserSingleScoreRanking.Clear();
        m_listTopUserSinglePointRanking.Clear();

        m_dictSingleMyMusicInfo.Clear();
        m_dictFreeMusicInfo.Clear();
        m_listSingleRankScoreTop5.Clear();

        isInitSingleMusicRanking = false;

        isInitSingleScoreRanking = false;
        isInitSinglePointRanking = false;

        isInitTopSingleScoreRanking = false;
        isInitTopSinglePointRanking = false;

        isInitHistSingleScoreRanking = false;
        isInitHistSinglePointRanking = false;

        isInitSingleRankingInit = false;
        isInitScoreListTop5 = false;
    }

    /// <summary>
    /// Resets the daily challenge lists, league info and the two challenge flags. The reward, day
    /// key and season number are kept.
    /// </summary>
    public void ChallengeClear()
    {
        m_listChallengeMusicInfo.Clear();
        m_dictBeforeChallengeMyScoreInfo.Clear();
        m_dictChallengeMyScoreInfo.Clear();

        m_AccountChallengeMyLeagueInfo = null;
        m_BeforeAccountChallengeMyLeagueInfo = null;

        m_listUserChallengeRanking.Clear();

        isInitChallengeMusicInfo = false;
        isInitChallengeUserLeagueRanking = false;
    }

    #endregion


    #region Single Buff

    public int LeagueBuffTypeIndex
    {
        get
        {
            return m_leagueBuffTypeIndex;
        }
    }

    /// <summary>
    /// Stores the enum's underlying value, which is read back through LeagueBuffTypeIndex.
    /// </summary>
    public void RefreshLeagueBuffType(eLeagueType type)
    {
        m_leagueBuffTypeIndex = (int)type;
    }

    #endregion


    /// <summary>
    /// Sets the flag and stores the day key before checking the list, so a null list still counts
    /// as initialised. Each entry is added through AddSingleRankingInfo, where a repeated music key
    /// keeps its first entry.
    /// </summary>
    public void Login(List<RankInfo> vSingleRankingMusics, int _freeMusicDaykey)
    {
        isInitSingleRankingInit = true;

        m_freeMusicDaykey = _freeMusicDaykey;

        if (vSingleRankingMusics == null)
            return;

        for (int i = 0, count = vSingleRankingMusics.Count; i < count; i++)
        {
            AddSingleRankingInfo(vSingleRankingMusics[i]);
        }
    }

    /// <summary>
    /// Rebuilds the seven-day challenge list for the current challenge season, looking up each
    /// day's attribute and music group keys. Both league info fields are reset to null, so the next
    /// league refresh starts over with no before snapshot.
    /// </summary>
    public void RefreshDailChallengeMusicList()
    {
        isInitChallengeMusicInfo = true;
        m_listChallengeMusicInfo.Clear();

        for (int i = 0; i < 7; i++)
        {
            // Using day key i + 1 makes each list position equal dayKey - 1, which
            // GetChallengeLeagueMusic relies on.
            m_listChallengeMusicInfo.Add(new AccountDailyChallengeMusicInfo(i + 1, MonoSingleton<XtsDataManager>.Instance.GetDailyRankAttr(m_currentChallengeSeasonNumber, i + 1), MonoSingleton<XtsDataManager>.Instance.GetDailyRankDayMusicGroupkeys(m_currentChallengeSeasonNumber, i + 1)));
        }

        m_AccountChallengeMyLeagueInfo = null;
        m_BeforeAccountChallengeMyLeagueInfo = null;
    }

    /// <summary>
    /// Returns the reward only once the current challenge season number is greater than the
    /// reward's SeasonIndex. Example: a reward for season 4 is returned while the current number is
    /// 5, and null is returned while it is still 4.
    /// </summary>
    public AccountDailySeasonResultReward GetDailyReward()
    {
        if (m_dallyReward == null)
            return null;
        else if (m_currentChallengeSeasonNumber > m_dallyReward.SeasonIndex)
            return m_dallyReward;
        else
            return null;
    }

    public bool TryGetChallengeMusicRankingInfo(int dayKey, out AccountDailyChallengeMusicRankingInfo accountMusicInfo)
    {
        return m_dictChallengeMyScoreInfo.TryGetValue(dayKey, out accountMusicInfo);
    }

    public bool TryGetBeforeChallengeMusicRankingInfo(int dayKey, out AccountDailyChallengeMusicRankingInfo accountMusicInfo)
    {
        return m_dictBeforeChallengeMyScoreInfo.TryGetValue(dayKey, out accountMusicInfo);
    }

    public AccountDailyChallengeMyLeagueInfo GetChallengeMyLeagueInfo()
    {
        return m_AccountChallengeMyLeagueInfo;
    }

    public AccountDailyChallengeMyLeagueInfo GetChallengeMyleagueBeforeInfo()
    {
        return m_BeforeAccountChallengeMyLeagueInfo;
    }

    public bool TryGetDailyChallengeMyMusicInfo(int _dayKey, out AccountDailyChallengeMusicRankingInfo _info)
    {
        return m_dictChallengeMyScoreInfo.TryGetValue(_dayKey, out _info);
    }

    public List<AccountDailyChallengeMusicInfo> GetDailyChallengeMusicList()
    {
        return m_listChallengeMusicInfo;
    }

    public List<AccountRankingInfo> GetDailyChallengeUserRankingList()
    {
        return m_listUserChallengeRanking;
    }

    public int GetCurrentDailyChallengeNumber()
    {
        return m_currentChallengeSeasonNumber;
    }

    public int GetCurrentDailyChallengeDayKey()
    {
        return m_currentChallengeDaykey;
    }

    /// <summary>
    /// Looks up the entry by matching day key, so the music list must already hold an entry for the
    /// current day key.
    /// </summary>
    public int GetCurrentDailyChallengeAttr()
    {
        return m_listChallengeMusicInfo.Find(r => r.dayKey == m_currentChallengeDaykey).musicAttr;
    }

    /// <summary>
    /// Indexes by position instead of searching. The list must already be built and dayKey must be
    /// between 1 and 7, or the indexer throws.
    /// </summary>
    public List<int> GetChallengeLeagueMusic(int dayKey, CommonDefine.SongDifficult difficult)
    {
        return MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKeys(m_listChallengeMusicInfo[dayKey - 1].musicGroupKeys, difficult);
    }

    public int GetChallengeLeagueAttr(int dayKey)
    {
        return m_listChallengeMusicInfo.Find(r => r.dayKey == dayKey).musicAttr;
    }

    /// <summary>
    /// Payloads with no rewards are ignored, so an earlier stored reward stays in place.
    /// </summary>
    public void RefreshRewardInfo(DailyChallengeResultInfo _rewardInfo)
    {
        if (_rewardInfo == null)
            return;

        if (_rewardInfo.Rewards == null)
            return;

        m_dallyReward = new AccountDailySeasonResultReward(_rewardInfo);
    }

    /// <summary>
    /// Follows the same rotation as RefreshChallengeMyLeagueInfo. The first call after a reset only
    /// creates the current info. Later calls move current into the before field (cloned the first
    /// time, refreshed in place afterwards) and then update current.
    /// </summary>
    public void RefreshSingleMusicRankInfo(DailyChallengeLeagueInfo leagueInfo)
    {
        if (leagueInfo == null)
            return;

        if (m_AccountChallengeMyLeagueInfo == null)
        {
            m_BeforeAccountChallengeMyLeagueInfo = null;
            m_AccountChallengeMyLeagueInfo = new AccountDailyChallengeMyLeagueInfo(leagueInfo);
            return;
        }

        if (m_BeforeAccountChallengeMyLeagueInfo == null)
            m_BeforeAccountChallengeMyLeagueInfo = m_AccountChallengeMyLeagueInfo.Clone();

        else
            m_BeforeAccountChallengeMyLeagueInfo.Refresh(m_AccountChallengeMyLeagueInfo);

        m_AccountChallengeMyLeagueInfo.Refresh(leagueInfo);
    }

    /// <summary>
    /// Keeps the previous league info for comparison. When current exists, its values go into the
    /// before field before current is updated. When current is null (at start, or after
    /// RefreshDailChallengeMusicList or ChallengeClear), current is created and before is cleared.
    /// </summary>
    public void RefreshChallengeMyLeagueInfo(DailyChallengeLeagueInfo leagueInfo)
    {
        if (leagueInfo == null)
            return;

        if (m_AccountChallengeMyLeagueInfo != null)
        {
            if (m_BeforeAccountChallengeMyLeagueInfo == null)
                m_BeforeAccountChallengeMyLeagueInfo = m_AccountChallengeMyLeagueInfo.Clone();

            else
                m_BeforeAccountChallengeMyLeagueInfo.Refresh(m_AccountChallengeMyLeagueInfo);

            m_AccountChallengeMyLeagueInfo.Refresh(leagueInfo);
        }
        else
        {
            m_BeforeAccountChallengeMyLeagueInfo = null;
            m_AccountChallengeMyLeagueInfo = new AccountDailyChallengeMyLeagueInfo(leagueInfo);
        }
    }
    
    /// <summary>
    /// Replaces the per-day scores with the list. When a day key repeats, only its first entry is
    /// kept. The before dictionary is left as it was.
    /// </summary>
    public void RefreshChallengeMyScoreInfo(List<DailyChallengeDayInfo> _list)
    {
        if (_list == null)
            return;

        m_dictChallengeMyScoreInfo.Clear();

        for(int i = 0; i < _list.Count; i++)
        {
            if(!m_dictChallengeMyScoreInfo.ContainsKey(_list[i].DayKey))
                m_dictChallengeMyScoreInfo.Add(_list[i].DayKey, new AccountDailyChallengeMusicRankingInfo(_list[i]));
        }
    }

    /// <summary>
    /// Records a new play on one day while keeping the best score. Example: with 900 stored, a new
    /// 850 leaves before at 900 and current at 900. A new 950 then leaves before at 900 and current
    /// at 950. A day seen for the first time is added with no before entry.
    /// </summary>
    public void RefreshChallengeMyScoreInfo(int _dayKey, int _score)
    {
        if (m_dictChallengeMyScoreInfo.ContainsKey(_dayKey))
        {
            if (m_dictBeforeChallengeMyScoreInfo.ContainsKey(_dayKey))
                m_dictBeforeChallengeMyScoreInfo[_dayKey].Refresh(m_dictChallengeMyScoreInfo[_dayKey]);
            else
                m_dictBeforeChallengeMyScoreInfo.Add(_dayKey, m_dictChallengeMyScoreInfo[_dayKey].Clone());

            m_dictChallengeMyScoreInfo[_dayKey].dayKey = _dayKey;
            m_dictChallengeMyScoreInfo[_dayKey].score = (m_dictChallengeMyScoreInfo[_dayKey].score < _score ? _score : m_dictChallengeMyScoreInfo[_dayKey].score);
        }
        else
        {
            m_dictChallengeMyScoreInfo.Add(_dayKey, new AccountDailyChallengeMusicRankingInfo(_score));
        }
    }

    /// <summary>
    /// A null list is treated as empty, so the flag is still set and the list is cleared. Each
    /// entry becomes an AccountChallengeRankingInfo.
    /// </summary>
    public void RefreshUserChallengeRanking(List<RankInfo> _userList)
    {
        if (_userList == null)
            _userList = new List<RankInfo>();

        isInitChallengeUserLeagueRanking = true;
        m_listUserChallengeRanking.Clear();

        for (int i = 0; i < _userList.Count; i++)
        {
            m_listUserChallengeRanking.Add(new AccountChallengeRankingInfo(_userList[i]));
        }

        // Higher score comes first, and equal scores fall back to ascending ranking. Example:
        // (1000, rank 3) and (1000, rank 1) sort as rank 1, then rank 3.
        m_listUserChallengeRanking.Sort((left, right) =>
        {
            if (left.score != right.score)
                return right.score.CompareTo(left.score);

            return left.ranking.CompareTo(right.ranking);
        }
        );

    }

    public void RefreshChallengeDayKey(int daykey)
    {
        m_currentChallengeDaykey = daykey;
    }

    public void RefreshChallengeSeasonNumber(int number)
    {
        m_currentChallengeSeasonNumber = number;
    }

    bool isInitChallengeMusicInfo;
    bool isInitChallengeUserLeagueRanking;

    public bool IsInitChallengeMusicInfo { get { return isInitChallengeMusicInfo; } }
    public bool IsInitChallengeUserLeagueRanking { get { return isInitChallengeUserLeagueRanking; } }

    public int GetCurrentSeasonNumber()
    {
        return m_currentSeasonNumber;
    }

    public void RefreshSeasonNumber(int _seasonNum)
    {
        m_currentSeasonNumber = _seasonNum;
    }

    public bool TryGetSingleMusicRankingInfo(int musicKey, out AccountSingleMusicRankingInfo accountMusicInfo)
    {
        return m_dictAccountSingleMusicRanking.TryGetValue(musicKey, out accountMusicInfo);
    }

    public bool TryGetBeforeSingleMusicRankingInfo(int musicKey, out AccountSingleMusicRankingInfo accountMusicInfo)
    {
        return m_dictBeforeAccountSingleMusicRanking.TryGetValue(musicKey, out accountMusicInfo);
    }

    public bool TryGetSingleRankingUserRecordInfo(int musicGroupKey, out SingleMusicMyInfo myInfo)
    {
        return m_dictSingleMyMusicInfo.TryGetValue(musicGroupKey, out myInfo);
    }

    public bool TryGetSingleMusicRankingUserList(int musicKey, out List<AccountRankingInfo> userList)
    {
        return m_dictUserSingleMusicRanking.TryGetValue(musicKey, out userList);
    }
    
    /// <summary>
    /// True once a leaderboard for this music key has been stored, even if that leaderboard was
    /// empty.
    /// </summary>
    public bool IsInitSingleMusicRankingUserList(int musicKey)
    {
        return m_dictUserSingleMusicRanking.ContainsKey(musicKey);
    }

    /// <summary>
    /// Returns 0 for music keys missing from the free-play table.
    /// </summary>
    public int GetSingleRankingFreeMusicCount(int musicKey)
    {
        if (m_dictFreeMusicInfo.ContainsKey(musicKey))
            return m_dictFreeMusicInfo[musicKey];

        return 0;
    }

    /// <summary>
    /// Null input leaves the previous counts in place. The new dictionary is a copy of the one
    /// passed in, so later changes to the argument are not seen here.
    /// </summary>
    public void RefreshSingleRankingFreeMusicCount(Dictionary<int, int> _info)
    {
        if (_info == null)
            return;

        m_dictFreeMusicInfo.Clear();
        m_dictFreeMusicInfo = new Dictionary<int, int>(_info);
    }

    /// <summary>
    /// Returns false when the group has no record.
    /// </summary>
    public bool IsAllcombo(int musicGroupKey)
    {
        if (m_dictSingleMyMusicInfo.ContainsKey(musicGroupKey))
            return m_dictSingleMyMusicInfo[musicGroupKey].AllCombo;

        return false;
    }

    /// <summary>
    /// The total is gold plus silver plus bronze, so counts of 2, 1 and 0 give 3. Unknown groups
    /// give 0.
    /// </summary>
    public int GetTrophyCount(int musicGroupKey)
    {
        if (m_dictSingleMyMusicInfo.ContainsKey(musicGroupKey))
            return m_dictSingleMyMusicInfo[musicGroupKey].GoldCnt + m_dictSingleMyMusicInfo[musicGroupKey].SilverCnt + m_dictSingleMyMusicInfo[musicGroupKey].BronzeCnt;

        return 0;
    }
    
    /// <summary>
    /// Searches the weekly top-five list by group key.
    /// </summary>
    public bool IsSingleRankingBest5(int musicGroupKey)
    {
        return m_listSingleRankScoreTop5.Find(r => r.musicGroupKey == musicGroupKey) != null;
    }

    /// <summary>
    /// Among the group's music keys that have an own ranking entry, picks the one whose score earns
    /// the highest grade from XtsDataManager. Keys are sorted ascending, and a later key replaces
    /// the choice only with a strictly higher grade, so the lowest key wins a tie. Example: key 11
    /// at grade A and key 12 at grade A give key 11. SSGrade ends the search at once. Returns false
    /// if no key has an entry or no grade's enum value is above None.
    /// </summary>
    public bool TryGetSingleRankingInfoForGroupTop(int musicGroupKey, out AccountSingleMusicRankingInfo accountMusicInfo)
    {
        accountMusicInfo = null;
        CommonDefine.Grade tempKey = CommonDefine.Grade.None;

        List<int> musicKeys;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeysForGroupKey(musicGroupKey, out musicKeys))
        {
            // Sorts the list returned by the lookup in place.
            musicKeys.Sort((left, right) =>
            {
                return left.CompareTo(right);
            }
            );

            for (int i = 0; i < musicKeys.Count; i++)
            {
                if (m_dictAccountSingleMusicRanking.ContainsKey(musicKeys[i]) == false)
                    continue;

                CommonDefine.Grade currentGrade =
                    MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade(musicKeys[i],
                        m_dictAccountSingleMusicRanking[musicKeys[i]].score);
                if (tempKey < currentGrade)
                {
                    tempKey = currentGrade;
                    accountMusicInfo = m_dictAccountSingleMusicRanking[musicKeys[i]];

                    if (tempKey == CommonDefine.Grade.SSGrade)
                        return true;
                }
            }
        }

        return accountMusicInfo != null;
    }

    /// <summary>
    /// Merges trophy records by music group: existing entries are refreshed and new groups are
    /// added. Null or empty input does nothing.
    /// </summary>
    public void RefreshSigleMusicMyRecordInfo(List<SingleMusicTrophyInfo> infos)
    {
        if (infos == null || infos.Count == 0)
            return;

        for (int i = 0; i < infos.Count; i++)
        {
            if (m_dictSingleMyMusicInfo.ContainsKey(infos[i].MusicGroup))
                m_dictSingleMyMusicInfo[infos[i].MusicGroup].Refresh(infos[i]);
            else
                m_dictSingleMyMusicInfo.Add(infos[i].MusicGroup, new SingleMusicMyInfo(infos[i]));
        }
    }

    /// <summary>
    /// Single-history overload of the same merge by music group. Null input is ignored.
    /// </summary>
    public void RefreshSigleMusicMyRecordInfo(SingleMusicHistInfo info)
    {
        if (info == null)
            return;

        if (m_dictSingleMyMusicInfo.ContainsKey(info.MusicGroup))
            m_dictSingleMyMusicInfo[info.MusicGroup].Refresh(info);
        else
            m_dictSingleMyMusicInfo.Add(info.MusicGroup, new SingleMusicMyInfo(info));
    }

    /// <summary>
    /// Updates the player's result for one music key. For an existing entry, the old values go into
    /// the before dictionary (cloned the first time, refreshed later) and the entry is refreshed in
    /// place. For a new key, any leftover before entry is removed first, so no stale comparison
    /// remains.
    /// </summary>
    public void RefreshSingleMusicRankInfo(RankInfo rankInfo)
    {
        if (rankInfo == null)
            return;

        AccountSingleMusicRankingInfo accountSingleMusicRankInfo;
        if (TryGetSingleMusicRankingInfo(rankInfo.MusicKey, out accountSingleMusicRankInfo))
        {
            if (!m_dictBeforeAccountSingleMusicRanking.ContainsKey(rankInfo.MusicKey))
                m_dictBeforeAccountSingleMusicRanking.Add(rankInfo.MusicKey, accountSingleMusicRankInfo.Clone());
            else
                m_dictBeforeAccountSingleMusicRanking[rankInfo.MusicKey].Refresh(accountSingleMusicRankInfo);

            accountSingleMusicRankInfo.Refresh(rankInfo);
        }
        else
        {
            if (m_dictBeforeAccountSingleMusicRanking.ContainsKey(rankInfo.MusicKey))
                m_dictBeforeAccountSingleMusicRanking.Remove(rankInfo.MusicKey);

            AddSingleRankingInfo(rankInfo);
        }
    }

    /// <summary>
    /// Replaces the leaderboard for one music key with user entries followed by friend entries,
    /// then sorts them. A null user list counts as empty, so the key is still stored. A null friend
    /// list is skipped.
    /// </summary>
    public void RefreshUserSingleMusicRanking(int musicKey, List<RankInfo> _userList, List<RankInfo> _friendList)
    {
        if (_userList == null)
            _userList = new List<RankInfo>();

        isInitSingleMusicRanking = true;

        if (m_dictUserSingleMusicRanking.ContainsKey(musicKey))
        {
            m_dictUserSingleMusicRanking[musicKey].Clear();
            m_dictUserSingleMusicRanking.Remove(musicKey);
        }

        var listInfo = new List<AccountRankingInfo>();

        for (int i = 0; i < _userList.Count; i++)
        {
            listInfo.Add(new AccountSingleMusicRankingInfo(_userList[i]));
        }

        if(_friendList != null)
        {
            for (int i = 0; i < _friendList.Count; i++)
            {
                listInfo.Add(new AccountSingleMusicRankingInfo(_friendList[i]));
            }
        }

        // Uses the same order as the other ranking lists: score descending, then ranking
        // ascending.
        listInfo.Sort((left, right) =>
        {
            if (left.score != right.score)
                return right.score.CompareTo(left.score);

            return left.ranking.CompareTo(right.ranking);
        }
        );

        m_dictUserSingleMusicRanking.Add(musicKey, listInfo);
    }

    public void RefreshSingleRankingDayKey(int _dayKey)
    {
        m_freeMusicDaykey = _dayKey;
    }

    /// <summary>
    /// Replaces the weekly top-five list with score and group key pairs. A null notify or a null
    /// list leaves both the list and the flag unchanged.
    /// </summary>
    public void RefreshScoreTop5List(SingleScoreWeeklyTopNotify listInfo)
    {
        if (listInfo == null || listInfo.ScoreWeeklyTop5 == null)
            return;

        isInitScoreListTop5 = true;
        m_listSingleRankScoreTop5.Clear();

        for (int i = 0; i < listInfo.ScoreWeeklyTop5.Count; i++)
        {
            SingleSongRankData data = new SingleSongRankData(listInfo.ScoreWeeklyTop5[i].Score, listInfo.ScoreWeeklyTop5[i].GroupKey);
            m_listSingleRankScoreTop5.Add(data);
        }
    }

    public void RefreshSingleSeasonAttrid(int attrid)
    {
        m_currentSeasonAttrId = attrid;
    }

    /// <summary>
    /// Wraps the payload and stores it only if the music key is new. When the key already exists,
    /// the stored entry is kept and the returned object is not stored.
    /// </summary>
    private AccountSingleMusicRankingInfo AddSingleRankingInfo(RankInfo musicInfo)
    {
        AccountSingleMusicRankingInfo accountSingleMusicRankInfo = new AccountSingleMusicRankingInfo(musicInfo);

        if (!m_dictAccountSingleMusicRanking.ContainsKey(musicInfo.MusicKey))
            m_dictAccountSingleMusicRanking.Add(musicInfo.MusicKey, accountSingleMusicRankInfo);

        return accountSingleMusicRankInfo;
    }

    public int SingleRankingDaykey { get { return m_freeMusicDaykey; } }

    public int SinglePlayAttrId { get { return m_currentSeasonAttrId; } }

    bool isInitSingleMusicRanking;
    public bool IsInitSingleMusicRanking { get { return isInitSingleMusicRanking; } }

    bool isInitSingleRankingInit;
    public bool IsInitSingleRankingInit { get { return isInitSingleRankingInit; } }

    bool isInitScoreListTop5;
    public bool IsInitScoreListTop5 { get { return isInitScoreListTop5; } }

    /// <summary>
    /// Reports false only after SingleClear has nulled the field and before the next score refresh.
    /// </summary>
    public bool TryGetSingleScoreRankingInfo(out AccountSingleScoreRankingInfo accountScoreInfo)
    {
        accountScoreInfo = m_AccountSingleScoreRanking;
        return accountScoreInfo != null;
    }

    public bool TryGetBeforeSingleScoreRankingInfo(out AccountSingleScoreRankingInfo accountScoreInfo)
    {
        accountScoreInfo = m_BeforeAccountSingleScoreRanking;
        return accountScoreInfo != null;
    }

    /// <summary>
    /// May return null after SingleClear, until RefreshSingleScoreBeforeSeasonRankInfo runs.
    /// </summary>
    public SingleHistInfo GetBeforeSeasonSingleScoreRankingInfo()
    {
        return m_BeforeSeasonSingleScoreRanking;
    }

    public List<AccountRankingInfo> GetSingleScoreRankingUserList()
    {
        return m_listUserSingleScoreRanking;
    }

    public List<AccountRankingInfo> GetSingleScoreRankingTopUserList()
    {
        return m_listTopUserSingleScoreRanking;
    }

    /// <summary>
    /// Sets the flag, then updates the player's score ranking. With an existing entry, its values
    /// go to the before field first (cloned the first time, refreshed on later calls). After
    /// SingleClear, a new entry is built and before is cleared.
    /// </summary>
    public void RefreshSingleScoreRankInfo(RankInfo rankInfo)
    {
        if (rankInfo == null)
            return;

        isInitSingleScoreRanking = true;

        //Refresh
        if (m_AccountSingleScoreRanking != null)
        {
            if (m_BeforeAccountSingleScoreRanking == null)
                m_BeforeAccountSingleScoreRanking = m_AccountSingleScoreRanking.Clone();

            else
                m_BeforeAccountSingleScoreRanking.Refresh(m_AccountSingleScoreRanking);

            m_AccountSingleScoreRanking.Refresh(rankInfo);
        }
        else
        {
            m_BeforeAccountSingleScoreRanking = null;
            m_AccountSingleScoreRanking = new AccountSingleScoreRankingInfo(rankInfo);
        }
    }

    /// <summary>
    /// Recreates the history object if SingleClear removed it, then copies the payload into it
    /// through Refresh.
    /// </summary>
    public void RefreshSingleScoreBeforeSeasonRankInfo(RCommon.SingleHistInfo histInfo)
    {
        if (histInfo == null)
            return;

        isInitHistSingleScoreRanking = true;

        if (m_BeforeSeasonSingleScoreRanking == null)
            m_BeforeSeasonSingleScoreRanking = new SingleHistInfo();

        {
            m_BeforeSeasonSingleScoreRanking.Refresh(histInfo);
        }
    }

    /// <summary>
    /// A null user list returns without touching the list or the flag. User entries come first,
    /// then friends, and the merged list is sorted by score descending, then ranking ascending.
    /// </summary>
    public void RefreshUserSingleScoreRanking(List<RankInfo> _userList, List<RankInfo> _friendList)
    {
        if (_userList == null)
            return;

        isInitSingleScoreRanking = true;
        m_listUserSingleScoreRanking.Clear();

        for (int i = 0; i < _userList.Count; i++)
        {
            m_listUserSingleScoreRanking.Add(new AccountSingleScoreRankingInfo(_userList[i]));
        }

        if(_friendList != null)
        {
            for(int i = 0; i < _friendList.Count; i++)
            {
                m_listUserSingleScoreRanking.Add(new AccountSingleScoreRankingInfo(_friendList[i]));
            }
        }

        m_listUserSingleScoreRanking.Sort((left, right) =>
        {
            if (left.score != right.score)
                return right.score.CompareTo(left.score);

            return left.ranking.CompareTo(right.ranking);
        }
        );
    }

    /// <summary>
    /// Replaces the top list in the order received. Null input changes nothing.
    /// </summary>
    public void RefreshTopUserSingleScoreRanking(List<RankInfo> _userList)
    {
        if (_userList == null)
            return;

        isInitTopSingleScoreRanking = true;
        m_listTopUserSingleScoreRanking.Clear();

        for (int i = 0; i < _userList.Count; i++)
        {
            m_listTopUserSingleScoreRanking.Add(new AccountSingleScoreRankingInfo(_userList[i]));
        }
    }

    bool isInitSingleScoreRanking;
    bool isInitTopSingleScoreRanking;
    bool isInitHistSingleScoreRanking;

    public bool IsInitSingleScoreRanking { get { return isInitSingleScoreRanking; } }
    public bool IsInitTopSingleScoreRanking { get { return isInitTopSingleScoreRanking; } }
    public bool IsInitHistSingleScoreRanking { get { return isInitHistSingleScoreRanking; } }

    public bool TryGetSinglePointRankingInfo(out AccountSinglePointRankingInfo accountPointInfo)
    {
        accountPointInfo = m_AccountSinglePointRanking;
        return accountPointInfo != null;
    }

    public bool TryGetBeforeSinglePointRankingInfo(out AccountSinglePointRankingInfo accountPointInfo)
    {
        accountPointInfo = m_BeforeAccountSinglePointRanking;
        return accountPointInfo != null;
    }

    public List<AccountRankingInfo> GetSinglePointRankingUserList()
    {
        return m_listUserSinglePointRanking;
    }

    public List<AccountRankingInfo> GetSinglePointRankingTopUserList()
    {
        return m_listTopUserSinglePointRanking;
    }

    /// <summary>
    /// Applies the same before/current rotation as RefreshSingleScoreRankInfo, for the point
    /// ranking. Null input is ignored.
    /// </summary>
    public void RefreshSinglePointRankInfo(RankInfo rankInfo)
    {
        if (rankInfo == null)
            return;

        //Refresh
        if (m_AccountSinglePointRanking != null)
        {
            if (m_BeforeAccountSinglePointRanking == null)
                m_BeforeAccountSinglePointRanking = m_AccountSinglePointRanking.Clone();

            else
                m_BeforeAccountSinglePointRanking.Refresh(m_AccountSinglePointRanking);

            m_AccountSinglePointRanking.Refresh(rankInfo);
        }
        else
        {
            m_BeforeAccountSinglePointRanking = null;
            m_AccountSinglePointRanking = new AccountSinglePointRankingInfo(rankInfo);
        }
    }

    /// <summary>
    /// Point-ranking counterpart of RefreshUserSingleScoreRanking, with the same null handling,
    /// merge order and sort.
    /// </summary>
    public void RefreshUserSinglePointRanking(List<RankInfo> _userList, List<RankInfo> _friendList)
    {
        if (_userList == null)
            return;

        isInitSinglePointRanking = true;
        m_listUserSinglePointRanking.Clear();

        for (int i = 0; i < _userList.Count; i++)
        {
            m_listUserSinglePointRanking.Add(new AccountSinglePointRankingInfo(_userList[i]));
        }

        if (_friendList != null)
        {
            for (int i = 0; i < _friendList.Count; i++)
            {
                m_listUserSinglePointRanking.Add(new AccountSinglePointRankingInfo(_friendList[i]));
            }
        }

        m_listUserSinglePointRanking.Sort((left, right) =>
        {
            if (left.score != right.score)
                return right.score.CompareTo(left.score);

            return left.ranking.CompareTo(right.ranking);
        }
        );
    }

    /// <summary>
    /// Replaces the top point list in the order received. Null input changes nothing.
    /// </summary>
    public void RefreshTopUserSinglePointRanking(List<RankInfo> _userList)
    {
        if (_userList == null)
            return;

        isInitTopSinglePointRanking = true;
        m_listTopUserSinglePointRanking.Clear();

        for (int i = 0; i < _userList.Count; i++)
        {
            m_listTopUserSinglePointRanking.Add(new AccountSinglePointRankingInfo(_userList[i]));
        }
    }

    bool isInitSinglePointRanking;
    bool isInitTopSinglePointRanking;
    bool isInitHistSinglePointRanking;

    public bool IsInitSinglePointRanking { get { return isInitSinglePointRanking; } }
    public bool IsInitTopSinglePointRanking { get { return isInitTopSinglePointRanking; } }
    public bool IsInitHistSinglePointRanking { get { return isInitHistSinglePointRanking; } }
}
