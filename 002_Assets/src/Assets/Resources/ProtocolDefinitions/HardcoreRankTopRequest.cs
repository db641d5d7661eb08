/*
 * Request giving a rank type, how many top entries to return, and a music group key and music key.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class HardcoreRankTopRequest : BaseRequest
    {
		[JG("RT")]
		public eRankType RankType;

		[JG("RTC")]
		public int RankTopCount;

		[JG("RGK")]
		public int MusicGroupKey;

		[JG("RK")]
		public int MusicKey;
	}
}
