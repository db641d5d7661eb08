/*
 * Request carrying only the target profile ID under key "PID".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendInviteRequest : BaseRequest
	{
		[JG("PID")]
		public string targetProfileID;
	}
}
