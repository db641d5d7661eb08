/*
 * Notify payload returning one refreshed character record under the JSON key "RCI".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterCostumeEquipNotify : BaseNotify
	{
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;
	}
}
