/*
 * Serializable per-day record pairing a day key with a 64-bit score.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	[ProtocolMember]
	public class DailyChallengeDayInfo
	{
		[JG("D")]
		public int DayKey;

		[JG("S")]
		public long Score;
	}
}
