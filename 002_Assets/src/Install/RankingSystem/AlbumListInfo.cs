/*
 * Describes one album entry in the song list: its songs, which difficulties are unlocked as a bit
 * mask, and the player's ranking, combo and trophy state. The first Get builds an entry for a
 * single song from the music manager and the ranking manager. The second Get builds a daily
 * challenge entry for a list of songs with every difficulty open. GetUnlockState derives the mask,
 * and the key getters turn the stored songs into group keys or music keys.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using ProtoBuf;

public partial class AlbumListInfo
{
	/// <summary>
	/// Bit flags in which difficulty n uses bit n-1, so All is 31.
	/// </summary>
	public enum UnlockType
	{
		None = 0,
		Easy = 1 ,
		Normal = 1 << 1,
		Hard = 1 << 2,
		Pro = 1 << 3,
		Legend = 1 << 4,
		All = Easy | Normal | Hard | Pro | Legend
	}

	public List<XtsDataManager.MusicInfo> musicInfo = new List<XtsDataManager.MusicInfo>();
	public ObscuredInt unlock_state = 0;

	public AccountSingleMusicRankingInfo singleRanking_data = null;

	public AccountDailyChallengeMusicRankingInfo challengeRanking_data = null;

	public int dayKey = 0;

	public int attri = 0;

	public bool isLegend = false;

	public bool isBest5 = false;

	public bool isFreeSong = false;

	public bool isAllcombo = false;

	public int trophyCount = 0;

	public static AlbumListInfo Get(XtsDataManager.MusicInfo musicInfo, bool _isFreeSong = false)
	{
		AlbumListInfo retInfo = new AlbumListInfo();

		retInfo.isFreeSong = _isFreeSong;

		retInfo.musicInfo.Add(musicInfo);
		retInfo.unlock_state = (ObscuredInt)GetUnlockState(musicInfo, out retInfo.isLegend);

		// The attribute depends on the current season and is looked up only in single ranking
		// mode; otherwise it stays 0.
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			// 속성
            retInfo.attri = MonoSingleton<XtsDataManager>.Instance.GetSingleRankAttr(Singleton<AccountRankingManager>.Instance.GetCurrentSeasonNumber(), musicInfo.iMusicGroupKey);
		}
		retInfo.isAllcombo = Singleton<AccountRankingManager>.Instance.IsAllcombo(musicInfo.iMusicGroupKey);
		retInfo.trophyCount = Singleton<AccountRankingManager>.Instance.GetTrophyCount(musicInfo.iMusicGroupKey);

		retInfo.isBest5 = Singleton<AccountRankingManager>.Instance.IsSingleRankingBest5(musicInfo.iMusicGroupKey);
		Singleton<AccountRankingManager>.Instance.TryGetSingleRankingInfoForGroupTop(musicInfo.iMusicGroupKey, out retInfo.singleRanking_data);

		// Free songs override the computed values, with every difficulty unlocked and best-five
		// turned off.
		if(_isFreeSong)
		{
			retInfo.isBest5 = false;
			retInfo.unlock_state = (ObscuredInt)(int)UnlockType.All;
		}

		return retInfo;
	}

	public static AlbumListInfo Get(List<XtsDataManager.MusicInfo> musicInfo, int daykey, int _attri)
	{
		AlbumListInfo retInfo = new AlbumListInfo();
		retInfo.isLegend = false;
		retInfo.isBest5 = false;
		retInfo.isFreeSong = false;
		retInfo.isAllcombo = false;
		retInfo.trophyCount = 0;
		// Keeps the caller's list itself rather than a copy, so later changes to that list show up
		// in this entry.
		retInfo.musicInfo = musicInfo;
		retInfo.unlock_state = (ObscuredInt)(int)UnlockType.All;
		retInfo.dayKey = daykey;
		retInfo.attri = _attri;

		// Fills the challenge ranking data for this day key when the manager has it.
		Singleton<AccountRankingManager>.Instance.TryGetDailyChallengeMyMusicInfo(daykey, out retInfo.challengeRanking_data);
		return retInfo;
	}

	public static int GetUnlockState(XtsDataManager.MusicInfo musicInfo, out bool isSpecial)
	{
		isSpecial = false;

		// A positive store unlock end value opens every difficulty without checking per-difficulty
		// records.
		if (Singleton<AccountMusicManager>.Instance.GetStoreUnlockSongEnd(musicInfo.iMusicGroupKey) > 0)
		{
			return (int)UnlockType.All;
		}

		int tRet = 0;

		// Example: a DefaultSingle song starts at 3 (Easy and Normal); a record for difficulty 4
		// adds 8, giving 11.
		if (musicInfo.eSongUnlockFlag == CommonDefine.SongUnlockFlag.DefaultSingle)
			tRet = (int)UnlockType.Easy | (int)UnlockType.Normal;

		// Difficulties 1 to 5 map to bits 0 to 4, and a bit is added only where the player has a
		// music record for this group.
		for (int i = 1; i < 6; ++i)
		{
			AccountMusicInfo info = Singleton<AccountMusicManager>.Instance.GetMusicInfo(musicInfo.iMusicGroupKey, (CommonDefine.SongDifficult)i);
			if (info == null) continue;

			tRet |= 1 << (i - 1);
		}

		return tRet;
	}

	public List<int> GetGroupKeys()
	{
		List<int> retKeys = new List<int>();

		// One key per stored song, in the same order; an empty list gives an empty result.
		for (int i = 0; i < musicInfo.Count; ++i)
			retKeys.Add(musicInfo[i].iMusicGroupKey);

		return retKeys;
	}

	public List<int> GetMusicKeys()
	{
		List<int> retKeys = new List<int>();

		for (int i = 0; i < musicInfo.Count; ++i)
			retKeys.Add(musicInfo[i].iMusicKey);

		return retKeys;
	}
}
