/*
 * Notify payload returning RankSta, RankStaRefresh and the refreshed cash balance.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class DailyChallengeEnterNotify : BaseNotify
	{
		[JG("R")]
		public int RankSta;

		[JG("RR")]
		public int RankStaRefresh;

		[JG("C")]
		public int RefreshCash;
	}
}
