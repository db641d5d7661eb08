/*
 * Notify payload returning the refreshed character plus cash, gold, skill point count and the
 * remaining seconds paired with that count.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterSkillUpgradeNotify : BaseNotify
	{
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;

		[JG("RC")]
		public int RefreshCash;

		[JG("RG")]
		public int RefreshGold;

		[JG("RSP")]
		public int RefreshSkillPoint;

		[JG("RSPR")]
		public int RefreshSkillPointRemainSecond;
	}
}
