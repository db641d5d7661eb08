/*
 * Serializable final league result: season, league type and index, rank, a 64-bit total score and
 * a list of gift rewards.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	[ProtocolMember]
	public class DailyChallengeResultInfo
	{
		[JG("SI")]
		public int SeasonIndex;
		
		[JG("L")]
		public eLeagueType League;

		[JG("I")]
		public int LeagueIndex;

		[JG("R")]
		public int Rank;

		[JG("S")]
		public long TotalScore;

		[JG("GL")]
		public List<GiftInfo> Rewards;
	}
}
