/*
 * Notify payload carrying a list of friend records under JSON key "FL".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendListSyncNotify : BaseNotify
	{
		[JG("FL")]
		public List<FriendListInfo> FriendList;
	}
}
