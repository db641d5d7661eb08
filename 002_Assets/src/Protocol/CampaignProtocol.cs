using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CampaignMusicRequest : BaseRequest
	{
		[JG("SK")]
		public int StageKey;
		/// <summary>
		/// 골드 대신 캐시로 다시 뽑기
		/// </summary>
		[JG("IC")]
		public bool IsCash;
	}

	public class CampaignEnterRequest : BaseRequest
	{
		[JG("SK")]
		public int StageKey;
		[JG("MK")]
		public int MusicKey;
		[JG("PS")]
		public byte PlaySlot;
	}

	public class CampaignEnterNotify : BaseNotify
	{
		[JG("RC")]
		public CampaignInfo RefreshCampaign;
		[JG("RCS")]
		public int RefreshCampaignSta;
		[JG("RCSR")]
		public int RefreshCampaignStaRemainSecond;
		[JG("ROI")]
		public OnceItemInfo RefreshOnceItemInfo;
		[JG("RG")]
		public int RefreshGold;
	}

	public class CampaignLeaveRequest : BaseRequest
	{
		[JG("SC")]
		public int Score;
		[JG("CO")]
		public int Combo;
		[JG("MI")]
		public int Miss;
		[JG("TS")]
		public int TeamStarPoint;
		[JG("IAC")]
		public bool IsAllCombo;
		[JG("IACD")]
		public bool IsAllCharacterDie;
		[JG("IMC")]
		public bool IsMissionComplete;
		[JG("IS")]
		public bool IsStop;
	}

	public class CampaignLeaveNotify : BaseNotify
	{
		[JG("RE")]
		public List<CampaignReward> Rewards;
		[JG("FR")]
		public GiftInfo FailedReward;
		[JG("SC")]
		public int StarCount;
		[JG("IC")]
		public bool IsClear;
		[JG("IAC")]
		public bool IsAllCharacterDie;
		[JG("IMC")]
		public bool IsMissionComplete;
		[JG("IS")]
		public bool IsStop;
		[JG("RL")]
		public int RefreshLevel;
		[JG("RE2")]
		public int RefreshExp;
		[JG("RG")]
		public int RefreshGold;
		[JG("RC")]
		public int RefreshCash;
		[JG("RH")]
		public int RefreshHonor;
		[JG("RSP")]
		public int RefreshSkillPoint;
		[JG("RSPR")]
		public int RefreshSkillPointRemainSecond;
		[JG("RCS")]
		public int RefreshCampaignSta;
		[JG("RCSR")]
		public int RefreshCampaignStaRemainSecond;
		[JG("RSRS")]
		public int RefreshSingleRankingSta;
		[JG("RSRSR")]
		public int RefreshSingleRankingStaRemainSecond;
		[JG("RCN")]
		public CampaignInfo RefreshCampaign;
		[JG("RS")]
		public StageInfo RefreshStage;
		[JG("RCR")]
		public List<CharacterInfo> RefreshCharacters;
		[JG("RI")]
		public List<ItemInfo> RefreshItems;
		[JG("RM")]
		public MusicInfo RefreshMusic;
		[JG("RA")]
		public ActInfo RefreshAct;
	}

	/// <summary>
	/// 클리어 보상 상자 하나 (Number: 상자 번호)
	/// </summary>
	[ProtocolMember]
	public class CampaignReward
	{
		[JG("NU")]
		public int Number;
		[JG("TY")]
		public eRewardType Type;
		[JG("VA")]
		public int Value;
		[JG("CO")]
		public int Count;
	}

	/// <summary>
	/// 결과 보상 상자 다시 뽑기 (캐시)
	/// </summary>
	public class CampaignBonusRequest : BaseRequest
	{
	}

	public class CampaignBonusNotify : BaseNotify
	{
		[JG("RE")]
		public CampaignReward Reward;
		[JG("RG")]
		public int RefreshGold;
		[JG("RC")]
		public int RefreshCash;
		[JG("RH")]
		public int RefreshHonor;
		[JG("RSP")]
		public int RefreshSkillPoint;
		[JG("RSPR")]
		public int RefreshSkillPointRemainSecond;
		[JG("RCN")]
		public CampaignInfo RefreshCampaign;
		[JG("RCR")]
		public CharacterInfo RefreshCharacter;
		[JG("RI")]
		public ItemInfo RefreshItem;
	}

	public class CampaignActRewardRequest : BaseRequest
	{
		[JG("AK")]
		public int ActKey;
		[JG("RSC")]
		public int RewardStarCount;
	}

	public class CampaignActRewardNotify : BaseNotify
	{
		[JG("RA")]
		public ActInfo RefreshAct;
		[JG("RG")]
		public int RefreshGold;
		[JG("RC")]
		public int RefreshCash;
		[JG("RH")]
		public int RefreshHonor;
		[JG("RSP")]
		public int RefreshSkillPoint;
		[JG("RSPR")]
		public int RefreshSkillPointRemainSecond;
		[JG("RCR")]
		public CharacterInfo RefreshCharacter;
		[JG("RI")]
		public ItemInfo RefreshItem;
	}
}
