/*
 * Notify payload returning the caller's hardcore rank, the leaderboard list and a list of past
 * hardcore records.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class HardcoreRankNotify : BaseNotify
	{
		[JG("MHR")]
		public RankInfo MyHardcoreRank;

		[JG("HL")]
		public List<RankInfo> HardcoreLeaderboard;

		[JG("MHH")]
		public List<HardcoreHistInfo> MyHardcoreHistory;
	}
}
