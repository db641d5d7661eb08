using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// "GS" matches GiftReciveRequest.GiftSrl. "RTE" is RemainTime while "RT" is RewardType, and
	/// "CO" is Content text here but Count in GiftItemReward.
	/// </summary>
	[ProtocolMember]
	public class GiftInfo
	{
		/// <summary>
		/// 선물 일련번호
		/// </summary>
		[JG("GS")]
		public long GiftSrl;

		/// <summary>
		/// 선물 분류
		/// </summary>
		[JG("CT")]
		public eGiftCategoryType CategoryType;

		/// <summary>
		/// 보낸사람
		/// </summary>
		[JG("SE")]
		public string Sender;

		/// <summary>
		/// 제목
		/// </summary>
		[JG("SU")]
		public string Subject;

		/// <summary>
		/// 컨텐츠
		/// </summary>
		[JG("CO")]
		public string Content;

		/// <summary>
		/// 보상 타입
		/// </summary>
		[JG("RT")]
		public eGiftRewardType RewardType;
		
		/// <summary>
		/// 보상 종류
		/// </summary>
		[JG("RV")]
		public int RewardValue;
		
		/// <summary>
		/// 보상 갯수
		/// </summary>
		[JG("RC")]
		public int RewardCount;

		/// <summary>
		/// 선물 유효 시간
		/// </summary>
		[JG("RTE")]
		public int RemainTime;
	}
}
