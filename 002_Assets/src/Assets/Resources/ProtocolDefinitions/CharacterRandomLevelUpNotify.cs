/*
 * Notify payload returning the refreshed character record and the refreshed cash balance.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterRandomLevelUpNotify : BaseNotify
	{
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;

		[JG("RC")]
		public int RefreshCash;
	}
}
