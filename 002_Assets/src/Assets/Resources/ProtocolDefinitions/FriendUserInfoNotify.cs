/*
 * Notify payload returning a single friend record under key "RFI".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendUserInfoNotify : BaseNotify
    {
		/// <summary>
		/// 친구정보
		/// </summary>
		[JG("RFI")]
		public FriendListInfo RefreshFriendInfo;
	}
}
