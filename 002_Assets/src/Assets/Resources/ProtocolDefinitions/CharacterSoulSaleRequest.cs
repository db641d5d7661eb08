using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Count is an int, so zero or negative values pass deserialization unchanged.
	/// </summary>
	public class CharacterSoulSaleRequest : BaseRequest
	{
		/// <summary>
		/// 판매할 캐릭터 시리얼
		/// </summary>
		[JG("CS")]
		public long CharacterSrl;

		/// <summary>
		/// 판매할 개수
		/// </summary>
		[JG("CO")]
		public int Count;
	}
}
