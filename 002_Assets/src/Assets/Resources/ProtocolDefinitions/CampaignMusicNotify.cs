/*
 * Notify payload carrying refreshed cash, gold and stage values, each sent under the short JSON
 * key its attribute names.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CampaignMusicNotify : BaseNotify
	{
		[JG("RC")]
		public int RefreshCash;
		[JG("RG")]
		public int RefreshGold;
		[JG("RS")]
		public StageInfo RefreshStage;
	}
}
