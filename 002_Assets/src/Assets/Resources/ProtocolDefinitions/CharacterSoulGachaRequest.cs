/*
 * Request carrying one character serial; unlike most character requests here, its JSON key is "A".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterSoulGachaRequest : BaseRequest
    {
		/// <summary>
		/// 캐릭터 시리얼
		/// </summary>
		[JG("A")]
		public long CharacterSrl;
	}
}
