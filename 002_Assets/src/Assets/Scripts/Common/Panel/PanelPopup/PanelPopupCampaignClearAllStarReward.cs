/*
 * Fills one reward preview from a star-reward record. The reward type decides which one of four
 * child groups (soul, character, money, item) is made visible, and then that group's icon and
 * count are filled. Cash, gold and honor rewards share the money group and differ only in the
 * sprite name, which comes from one of the three configurable fields. Character and item icons
 * come from lookups by RewardValue. When a lookup fails, the group stays visible with whatever
 * texture it held before.
 */
using UnityEngine;

public class PanelPopupCampaignClearAllStarReward : MonoBehaviour
{
	public GameObject				soulObject;
	public UITexture				texSoulCharacter;
	public UILabel					labelSoulNum;
	public GameObject				characterObject;
	public UITexture				texCharacter;
	public GameObject				moneyObject;
	public UISprite					spriteMoney;
	public UILabel					labelMoney;
	public GameObject				itemObject;
	public UITexture				texItem;
	public UISprite					spriteItemGrade;

	/// <summary>
	/// These sprite names are serialized, so values set in the scene override these defaults.
	/// </summary>
	public string					goldSpriteName = "IconGameMoney";
	public string					cashSpriteName = "IconCash";
	public string					honorSpriteName = "IconHonor";


	public void SetData(BaseCommon.BaseAct_Star_Reward starReward)
	{
		// The numeric RewardType is added to eRewardType.None to get the value switched on. A
		// value that matches no case leaves every group as it was.
		RCommon.eRewardType sRewardType = RCommon.eRewardType.None;
		sRewardType						+= starReward.RewardType;

		switch(sRewardType)
		{
		case RCommon.eRewardType.Cash:
			this.soulObject.SetActive(false);
			this.characterObject.SetActive(false);
			this.moneyObject.SetActive(true);
			this.itemObject.SetActive(false);
			this.labelMoney.text			= starReward.RewardCount.ToString();
			this.spriteMoney.spriteName		= this.cashSpriteName;
			break;

		case RCommon.eRewardType.Gold:
			this.soulObject.SetActive(false);
			this.characterObject.SetActive(false);
			this.moneyObject.SetActive(true);
			this.itemObject.SetActive(false);
			this.labelMoney.text			= starReward.RewardCount.ToString();
			this.spriteMoney.spriteName		= this.goldSpriteName;
			break;

		case RCommon.eRewardType.HonorPoint:
			this.soulObject.SetActive(false);
			this.characterObject.SetActive(false);
			this.moneyObject.SetActive(true);
			this.itemObject.SetActive(false);
			this.labelMoney.text			= starReward.RewardCount.ToString();
			this.spriteMoney.spriteName		= this.honorSpriteName;
			break;

		// A character reward shows only the thumbnail and sets no count label.
		case RCommon.eRewardType.Character:
			this.soulObject.SetActive(false);
			this.characterObject.SetActive(true);
			this.moneyObject.SetActive(false);
			this.itemObject.SetActive(false);
			BaseCommon.BaseCharacter pcharacter;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(starReward.RewardValue, out pcharacter))
			{
				this.texCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(pcharacter.Icon);
			}
			break;

		case RCommon.eRewardType.Item:
			this.soulObject.SetActive(false);
			this.characterObject.SetActive(false);
			this.moneyObject.SetActive(false);
			this.itemObject.SetActive(true);
			BaseCommon.BaseEquip_List pitem;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetItem(starReward.RewardValue, out pitem))
			{
				this.texItem.mainTexture		= MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(pitem.EquipAsset);
				// EquipGrade indexes the icon-name table directly, so it must lie within that
				// array.
				this.spriteItemGrade.spriteName	= CommonDefine.EQUIP_GRADE_ICON_NAMES[pitem.EquipGrade];
				this.spriteItemGrade.MakePixelPerfect();
			}
			break;
			
		// A soul reward shows the character thumbnail plus the count, and the count is set even
		// when the character lookup fails.
		case RCommon.eRewardType.CharacterSoul:
			this.soulObject.SetActive(true);
			this.characterObject.SetActive(false);
			this.moneyObject.SetActive(false);
			this.itemObject.SetActive(false);
			BaseCommon.BaseCharacter pCharacter;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(starReward.RewardValue, out pCharacter))
			{
				this.texSoulCharacter.mainTexture	= MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(pCharacter.Icon);
			}
			this.labelSoulNum.text					= starReward.RewardCount.ToString();
			break;

		}

	}


}
