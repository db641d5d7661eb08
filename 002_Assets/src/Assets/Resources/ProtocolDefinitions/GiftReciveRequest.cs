using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// "GS" is the same key GiftInfo uses for GiftSrl.
	/// </summary>
	public class GiftReciveRequest : BaseRequest
	{
		/// <summary>
		/// 일반/보관함 구분
		/// </summary>
		[JG("RT")]
		public eGiftReciveType ReciveType;

		/// <summary>
		/// 선물 일련번호
		/// </summary>
		[JG("GS")]
		public long GiftSrl;
	}
}
