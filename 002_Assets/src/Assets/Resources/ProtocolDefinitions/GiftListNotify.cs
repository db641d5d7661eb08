/*
 * Notify payload carrying two gift lists: regular gifts under "GI" and the storage list under "B".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class GiftListNotify : BaseNotify
	{
		[JG("GI")]
		public List<GiftInfo> GiftInfos;

		/// <summary>
		/// 보관함 리스트
		/// </summary>
		[JG("B")]
		public List<GiftInfo> StorageInfos;
	}
}
