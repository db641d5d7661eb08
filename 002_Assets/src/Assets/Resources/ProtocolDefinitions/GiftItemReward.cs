using System;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// The keys "VA" and "CO" differ from GiftInfo's "RV" and "RC" for the same value and count.
	/// </summary>
	[ProtocolMember]
	public class GiftItemReward
	{
		/// <summary>
		/// 아이템 분류
		/// </summary>
		[JG("TY")]
		public eRewardType Type;

		/// <summary>
		/// 아이템 키
		/// </summary>
		[JG("VA")]
		public int Value;

		/// <summary>
		/// 갯수
		/// </summary>
		[JG("CO")]
		public int Count;
	}
}
