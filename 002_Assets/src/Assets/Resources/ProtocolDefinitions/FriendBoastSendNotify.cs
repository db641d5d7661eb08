/*
 * Notify payload echoing the target profile ID with daily boast and message counts, the last boast
 * send time and a daily refresh value.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendBoastSendNotify : BaseNotify
    {
		[JG("PID")]
		public string targetProfileID;

		[JG("DBC")]
		public int DaillyBoastCount;

		[JG("DMC")]
		public int DaillyMessageCount;

		[JG("BSL")]
		public int BoastSendLastTime;

		[JG("E")]
		public int DailyRefreshDate;
	}
}
