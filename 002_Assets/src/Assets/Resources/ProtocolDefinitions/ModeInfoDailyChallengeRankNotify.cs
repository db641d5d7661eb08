/*
 * Notify payload for the daily challenge mode: season index, day key, per-day music list, the
 * caller's league standing, per-day scores, remaining time and the previous league result.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class ModeInfoDailyChallengeRankNotify : BaseNotify
	{
		[JG("S")]
		public int SeasonIndex;

		[JG("D")]
		public int DayKey;

		[JG("SL")]
		public List<DailyChallengeMusicInfo> MusicList;

		[JG("L")]
		public DailyChallengeLeagueInfo MyLeagueInfo;

		[JG("ML")]
		public List<DailyChallengeDayInfo> MyDayInfos;

		[JG("R")]
		public int RemainTime;

		[JG("GR")]
		public DailyChallengeResultInfo PreLeagueResult;
	}
}
