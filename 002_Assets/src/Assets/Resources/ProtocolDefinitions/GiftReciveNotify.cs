/*
 * Notify payload sent after a gift is received: the refreshed gift list and count, the rewards
 * granted, and refreshed currencies, stamina values with their remaining seconds, characters,
 * items, once-items and gacha tickets. Keys run from "A" to "O" in field order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class GiftReciveNotify : BaseNotify
	{
		/// <summary>
		/// 갱신 정보
		/// </summary>
		[JG("A")]
		public List<GiftInfo> RefreshGiftInfos;

		/// <summary>
		/// Each granted reward as a type, value and count record.
		/// </summary>
		[JG("B")]
		public List<GiftItemReward> Rewards;

		[JG("C")]
		public int RefreshGiftCount;

		[JG("D")]
		public int RefreshGold;

		[JG("E")]
		public int RefreshCash;

		[JG("F")]
		public int RefreshHonor;

		[JG("G")]
		public int RefreshCampaignSta;

		[JG("H")]
		public int RefreshCampaignStaRemainSecond;

		[JG("I")]
		public int RefreshSingleRankingSta;

		[JG("J")]
		public int RefreshSingleRankingStaRemainSecond;

		[JG("K")]
		public List<CharacterInfo> RefreshCharacters;

		[JG("L")]
		public List<ItemInfo> RefreshItems;

		[JG("M")]
		public OnceItemInfo RefreshOnceItemInfo;

		[JG("N")]
		public int RefreshGachaTicket;

		[JG("O")]
		public int RefreshGachaSpecialTicket;
	}
}
