/*
 * Notify payload returning the league top list, the caller's league standing and a remaining time
 * value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class DailyChallengeRankNotify : BaseNotify
	{
		[JG("LT")]
		public List<RankInfo> LeagueTops;

		[JG("L")]
		public DailyChallengeLeagueInfo MyLeagueInfo;

		[JG("R")]
		public int RemainTime;
	}
}
