/*
 * Request sending a list of friend records under the same "FL" key as the sync notify.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendListSyncRequest : BaseRequest
	{
		[JG("FL")]
		public List<FriendListInfo> FriendList;
	}
}
