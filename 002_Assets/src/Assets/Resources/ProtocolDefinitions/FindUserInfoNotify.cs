using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Same "RFI" key and type as FriendUserInfoNotify.RefreshFriendInfo.
	/// </summary>
	public class FindUserInfoNotify : BaseNotify
    {
		/// <summary>
		/// 검색한 ProfileID
		/// </summary>
		[JG("PID")]
		public string ProfileID;

		/// <summary>
		/// 친구정보
		/// </summary>
		[JG("RFI")]
		public FriendListInfo RefreshFriendInfo;
    }
}
