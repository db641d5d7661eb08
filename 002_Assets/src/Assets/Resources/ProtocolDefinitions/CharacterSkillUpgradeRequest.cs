/*
 * Request carrying only a character serial, under JSON key "CS".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterSkillUpgradeRequest : BaseRequest
	{
		[JG("CS")]
		public long CharacterSrl;
	}
}
