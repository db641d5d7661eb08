/*
 * Client-side holders for daily challenge and ranking data, each built from or refreshed with a
 * server record from RCommon. Most types have three parts: a constructor that reads that record, a
 * Refresh that overwrites fields in place so existing references see the new values, and a Clone
 * that returns a separate object. The ranking row types share the fields of AccountRankingInfo and
 * fill only the subset they need. Several of them store any negative rank as -1, so every unranked
 * entry carries the same value. Some constructors take the name and profile from
 * AccountManager.Instance, so those rows describe the local player rather than the record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using RCommon;

/// <summary>
/// Snapshot of one finished daily challenge season for the player, copied once from the server
/// result and never refreshed.
/// </summary>
public class AccountDailySeasonResultReward
{
    public int SeasonIndex;
    public int League;
    public int LeagueIndex;
    public int Rank;
    public long TotalScore;
    public List<RCommon.GiftInfo> Rewards;

    public AccountDailySeasonResultReward(DailyChallengeResultInfo _info)
    {
        SeasonIndex = _info.SeasonIndex;
        League = (int)_info.League;
        LeagueIndex = _info.LeagueIndex;
        Rank = _info.Rank;
        TotalScore = _info.TotalScore;
        // Copies the rewards into a new list, so later changes to the server record's list do not
        // reach this object.
        Rewards= new List<GiftInfo>(_info.Rewards);
    }
}

/// <summary>
/// Music set for one challenge day.
/// </summary>
public class AccountDailyChallengeMusicInfo
{
    public int dayKey;
    public int musicAttr;
    public List<int> musicGroupKeys;

    public AccountDailyChallengeMusicInfo(int _dayKey, int _musicAttr, List<int> _musicGroupKeys)
    {
        dayKey = _dayKey;
        musicAttr = _musicAttr;
        // Stores the caller's list itself, not a copy, so edits made to that list afterwards show
        // here too.
        musicGroupKeys = _musicGroupKeys;
    }

    public AccountDailyChallengeMusicInfo(DailyChallengeMusicInfo _info)
    {
        dayKey = _info.DayKey;
        musicAttr = _info.MusicAttribute;
        musicGroupKeys = _info.MusicGroupKeys;
    }

    /// <summary>
    /// Overwrites in place so anything holding this object sees the new day without swapping the
    /// object.
    /// </summary>
    public void Refresh(int _dayKey, int _musicAttr, List<int> _musicGroupKeys)
    {
        dayKey = _dayKey;
        musicAttr = _musicAttr;
        musicGroupKeys = _musicGroupKeys;
    }

    public void Refresh(DailyChallengeMusicInfo _info)
    {
        dayKey = _info.DayKey;
        musicAttr = _info.MusicAttribute;
        musicGroupKeys = _info.MusicGroupKeys;
    }
}

/// <summary>
/// The player's own league standing in the daily challenge.
/// </summary>
public class AccountDailyChallengeMyLeagueInfo
{
    public int league;
    public int leagueSub;
    public int ranking;
    public System.Int64 score;

    public AccountDailyChallengeMyLeagueInfo()
    {

    }

    public AccountDailyChallengeMyLeagueInfo(DailyChallengeLeagueInfo leagueInfo)
    {
        league = (int)leagueInfo.League;
        leagueSub = leagueInfo.LeagueIndex;
        // Any negative rank becomes -1; for example -3 is stored as -1 and 12 stays 12.
        ranking = (leagueInfo.Rank < 0) ? -1 : leagueInfo.Rank;
        score = leagueInfo.Score;
    }

    public AccountDailyChallengeMyLeagueInfo(int _league, int _leagueSub, int _ranking, System.Int64 _score)
    {
        league = _league;
        leagueSub = _leagueSub;
        ranking = _ranking;
        score = _score;
    }

    /// <summary>
    /// Copies another instance field by field and applies the same negative-to-minus-one rule to
    /// ranking.
    /// </summary>
    public void Refresh(AccountDailyChallengeMyLeagueInfo leagueInfo)
    {
        league = leagueInfo.league;
        leagueSub = leagueInfo.leagueSub;
        ranking = (leagueInfo.ranking < 0) ? -1 : leagueInfo.ranking;
        score = leagueInfo.score;
    }

    public void Refresh(DailyChallengeLeagueInfo leagueInfo)
    {
        league = (int)leagueInfo.League;
        leagueSub = leagueInfo.LeagueIndex;
        ranking = (leagueInfo.Rank < 0) ? -1 : leagueInfo.Rank;
        score = leagueInfo.Score;
    }

    /// <summary>
    /// All four fields are value types, so the copy shares nothing with this object.
    /// </summary>
    public AccountDailyChallengeMyLeagueInfo Clone()
    {
        return new AccountDailyChallengeMyLeagueInfo(league, leagueSub, ranking, score);
    }
}

/// <summary>
/// Ranking row for a daily challenge day; dayKey and musicKeys come from the inherited fields.
/// </summary>
public class AccountDailyChallengeMusicRankingInfo : AccountRankingInfo
{
    public AccountDailyChallengeMusicRankingInfo(int _dayKey, int _league, int _score, int _ranking, List<int> _musicKeys, string _nick, bool _isMyFriend, string _profileID, string _profileImg, int _AllowInfo)
    {
        musicKeys = _musicKeys;
        dayKey = _dayKey;
        league = _league;
        score = _score;
        ranking = _ranking;
        nick = _nick;
        profileID = _profileID;
        profileImg = _profileImg;
        isMyFriend = _isMyFriend;
        AllowInfo = _AllowInfo;
    }

    /// <summary>
    /// Fills only score and identity. dayKey, league, leagueSub and ranking keep their default of
    /// 0, and musicKeys stays the empty list from the base.
    /// </summary>
    public AccountDailyChallengeMusicRankingInfo(RankInfo rankInfo)
    {
        score = rankInfo.Score;
        nick = rankInfo.Nick;
        profileID = rankInfo.ProfileID;
        profileImg = rankInfo.ProfileImg;
        isMyFriend = rankInfo.IsFriend;
        AllowInfo = rankInfo.AllowInfo;
    }

    /// <summary>
    /// Builds the local player's own row. League data comes from the record, while name and profile
    /// come from AccountManager.Instance, the friend flag is false and AllowInfo is 1.
    /// </summary>
    public AccountDailyChallengeMusicRankingInfo(DailyChallengeLeagueInfo leagueInfo)
    {
        league = (int)leagueInfo.League;
        leagueSub = leagueInfo.LeagueIndex;
        ranking = leagueInfo.Rank;
        // The long score is narrowed to int here.
        score = (int)leagueInfo.Score;
        nick = AccountManager.Instance.NickName;
        profileID = AccountManager.Instance.ProfileID;
        profileImg = AccountManager.Instance.ProfileImg;
        isMyFriend = false;
        AllowInfo = 1;
    }

    /// <summary>
    /// Local player's row holding just a score; day, league and ranking stay 0.
    /// </summary>
    public AccountDailyChallengeMusicRankingInfo(int _score)
    {
        score = _score;
        nick = AccountManager.Instance.NickName;
        profileID = AccountManager.Instance.ProfileID;
        profileImg = AccountManager.Instance.ProfileImg;
        isMyFriend = false;
        AllowInfo = 1;
    }

    public AccountDailyChallengeMusicRankingInfo(DailyChallengeDayInfo dayInfo)
    {
        Refresh(dayInfo);
    }

    /// <summary>
    /// Sets day and score from the record and the identity from AccountManager. League, leagueSub
    /// and ranking are left as they were.
    /// </summary>
    public void Refresh(DailyChallengeDayInfo dayInfo)
    {
        dayKey = dayInfo.DayKey;
        score = (int)dayInfo.Score;
        nick = AccountManager.Instance.NickName;
        profileID = AccountManager.Instance_noneCreate.ProfileID;
        profileImg = AccountManager.Instance_noneCreate.ProfileImg;
        isMyFriend = false;
        AllowInfo = 1;
    }

    /// <summary>
    /// Updates league position and score only, keeping identity and day.
    /// </summary>
    public void Refresh(DailyChallengeLeagueInfo leagueInfo)
    {
        league = (int)leagueInfo.League;
        leagueSub = leagueInfo.LeagueIndex;
        ranking = leagueInfo.Rank;
        score = (int)leagueInfo.Score;
    }

    /// <summary>
    /// Copies day, score and identity from another row, but not league, leagueSub, ranking or
    /// musicKeys.
    /// </summary>
    public void Refresh(AccountDailyChallengeMusicRankingInfo rankInfo)
    {
        dayKey = rankInfo.dayKey;
        score = rankInfo.score;
        nick = rankInfo.nick;
        profileID = rankInfo.profileID;
        profileImg = rankInfo.profileImg;
        isMyFriend = rankInfo.isMyFriend;
        AllowInfo = rankInfo.AllowInfo;
    }

    /// <summary>
    /// The clone shares this object's musicKeys list. leagueSub is set after construction because
    /// the constructor has no parameter for it.
    /// </summary>
    public new AccountDailyChallengeMusicRankingInfo Clone()
    {
        AccountDailyChallengeMusicRankingInfo clone = new AccountDailyChallengeMusicRankingInfo(dayKey,  league,  score,  ranking,  musicKeys,  nick,  isMyFriend,  profileID,  profileImg, AllowInfo);
        clone.leagueSub = leagueSub;
        return clone;
    }
}

/// <summary>
/// Ranking row for a challenge music entry, keyed by music key and music group.
/// </summary>
public class AccountChallengeRankingInfo : AccountRankingInfo
{
    public AccountChallengeRankingInfo(int _musicKey, int _musicGroup, int _score, int _difficulty, int _ranking, string _nick, bool _isMyFriend, string _profileImg, string _profileID, int _AllowInfo, int _league)
    {
        musicKey = _musicKey;
        musicGroup = _musicGroup;
        score = _score;
        difficulty = _difficulty;
        // Negative ranks are stored as -1, as in the other ranking rows.
        ranking = (_ranking < 0) ? -1 : _ranking;
        nick = _nick;
        isMyFriend = _isMyFriend;
        profileImg = _profileImg;
        profileID = _profileID;
        AllowInfo = _AllowInfo;
        league = _league;
    }

    public AccountChallengeRankingInfo(RCommon.RankInfo musicInfo)
    {
        Refresh(musicInfo);
    }
    /// <summary>
    /// Maps a server rank record onto this row. Difficulty is not part of the mapping, so it keeps
    /// its previous value, which is 0 for a row built from a record.
    /// </summary>
    public override void Refresh(RCommon.RankInfo musicInfo)
    {
        musicKey = musicInfo.MusicKey;
        musicGroup = musicInfo.MusicGroupKey;
        score = musicInfo.Score;
        ranking = (musicInfo.Ranking < 0) ? -1 : musicInfo.Ranking;
        nick = musicInfo.Nick;
        isMyFriend = musicInfo.IsFriend;
        profileImg = musicInfo.ProfileImg;
        profileID = musicInfo.ProfileID;
        AllowInfo = musicInfo.AllowInfo;
        // The league type from the record is stored as its int value.
        league = (int)musicInfo.DailyChallengeLeagueType;	
    }

    /// <summary>
    /// Copies every field, difficulty included, unlike the record overload.
    /// </summary>
    public void Refresh(AccountChallengeRankingInfo rankInfo)
    {
        musicKey = rankInfo.musicKey;
        musicGroup = rankInfo.musicGroup;
        score = rankInfo.score;
        difficulty = rankInfo.difficulty;
        ranking = (rankInfo.ranking < 0) ? -1 : rankInfo.ranking;
        nick = rankInfo.nick;
        isMyFriend = rankInfo.isMyFriend;
        profileImg = rankInfo.profileImg;
        profileID = rankInfo.profileID;
        AllowInfo = rankInfo.AllowInfo;
        league = rankInfo.league;
    }

    public new AccountChallengeRankingInfo Clone()
    {
        return new AccountChallengeRankingInfo(musicKey, musicGroup, score, difficulty, ranking, nick, isMyFriend, profileImg, profileID, AllowInfo, league );
    }
}

/// <summary>
/// Shared fields for every ranking row type; each subclass fills only the subset it needs.
/// </summary>
public class AccountRankingInfo
{
    public int musicKey;
    public int musicGroup;
    public int score;
    public int difficulty;
    public int ranking;
    public string nick;
    public int dayKey;
    public int league;
    public int leagueSub;
    public bool isMyFriend;
    public string profileImg;
    public string profileID;
    public int AllowInfo;

    /// <summary>
    /// Starts as an empty list, so rows that never assign it still have a non-null list.
    /// </summary>
    public List<int> musicKeys = new List<int>();
    
    public AccountRankingInfo()
    {

    }
    /// <summary>
    /// Does nothing here. Subclasses that take a RankInfo override it, and their RankInfo
    /// constructors call it to fill the fields.
    /// </summary>
    public virtual void Refresh(RCommon.RankInfo rankInfo) { }
}

/// <summary>
/// Ranking row for a single music entry, with the same field mapping and -1 rank rule as
/// AccountChallengeRankingInfo.
/// </summary>
public class AccountSingleMusicRankingInfo : AccountRankingInfo
{
    public AccountSingleMusicRankingInfo(int _musicKey, int _musicGroup, int _score, int _difficulty, int _ranking, string _nick, bool _isMyFriend, string _profileImg, string _profileID, int _AllowInfo, int _league)
    {
        musicKey = _musicKey;
        musicGroup = _musicGroup;
        score = _score;
        difficulty = _difficulty;
        ranking = (_ranking < 0) ? -1 : _ranking;
        nick = _nick;
        isMyFriend = _isMyFriend;
        profileImg = _profileImg;
        profileID = _profileID;
        AllowInfo = _AllowInfo;
        league = _league;
    }

    public AccountSingleMusicRankingInfo(RCommon.RankInfo musicInfo)
    {
        Refresh(musicInfo);
    }
    /// <summary>
    /// As in the challenge row, difficulty is not taken from the record and keeps its previous
    /// value.
    /// </summary>
    public override void Refresh(RCommon.RankInfo musicInfo)
    {
        musicKey = musicInfo.MusicKey;
        musicGroup = musicInfo.MusicGroupKey;
        score = musicInfo.Score;
        ranking = (musicInfo.Ranking < 0) ? -1 : musicInfo.Ranking;
        nick = musicInfo.Nick;
        isMyFriend = musicInfo.IsFriend;
        profileImg = musicInfo.ProfileImg;
        profileID = musicInfo.ProfileID;
        AllowInfo = musicInfo.AllowInfo;
        league = (int)musicInfo.DailyChallengeLeagueType;
    }

    /// <summary>
    /// Full copy including difficulty, used to overwrite this row from another row of the same
    /// type.
    /// </summary>
    public void Refresh(AccountSingleMusicRankingInfo rankInfo)
    {
        musicKey = rankInfo.musicKey;
        musicGroup = rankInfo.musicGroup;
        score = rankInfo.score;
        difficulty = rankInfo.difficulty;
        ranking = (rankInfo.ranking < 0) ? -1 : rankInfo.ranking;
        nick = rankInfo.nick;
        isMyFriend = rankInfo.isMyFriend;
        profileImg = rankInfo.profileImg;
        profileID = rankInfo.profileID;
        AllowInfo = rankInfo.AllowInfo;
        league = rankInfo.league;
    }

    public new AccountSingleMusicRankingInfo Clone()
    {
        return new AccountSingleMusicRankingInfo(musicKey,musicGroup,score,difficulty,ranking,nick,isMyFriend,profileImg,profileID, AllowInfo, league);
    }
}

/// <summary>
/// Best score for one music group.
/// </summary>
public class SingleSongRankData
{
    public int score;
    public int musicGroupKey;

    public SingleSongRankData(int _score, int _musicGroupKey)
    {
        score = _score;
        musicGroupKey = _musicGroupKey;
    }

    public SingleSongRankData(SingleMusicTopInfo _info)
    {
        score = _info.Score;
        musicGroupKey = _info.GroupKey;
    }

    /// <summary>
    /// Keeps the higher score: with 900 stored, a record of 850 leaves 900 and one of 950 sets 950.
    /// The group key is never changed here.
    /// </summary>
    public void Refresh(SingleMusicTopInfo _info)
    {
        if(score < _info.Score)
        {
            score = _info.Score;
        }
    }
}

/// <summary>
/// Ranking row with the same fields and mapping as AccountSingleMusicRankingInfo, plus a
/// parameterless constructor that leaves every field at its default.
/// </summary>
public class AccountSingleScoreRankingInfo : AccountRankingInfo
{
    public AccountSingleScoreRankingInfo(int _musicKey, int _musicGroup, int _score, int _difficulty, int _ranking, string _nick, bool _isMyFriend, string _profileImg, string _profileID, int _AllowInfo, int _league)
    {
        musicKey = _musicKey;
        musicGroup = _musicGroup;
        score = _score;
        difficulty = _difficulty;
        ranking = (_ranking < 0) ? -1 : _ranking;
        nick = _nick;
        isMyFriend = _isMyFriend;
        profileImg = _profileImg;
        profileID = _profileID;
        AllowInfo = _AllowInfo;
        league = _league;
    }

    public AccountSingleScoreRankingInfo()
    {

    }

    public AccountSingleScoreRankingInfo(RCommon.RankInfo musicInfo)
    {
        Refresh(musicInfo);
    }
    /// <summary>
    /// Difficulty is not set from the record here either.
    /// </summary>
    public override void Refresh(RCommon.RankInfo musicInfo)
    {
        musicKey = musicInfo.MusicKey;
        musicGroup = musicInfo.MusicGroupKey;
        score = musicInfo.Score;
        ranking = (musicInfo.Ranking < 0) ? -1 : musicInfo.Ranking;
        nick = musicInfo.Nick;
        isMyFriend = musicInfo.IsFriend;
        profileImg = musicInfo.ProfileImg;
        profileID = musicInfo.ProfileID;
        AllowInfo = musicInfo.AllowInfo;
        league = (int)musicInfo.DailyChallengeLeagueType;
    }

    public void Refresh(AccountSingleScoreRankingInfo rankInfo)
    {
        musicKey = rankInfo.musicKey;
        musicGroup = rankInfo.musicGroup;
        score = rankInfo.score;
        difficulty = rankInfo.difficulty;
        ranking = (rankInfo.ranking < 0) ? -1 : rankInfo.ranking;
        nick = rankInfo.nick;
        isMyFriend = rankInfo.isMyFriend;
        profileImg = rankInfo.profileImg;
        profileID = rankInfo.profileID;
        AllowInfo = rankInfo.AllowInfo;
        league = rankInfo.league;
    }

    public new AccountSingleScoreRankingInfo Clone()
    {
        return new AccountSingleScoreRankingInfo(musicKey, musicGroup, score, difficulty, ranking, nick, isMyFriend, profileImg, profileID, AllowInfo, league);
    }
}

/// <summary>
/// Ranking row with the same fields and mapping as AccountSingleScoreRankingInfo.
/// </summary>
public class AccountSinglePointRankingInfo : AccountRankingInfo
{
    public AccountSinglePointRankingInfo(int _musicKey, int _musicGroup, int _score, int _difficulty, int _ranking, string _nick, bool _isMyFriend, string _profileImg, string _profileID, int _allowInfo, int _league)
    {
        musicKey = _musicKey;
        musicGroup = _musicGroup;
        score = _score;
        difficulty = _difficulty;
        ranking = (_ranking < 0) ? -1 : _ranking;
        nick = _nick;
        isMyFriend = _isMyFriend;
        profileImg = _profileImg;
        profileID = _profileID;
        AllowInfo = _allowInfo;
        league = _league;
    }

    public AccountSinglePointRankingInfo()
    {

    }

    public AccountSinglePointRankingInfo(RCommon.RankInfo musicInfo)
    {
        Refresh(musicInfo);
    }
    /// <summary>
    /// Difficulty is again left untouched when mapping from a record.
    /// </summary>
    public override void Refresh(RCommon.RankInfo musicInfo)
    {
        musicKey = musicInfo.MusicKey;
        musicGroup = musicInfo.MusicGroupKey;
        score = musicInfo.Score;
        ranking = (musicInfo.Ranking < 0) ? -1 : musicInfo.Ranking;
        nick = musicInfo.Nick;
        isMyFriend = musicInfo.IsFriend;
        profileImg = musicInfo.ProfileImg;
        profileID = musicInfo.ProfileID;
        AllowInfo = musicInfo.AllowInfo;
        league = (int)musicInfo.DailyChallengeLeagueType;
    }

    public void Refresh(AccountSinglePointRankingInfo rankInfo)
    {
        musicKey = rankInfo.musicKey;
        musicGroup = rankInfo.musicGroup;
        score = rankInfo.score;
        difficulty = rankInfo.difficulty;
        ranking = (rankInfo.ranking < 0) ? -1 : rankInfo.ranking;
        nick = rankInfo.nick;
        isMyFriend = rankInfo.isMyFriend;
        profileImg = rankInfo.profileImg;
        profileID = rankInfo.profileID;
        AllowInfo = rankInfo.AllowInfo;
        league = rankInfo.league;
    }

    public new AccountSinglePointRankingInfo Clone()
    {
        return new AccountSinglePointRankingInfo(musicKey, musicGroup, score, difficulty, ranking, nick, isMyFriend, profileImg, profileID, AllowInfo, league);
    }
}
