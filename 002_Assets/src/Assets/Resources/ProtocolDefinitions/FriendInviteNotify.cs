/*
 * Notify payload echoing the target profile ID with invite reward, invite count and last invite
 * time; IsInviteFriendReward is an int on the wire, not a bool.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendInviteNotify : BaseNotify
    {
		[JG("PID")]
		public string targetProfileID;
	
		[JG("IIF")]
		public int IsInviteFriendReward;

		[JG("IC")]
		public int InviteCount;

		[JG("IL")]
		public int InviteLastTime;
    }
}
