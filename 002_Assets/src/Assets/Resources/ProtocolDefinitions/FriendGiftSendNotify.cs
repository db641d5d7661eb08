/*
 * Notify payload echoing the target profile ID with the daily message count, last gift send time,
 * a reward record and a daily refresh value.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendGiftSendNotify : BaseNotify
    {
		[JG("PID")]
		public string targetProfileID;

		[JG("DMC")]
		public int DaillyMessageCount;

		[JG("GSL")]
		public int GiftSendLastTime;

		[JG("D")]
		public RewardInfo Reward;

		[JG("E")]
		public int DailyRefreshDate;
	}
}
