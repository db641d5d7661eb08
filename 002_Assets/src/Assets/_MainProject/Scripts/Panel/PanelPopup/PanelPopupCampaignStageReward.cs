/*
 * Shows one stage reward by turning on one of four display groups (money, character, equipment
 * item, character soul) and filling it from data table lookups, then activating the panel itself;
 * Stop hides the panel again. SetData reads the reward kind from rewardType and the table key from
 * rewardTypeValue. It uses XtsDataManager for the table lookups and ResourceManager for the
 * textures.
 */
using UnityEngine;

public class PanelPopupCampaignStageReward : MonoBehaviour {
	public GameObject soulObject;
	public UITexture texSoulCharacter;
	public GameObject characterObject;
	public UITexture texCharacter;
	public GameObject moneyObject;
	public UISprite spriteMoney;

	/// <summary>
	/// Sprite names put on spriteMoney for cash, gold and honor rewards; they are serialized
	/// fields, so values set in the Unity inspector replace these defaults.
	/// </summary>
	public string goldSpriteName = "IconGameMoney";
	public string cashSpriteName = "IconCash";
	public string honorSpriteName = "IconHonor";

	public GameObject itemObject;
	public UITexture texItem;
    public UISprite spriteItemGrade;
    public UISprite spriteCharacterGrade;
    public UISprite spriteCharacterAttribute;

	/// <summary>
	/// Each case turns exactly one group on and the other three off. A reward type not listed here
	/// leaves the groups as an earlier call set them, but the panel is still shown. For character,
	/// item and soul rewards, a failed lookup only skips filling the visuals; the group is still
	/// switched.
	/// </summary>
	public void SetData(XtsDataManager.StageRewardInfo rewardType)
	{
		switch (rewardType.rewardType)
		{
		case CommonDefine.RewardType.Cash:
			{
				soulObject.SetActive(false);
				characterObject.SetActive(false);
				moneyObject.SetActive(true);
				itemObject.SetActive(false);
				spriteMoney.spriteName = cashSpriteName;
				break;
			}
		case CommonDefine.RewardType.Gold:
			{
				soulObject.SetActive(false);
				characterObject.SetActive(false);
				moneyObject.SetActive(true);
				itemObject.SetActive(false);
				spriteMoney.spriteName = goldSpriteName;
				break;
			}
		case CommonDefine.RewardType.HonorPoint:
			{
				soulObject.SetActive(false);
                characterObject.SetActive(false);
                moneyObject.SetActive(true);
                itemObject.SetActive(false);
                spriteMoney.spriteName = honorSpriteName;
				break;
			}
		case CommonDefine.RewardType.GameCharacter:
			{
                soulObject.SetActive(false);
                characterObject.SetActive(true);
                moneyObject.SetActive(false);
                itemObject.SetActive(false);
				BaseCommon.BaseCharacter charData;
				if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(rewardType.rewardTypeValue, out charData))
				{
					texCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(charData.Icon);
                    // GradeMin indexes the grade icon name table directly, so it must be a valid
                    // index into CHAR_GRADE_ICON_NAMES. MakePixelPerfect then resizes the sprite
                    // to the icon's native size.
                    spriteCharacterGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[charData.GradeMin];
                    spriteCharacterGrade.MakePixelPerfect();

                    BaseCommon.BaseCharacter_Grade_Effect effectInfo;
                    // The attribute badge comes from the grade effect row for this character's
                    // effect key at its minimum grade. The badge is hidden when no row exists or
                    // the row's Id is below 1.
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(charData.GradeEffectKey, charData.GradeMin, out effectInfo))
                    {
                        if (effectInfo.Id >= 1)
                        {
                            spriteCharacterAttribute.gameObject.SetActive(true);
                            // AttrId is cast to AddEquipType, mapped to an image index, and that
                            // index selects the small attribute icon name.
                            spriteCharacterAttribute.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)effectInfo.AttrId)];
                        }
                        else
                        {
                            spriteCharacterAttribute.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        spriteCharacterAttribute.gameObject.SetActive(false);
                    }
				}
				break;
			}
		case CommonDefine.RewardType.GameCharacterItem:
			{
				soulObject.SetActive(false);
				characterObject.SetActive(false);
				moneyObject.SetActive(false);
				itemObject.SetActive(true);
				BaseCommon.BaseEquip_List itemData;
				if (MonoSingleton<XtsDataManager>.Instance.TryGetItem(rewardType.rewardTypeValue, out itemData))
				{
					texItem.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(itemData.EquipAsset);
                    // EquipGrade indexes the equipment grade icon table directly, so it must be
                    // within EQUIP_GRADE_ICON_NAMES.
                    spriteItemGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[itemData.EquipGrade];
                    spriteItemGrade.MakePixelPerfect();
				}
				break;
			}
		case CommonDefine.RewardType.GameCharacterSoul:
			{
 				soulObject.SetActive(true);
                characterObject.SetActive(false);
                moneyObject.SetActive(false);
                itemObject.SetActive(false);
				BaseCommon.BaseCharacter charData;
				if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(rewardType.rewardTypeValue, out charData))
				{
					// A soul reuses the thumbnail of the character keyed by rewardTypeValue, with
					// no grade or attribute badges.
					texSoulCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(charData.Icon);
				}
				break;   
			}
		}
		
		gameObject.SetActive(true);
	}	

	public void Stop()
	{
		gameObject.SetActive(false);
	}
}
