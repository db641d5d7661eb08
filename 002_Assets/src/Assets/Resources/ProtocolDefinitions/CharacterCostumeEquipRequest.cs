/*
 * Request carrying a character serial under "RS" and a costume key under "RK".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterCostumeEquipRequest : BaseRequest
	{
		[JG("RS")]
		public long CharacterSrl;

		[JG("RK")]
		public int CostumeKey;
	}
}
