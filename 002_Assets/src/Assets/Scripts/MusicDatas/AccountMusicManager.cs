/*
 * Keeps the player's per-music scores from the server in a singleton, keyed by music key. Login
 * rebuilds all state from the full list, and RefreshMusicInfo then applies single updates. Before
 * it overwrites a known music, RefreshMusicInfo saves the old value into a separate "before"
 * table, so both the old and the new value can be read afterwards. Adding a music also marks its
 * music group as unlocked, using XtsDataManager to map the music to its group.
 * CheckNewUnlockedMusic queues groups that were cleared but are not yet unlocked until
 * GetNewUnlockedMusics drains them, and a further table holds store-unlocked groups with an end
 * date.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RCommon;

/// <summary>
/// Score for one music key as sent by the server.
/// </summary>
public class AccountMusicInfo
{
    public int musicKey; //서버 패킷
    public int score;   //서버 패킷
    public AccountMusicInfo(int _musicKey, int _score)
    {
        musicKey = _musicKey;
        score = _score;
    }
    public AccountMusicInfo(MusicInfo musicInfo)
    {
        Refresh(musicInfo);
    }

    //갱신
    public void Refresh(MusicInfo musicInfo)
    {
        musicKey = musicInfo.MusicKey;
        score = musicInfo.Score;
    }

    public void Refresh(AccountMusicInfo musicInfo)
    {
        musicKey = musicInfo.musicKey;
        score = musicInfo.score;
    }

    public AccountMusicInfo Clone()
    {
        return new AccountMusicInfo(musicKey, score);
    }
}

public class AccountMusicManager : Singleton<AccountMusicManager>
{
    List<int> m_vUnlockMusicGroupKey = new List<int>();
    List<int> m_vNewUnlockedMusicGroupKey = new List<int>();
    Dictionary<int, RCommon.StoreMusicInfo> m_dicStoreUnlockMusic = new Dictionary<int, RCommon.StoreMusicInfo>();
    Dictionary<int, AccountMusicInfo> m_dictAccountMusic = new Dictionary<int, AccountMusicInfo>();
    Dictionary<int, AccountMusicInfo> m_dictBeforeAccountMusic = new Dictionary<int, AccountMusicInfo>();

    /// <summary>
    /// Dictionary.Add throws if the key is already present, so this is only reached for new keys:
    /// RefreshMusicInfo checks first, and Login clears first. The group is recorded once, and only
    /// if XtsDataManager knows the music.
    /// </summary>
    private AccountMusicInfo AddMusicInfo(MusicInfo musicInfo)
    {
        var accountMusicInfo = new AccountMusicInfo(musicInfo);
        m_dictAccountMusic.Add(musicInfo.MusicKey, accountMusicInfo);
        XtsDataManager.MusicInfo outMusicInfo;
        if (XtsDataManager.Instance.TryGetMusicInfo(musicInfo.MusicKey, out outMusicInfo))
        {
            if (IsUnlockMusicGroup(outMusicInfo.iMusicGroupKey) == false)
            {
                m_vUnlockMusicGroupKey.Add(outMusicInfo.iMusicGroupKey);
            }
        }
        return accountMusicInfo;
    }

    /// <summary>
    /// Empties all five collections, including pending new unlocks and store unlock data.
    /// </summary>
    private void Clear()
    {
        m_vNewUnlockedMusicGroupKey.Clear();
        m_vUnlockMusicGroupKey.Clear();
        m_dictAccountMusic.Clear();
        m_dictBeforeAccountMusic.Clear();
        m_dicStoreUnlockMusic.Clear();
    }

    /// <summary>
    /// Clears first, so a repeated login replaces state instead of merging. A list containing the
    /// same music key twice makes AddMusicInfo throw.
    /// </summary>
    public void Login(List<MusicInfo> Musics)
    {
        Clear();
        foreach (MusicInfo music in Musics)
        {
            AddMusicInfo(music);
        }
    }

    public void RefreshMusicInfo(MusicInfo musicInfo)
    {
        if (musicInfo == null)
            return;

        AccountMusicInfo accountMusicInfo;
        if (TryGetMusicInfo(musicInfo.MusicKey, out accountMusicInfo))
        {
            // The first update of a key stores a clone, and later updates overwrite that clone in
            // place. The before entry therefore always holds the value from just before the latest
            // update.
            if(false == m_dictBeforeAccountMusic.ContainsKey(musicInfo.MusicKey))
                m_dictBeforeAccountMusic.Add(musicInfo.MusicKey, accountMusicInfo.Clone());
            else
            {
                m_dictBeforeAccountMusic[musicInfo.MusicKey].Refresh(accountMusicInfo);
            }
            // The live entry is overwritten only after the old value has been saved.
            accountMusicInfo.Refresh(musicInfo);
        }
        else
        {
            // A music seen for the first time gets no before entry, so TryGetBeforeMusicInfo
            // returns false for it.
            AddMusicInfo(musicInfo);
        }
    }

    /// <summary>
    /// Only cleared plays count, and music unknown to XtsDataManager is ignored. AddMusicInfo marks
    /// a group unlocked, so a group is only reported if this runs before the cleared music is added
    /// through RefreshMusicInfo.
    /// </summary>
    public void CheckNewUnlockedMusic(bool is_clear, int musicKey)
    {
        if (is_clear == false)
            return;

        XtsDataManager.MusicInfo musicInfo;
        if (XtsDataManager.Instance.TryGetMusicInfo(musicKey, out musicInfo))
        {
            //아이템으로 잠금해제되는 곡은 보통, 어려움은 언락체크를 하지 않습니다.
            if (musicInfo.eSongUnlockFlag == CommonDefine.SongUnlockFlag.DefaultSingle &&
                (musicInfo.eSongDifficult == CommonDefine.SongDifficult.Easy ||
                 musicInfo.eSongDifficult == CommonDefine.SongDifficult.Normal))
            {
                return;
            }

            if (true == IsUnlockMusicGroup(musicInfo.iMusicGroupKey))
                return;

            // Duplicates are skipped, so each group is queued at most once until drained.
            if(false == m_vNewUnlockedMusicGroupKey.Contains(musicInfo.iMusicGroupKey))
                m_vNewUnlockedMusicGroupKey.Add(musicInfo.iMusicGroupKey);
        }
    }

    /// <summary>
    /// Drains the queue: a second call with no new clears in between returns an empty array.
    /// </summary>
    public int[] GetNewUnlockedMusics()
    {
        int[] result = m_vNewUnlockedMusicGroupKey.ToArray();
        m_vNewUnlockedMusicGroupKey.Clear();
        return result;
    }

    public bool TryGetMusicInfo(int musicKey, out AccountMusicInfo accountMusicInfo)
    {
        return m_dictAccountMusic.TryGetValue(musicKey, out accountMusicInfo);
    }

    public bool TryGetBeforeMusicInfo(int musicKey, out AccountMusicInfo accountMusicInfo)
    {
        return m_dictBeforeAccountMusic.TryGetValue(musicKey, out accountMusicInfo);
    }

    public bool IsUnlockMusicGroup(int musicGroupKey)
    {
        return m_vUnlockMusicGroupKey.Contains(musicGroupKey);
    }

    /// <summary>
    /// Returns 0 when no matching record exists, or for a campaign type not handled below.
    /// </summary>
    public int GetHighScore(int musicGroupKey, CommonDefine.CampaignActType campaignActType)
    {
        //ex) 핑크, 빨강 , 최대점수만 받는다.
        int output = 0;
        AccountMusicInfo accountMusicInfo;
        XtsDataManager.MusicInfo musicInfo = null;
        XtsDataManager.Instance.TryGetMusicInfo(musicGroupKey, CommonDefine.SongDifficult.Easy, out musicInfo);
        switch (campaignActType)        
        {
		// Takes the higher of the Easy and Normal scores. For example, Easy 800 and Normal 950
		// give 950, and with only Easy recorded at 800 the result is 800.
		case CommonDefine.CampaignActType.Normal:
			//핑크 또는 빨강 스코어가 높은 밸류를 받음
			if (XtsDataManager.Instance.TryGetMusicInfo(musicGroupKey, CommonDefine.SongDifficult.Easy, out musicInfo) && AccountMusicManager.Instance.TryGetMusicInfo(musicInfo.iMusicKey, out accountMusicInfo))
			{
				output = accountMusicInfo.score;
			}
			if (XtsDataManager.Instance.TryGetMusicInfo(musicGroupKey, CommonDefine.SongDifficult.Normal, out musicInfo) && AccountMusicManager.Instance.TryGetMusicInfo(musicInfo.iMusicKey, out accountMusicInfo))
			{
				output = Mathf.Max(output, accountMusicInfo.score);
			}
			break;
        case CommonDefine.CampaignActType.Hard:
            if (XtsDataManager.Instance.TryGetMusicInfo(musicGroupKey, CommonDefine.SongDifficult.Hard, out musicInfo) && AccountMusicManager.Instance.TryGetMusicInfo(musicInfo.iMusicKey, out accountMusicInfo))
            {
                output = Mathf.Max(output, accountMusicInfo.score);
			}
			//파랑체크 만 있으면 되는거니 파랑고름
			break;
        case CommonDefine.CampaignActType.Pro:
            if (XtsDataManager.Instance.TryGetMusicInfo(musicGroupKey, CommonDefine.SongDifficult.Pro, out musicInfo) && AccountMusicManager.Instance.TryGetMusicInfo(musicInfo.iMusicKey, out accountMusicInfo))
            {
                output = Mathf.Max(output, accountMusicInfo.score);
			}
			//노랑체크 만 있으면 되는거니 노랑룰
			break;
        }
        return output;
    }

    /// <summary>
    /// Returns null when the account has no record for that group and difficulty, since TryGetValue
    /// leaves the out value null.
    /// </summary>
    public AccountMusicInfo GetMusicInfo(int musicGroupKey, CommonDefine.SongDifficult difficult)
    {
        int musicKey = XtsDataManager.Instance.TryGetMusicKeyForGroupKey(musicGroupKey, difficult);
        AccountMusicInfo accountMusicInfo;
        AccountMusicManager.Instance.TryGetMusicInfo(musicKey, out accountMusicInfo);
        return accountMusicInfo;
    }
    /// <summary>
    /// With is_reset the table is emptied first; otherwise entries merge, and a later entry for the
    /// same group overwrites an earlier one. A null list changes nothing, not even the reset.
    /// </summary>
    public void SetStoreUnlockSong(List<RCommon.StoreMusicInfo> musics, bool is_reset)
    {
        if (null == musics)
            return;

        if (is_reset)
        {
            m_dicStoreUnlockMusic.Clear();
        }

        for(int i = 0, iend = musics.Count; i < iend; ++i)
        {
            if(m_dicStoreUnlockMusic.ContainsKey(musics[i].MusicGroupKey))
                m_dicStoreUnlockMusic[musics[i].MusicGroupKey] = musics[i];
            else
                m_dicStoreUnlockMusic.Add(musics[i].MusicGroupKey, musics[i]);
        }
    }

    /// <summary>
    /// Whole days left until the store unlock for a group ends, or 0 for a group with no entry.
    /// </summary>
    public int GetStoreUnlockSongEnd(int music_group_key)
    {
        if (m_dicStoreUnlockMusic.Count == 0)
            return 0;

        if (false == m_dicStoreUnlockMusic.ContainsKey(music_group_key))
            return 0;

		DateTime dt_end = Utility.FromUtcTime(m_dicStoreUnlockMusic[music_group_key].EndDate);
		TimeSpan ts = dt_end.ToLocalTime() - DateTime.Now;
        // TimeSpan.Days drops the partial day, so 2 days 20 hours gives 2 and less than one day
        // gives 0. An end date in the past gives a negative count, which Mathf.Max clamps to 0.
        int remain_days = ts.Days;
		return Mathf.Max(0, remain_days);
    }
}
