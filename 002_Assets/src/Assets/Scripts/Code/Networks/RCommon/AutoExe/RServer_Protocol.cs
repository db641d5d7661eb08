/*
 * Declares the message bodies for the ten Temp server calls. Each XTempRequest subclasses
 * BaseRequest and is sent by the matching RServer_RequestHandler method. Each paired XTempNotify
 * subclasses BaseNotify and holds only public fields. PatchData is the one element type and is
 * carried in a list by BaseDataPatchTempNotify.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;

namespace RCommon
{
	/// <summary>
	/// Of the classes here, only PatchData carries the ProtocolMember attribute. It is not a
	/// request or notify itself but the element type of BaseDataPatchTempNotify.RefreahData.
	/// </summary>
	[ProtocolMember]
	public class PatchData
	{
		public string Name;
		public int Version;
		public string Serialize;
	}


	public class BaseDataPatchTempRequest : BaseRequest
	{
		public int VersionMax; 
	}


	public class BaseDataPatchTempNotify : BaseNotify
	{
		/// <summary>
		/// This is a reference-typed list, so it can be null as well as empty, and readers have to
		/// handle both cases.
		/// </summary>
		public List<PatchData> RefreahData; 
	}

	public class CharacterCreateTempRequest : BaseRequest
	{
		public int CharacterKey; 
		public int Soul; 
	}


	public class CharacterCreateTempNotify : BaseNotify
	{
		public CharacterInfo RefreshCharacterInfo; 
	}

	public class CharacterExpTempRequest : BaseRequest
	{
		public long CharacterSrl; 
		public int Exp; 
	}


	public class CharacterExpTempNotify : BaseNotify
	{
		public CharacterInfo RefreshCharacterInfo; 
	}

	public class GiftSendTempRequest : BaseRequest
	{
		public eGiftCategoryType GiftType; 
		public string Sender; 
		public string Subject; 
		public string Content; 
		public eGiftRewardType RewardType; 
		public int RewardValue; 
		public int RewardCount; 
		public int DelTime; 
	}


	public class GiftSendTempNotify : BaseNotify
	{
	}

	public class ItemCreateTempRequest : BaseRequest
	{
		public int ItemKey; 
		public int Count; 
	}


	public class ItemCreateTempNotify : BaseNotify
	{
		public ItemInfo RefreshItemInfo; 
	}

	public class PushApiTempRequest : BaseRequest
	{
		public string Subject; 
		public string Content; 
		public List<long> Users; 
	}


	public class PushApiTempNotify : BaseNotify
	{
	}

	public class UserGoldTempRequest : BaseRequest
	{
		public int Gold; 
	}


	public class UserGoldTempNotify : BaseNotify
	{
		public int RefreshGold; 
	}

	/// <summary>
	/// Declares no fields of its own, so any content in this request comes from BaseRequest.
	/// </summary>
	public class UserLevelUpTempRequest : BaseRequest
	{
	}


	public class UserLevelUpTempNotify : BaseNotify
	{
		public int RefreshLevel; 
		public int RefreshExp; 
	}

	public class UserStaminaGainTempRequest : BaseRequest
	{
		public eTempStaminaType Type; 
	}


	/// <summary>
	/// Its field set matches UserStaminaUseTempNotify name for name: six values, each paired with a
	/// Refresh counterpart. Changing one class without the other makes the two diverge.
	/// </summary>
	public class UserStaminaGainTempNotify : BaseNotify
	{
		public int RefreshSingleSta; 
		public int RefreshSingleStaRefresh; 
		public int RefreshRankingSta; 
		public int RefreshRankingStaRefresh; 
		public int RefreshRadioSta; 
		public int RefreshRadioStaRefresh; 
		public int RefreshPVPSta; 
		public int RefreshPVPStaRefresh; 
		public int RefreshClubMixSta; 
		public int RefreshClubMixStaRefresh; 
		public int RefreshSkillPoint; 
		public int RefreshSkillPointRefresh; 
	}

	public class UserStaminaUseTempRequest : BaseRequest
	{
		public eTempStaminaType Type; 
	}


	public class UserStaminaUseTempNotify : BaseNotify
	{
		public int RefreshSingleSta; 
		public int RefreshSingleStaRefresh; 
		public int RefreshRankingSta; 
		public int RefreshRankingStaRefresh; 
		public int RefreshRadioSta; 
		public int RefreshRadioStaRefresh; 
		public int RefreshPVPSta; 
		public int RefreshPVPStaRefresh; 
		public int RefreshClubMixSta; 
		public int RefreshClubMixStaRefresh; 
		public int RefreshSkillPoint; 
		public int RefreshSkillPointRefresh; 
	}
}
