using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class StoreBuyRequest : BaseRequest
	{
		[JG("SK")]
		public int StoreKey;
		[JG("GUT")]
		public eStoreGachaUseType GachaUseType;
	}

	public class StoreBuyNotify : BaseNotify
	{
		[JG("RE")]
		public List<StoreItemReward> Rewards;
		[JG("RG")]
		public int RefreshGold;
		[JG("RC")]
		public int RefreshCash;
		[JG("RH")]
		public int RefreshHonor;
		[JG("RCS")]
		public int RefreshCampaignSta;
		[JG("RCSR")]
		public int RefreshCampaignStaRemainSecond;
		[JG("RSR")]
		public int RefreshSingleRankingSta;
		[JG("RSRR")]
		public int RefreshSingleRankingStaRemainSecond;
		[JG("RFGR")]
		public int RereshFreeGachaRemain;
		[JG("RFGC")]
		public int RereshFreeGachaCount;
		[JG("RFGU")]
		public int RereshFreeGachaUseRemain;
		[JG("RFGSC")]
		public int RereshFreeGachaSpecialCount;
		[JG("RFGSU")]
		public int RereshFreeGachaSpecialUseRemain;
		[JG("GTC")]
		public int GachaTicketCount;
		[JG("GSTC")]
		public int GachaSpecialTicketCount;
		[JG("RC2")]
		public List<CharacterInfo> RefreshCharacters;
		[JG("RI")]
		public List<ItemInfo> RefreshItems;
		[JG("RHB")]
		public List<int> RefreshHonorBoughts;
		[JG("REB")]
		public List<int> RefreshEventBoughts;
	}

	[ProtocolMember]
	public class StoreItemReward
	{
		[JG("Type")]
		public eRewardType Type;
		[JG("Value")]
		public int Value;
		[JG("Count")]
		public int Count;
	}

	public class StoreHonorRefreshRequest : BaseRequest
	{
		[JG("RT")]
		public eHonorRefreshType RefreshType;
	}

	public class StoreHonorRefreshNotify : BaseNotify
	{
		[JG("HL")]
		public List<StoreHonorItemInfo> HonorLists;
		[JG("HB")]
		public List<int> HonorBoughts;
		[JG("RC")]
		public int RefreshCash;
	}

	/// <summary>
	/// 명예 상점 진열 상품
	/// </summary>
	[ProtocolMember]
	public class StoreHonorItemInfo
	{
		[JG("SID")]
		public int StoreID;
		[JG("TY")]
		public eRewardType Type;
		[JG("VA")]
		public int Value;
		[JG("CO")]
		public int Count;
		[JG("PR")]
		public int Price;
	}

	public class StoreMoneyBuyStartRequest : BaseRequest
	{
		[JG("MT")]
		public eMarketType MarketType;
		[JG("SK")]
		public int StoreKey;
	}

	public class StoreMoneyBuyStartNotify : BaseNotify
	{
		[JG("PT")]
		public string PurchaseToken;
		[JG("SI")]
		public StoreMoneyInfo StoreInfo;
	}

	/// <summary>
	/// 현금 상품 (결제 시작 때 받는다)
	/// </summary>
	[ProtocolMember]
	public class StoreMoneyInfo
	{
		[JG("SK")]
		public int StoryKey;
		[JG("IT")]
		public List<StoreItemInfo> Items;
		[JG("VA")]
		public int Value;
		[JG("IR")]
		public bool IsRepurchase;
		[JG("IM")]
		public bool IsMonthly;
	}

	[ProtocolMember]
	public class StoreItemInfo
	{
		[JG("TY")]
		public eRewardType Type;
		[JG("VA")]
		public int Value;
		[JG("CO")]
		public int Count;
		[JG("D")]
		public eGiftRewardType GiftType;
		[JG("E")]
		public int GiftValue;
		[JG("F")]
		public int GiftCount;
	}

	/// <summary>
	/// 마켓 결제가 끝난 뒤 영수증 확인
	/// </summary>
	public class StoreMoneyBuyEndRequest : BaseRequest
	{
		[JG("A")]
		public eMarketType MarketType;
		[JG("B")]
		public string PurchaseToken;
		[JG("C")]
		public string receiptSignature;
		[JG("D")]
		public string originalJson;
	}

	public class StoreMoneyBuyEndNotify : BaseNotify
	{
		[JG("A")]
		public List<StoreItemInfo> Rewards;
		[JG("B")]
		public int RefreshGold;
		[JG("C")]
		public int RefreshCash;
		[JG("D")]
		public int RefreshHonor;
		[JG("E")]
		public int RefreshCampaignSta;
		[JG("F")]
		public int RefreshCampaignStaRemainSecond;
		[JG("G")]
		public int RefreshSingleRankingSta;
		[JG("H")]
		public int RefreshSingleRankingStaRemainSecond;
		[JG("I")]
		public int RereshFreeGachaRemain;
		[JG("J")]
		public int RereshFreeGachaCount;
		[JG("K")]
		public int RereshFreeGachaUseRemain;
		[JG("L")]
		public int RereshFreeGachaSpecialCount;
		[JG("M")]
		public int RereshFreeGachaSpecialUseRemain;
		[JG("N")]
		public int GachaTicketCount;
		[JG("O")]
		public int GachaSpecialTicketCount;
		[JG("P")]
		public List<CharacterInfo> RefreshCharacters;
		[JG("Q")]
		public List<ItemInfo> RefreshItems;
		[JG("R")]
		public List<int> RefreshHonorBoughts;
		[JG("S")]
		public List<int> RefreshEventBoughts;
		[JG("T")]
		public List<StoreMusicInfo> RefreshStoreMusics;
		[JG("U")]
		public List<StorePeriodInfo> RefreshStorePeriods;
		[JG("V")]
		public int RefreshVipPoint;
	}

	/// <summary>
	/// 보관함에서 받기 (GiftRecive 와 같은 모양)
	/// </summary>
	public class StorageReceiveRequest : BaseRequest
	{
		[JG("RT")]
		public eGiftReciveType ReciveType;
		[JG("GS")]
		public long GiftSrl;
	}

	public class StorageReceiveNotify : BaseNotify
	{
		[JG("A")]
		public List<GiftInfo> RefreshGiftInfos;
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
