/*
 * Holds the player's own single-music record and past season results, each copied from server
 * records in RCommon. Refresh overwrites an object in place, but the trophy overload touches only
 * the group and the gold, silver and bronze counts.
 */
using UnityEngine;
using RCommon;

public class SingleMusicMyInfo
{
    public int musicGroupKey;
    public int score;   //서버 패킷
    public bool AllCombo;
    public int GoldCnt;
    public int SilverCnt;
    public int BronzeCnt;

    public SingleMusicMyInfo(int _musicGroupKey, int _score, bool _AllCombo, int _GoldCnt, int _SilverCnt, int _BronzeCnt)
    {
        musicGroupKey = _musicGroupKey;

        score = _score;
        AllCombo = _AllCombo;
        GoldCnt = _GoldCnt;
        SilverCnt = _SilverCnt;
        BronzeCnt = _BronzeCnt;
    }

    /// <summary>
    /// When built from trophy data alone, score and AllCombo keep their defaults of 0 and false.
    /// </summary>
    public SingleMusicMyInfo(SingleMusicTrophyInfo _info)
    {
        Refresh(_info);
    }

    public SingleMusicMyInfo(SingleMusicHistInfo _info)
    {
        Refresh(_info);
    }

    public SingleMusicMyInfo Clone()
    {
        return new SingleMusicMyInfo(musicGroupKey, score, AllCombo, GoldCnt, SilverCnt, BronzeCnt);
    }

    public void Refresh(SingleMusicMyInfo _info)
    {
        musicGroupKey = _info.musicGroupKey;
        score = _info.score;
        AllCombo = _info.AllCombo;
        GoldCnt = _info.GoldCnt;
        SilverCnt = _info.SilverCnt;
        BronzeCnt = _info.BronzeCnt;
    }

    public void Refresh(SingleMusicHistInfo _info)
    {
        musicGroupKey = _info.MusicGroup;
        score = _info.Score;
        AllCombo = _info.AllCombo;
        GoldCnt = _info.GoldCnt;
        SilverCnt = _info.SilverCnt;
        BronzeCnt = _info.BronzeCnt;
    }

    /// <summary>
    /// Leaves score and AllCombo as they were, so a trophy update does not erase a score set from
    /// history data.
    /// </summary>
    public void Refresh(SingleMusicTrophyInfo _info)
    {
        musicGroupKey = _info.MusicGroup;
        GoldCnt = _info.GoldCnt;
        SilverCnt = _info.SilverCnt;
        BronzeCnt = _info.BronzeCnt;
    }
}
/// <summary>
/// Shares its name with RCommon.SingleHistInfo. Within this file the bare name means this class, so
/// the server type is written with its namespace.
/// </summary>
public class SingleHistInfo
{
    public int SeasonNum;
    public int Rank;
    public int Score;
    public int Reward;

    public SingleHistInfo(int _SeasonNum, int _Rank, int _Score, int _Reward)
    {
        SeasonNum = _SeasonNum;
        Rank = _Rank;
        Score = _Score;
        Reward = _Reward;
    }

    /// <summary>
    /// All four fields stay 0.
    /// </summary>
    public SingleHistInfo()
    {

    }

    public SingleHistInfo(RCommon.SingleHistInfo _info)
    {
        SeasonNum = _info.SeasonNum;
        Rank = _info.Rank;
        Score = _info.Score;
        Reward = _info.Reward;
    }

    public void Refresh(RCommon.SingleHistInfo _info)
    {
        SeasonNum = _info.SeasonNum;
        Rank = _info.Rank;
        Score = _info.Score;
        Reward = _info.Reward;
    }
}
