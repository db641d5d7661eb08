/*
 * Request carrying the serial of one character to upgrade, under JSON key "CS".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterUpgradeRequest : BaseRequest
	{
		/// <summary>
		/// 캐릭터 시리얼
		/// </summary>
		[JG("CS")]
		public long CharacterSrl;
	}
}
