/*
 * Notify payload reporting a finished daily challenge play: clear, all-dead and stop flags, day
 * keys, score, gold values, RankSta values, remaining time, rank before and after, league tops and
 * the previous league result.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class DailyChallengeLeaveNotify : BaseNotify
	{
		[JG("C")]
		public bool IsClear;

		[JG("IC")]
		public bool IsAllCharacterDie;

		[JG("IS")]
		public bool IsStop;

		[JG("D")]
		public int PlayDayKey;

		[JG("S")]
		public long Score;

		[JG("CD")]
		public int CurDayKey;

		[JG("SI")]
		public int SeasonIndex;

		[JG("G")]
		public int RefreshGold;

		/// <summary>
		/// Here "RG" holds the reward amount while refreshed gold sits under "G"; JSON keys are
		/// mapped per class, so the same key can mean different fields elsewhere.
		/// </summary>
		[JG("RG")]
		public int RewardGold;

		[JG("R")]
		public int RankSta;

		[JG("RR")]
		public int RankStaRefresh;

		[JG("RT")]
		public int RemainTime;

		[JG("PM")]
		public DailyChallengeLeagueInfo PreMyRank;

		[JG("RM")]
		public DailyChallengeLeagueInfo RecentMyRank;

		[JG("ML")]
		public List<RankInfo> LeagueTops;

		[JG("GR")]
		public DailyChallengeResultInfo PreLeagueResult;
	}
}
