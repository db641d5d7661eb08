using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// 장비 슬롯 확장 (캐시)
	/// </summary>
	public class BuyItemSlotRequest : BaseRequest
	{
	}

	public class BuyItemSlotNotify : BaseNotify
	{
		[JG("RIS")]
		public byte RefreshItemSlotGrade;
		[JG("RC")]
		public int RefreshCash;
	}

	/// <summary>
	/// 게임 모드별 1회용 아이템 (골드)
	/// </summary>
	public class BuySuperOnceItemRequest : BaseRequest
	{
		[JG("MO")]
		public eGameMode Mode;
	}

	public class BuySuperOnceItemNotify : BaseNotify
	{
		[JG("RSO")]
		public int RefreshSuperOnceItem;
		[JG("RG")]
		public int RefreshGold;
	}

	public class BuySkillPointRequest : BaseRequest
	{
	}

	public class BuySkillPointNotify : BaseNotify
	{
		[JG("RSP")]
		public int RefreshSkillPoint;
		[JG("RSPR")]
		public int RefreshSkillPointRemainSecond;
		[JG("RC")]
		public int RefreshCash;
	}

	public class BuyCharacterCostumeRequest : BaseRequest
	{
		[JG("CS")]
		public long CharacterSrl;
		[JG("CK")]
		public int CostumeKey;
	}

	public class BuyCharacterCostumeNotify : BaseNotify
	{
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;
		[JG("RC")]
		public int RefreshCash;
	}
}
