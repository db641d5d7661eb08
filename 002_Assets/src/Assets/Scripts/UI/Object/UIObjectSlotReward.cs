/*
 * Fills one reward slot in one of four child layouts (item, soul, character or common icon). One
 * overload takes a store reward keyed by RewardType; the other takes a gift keyed by GiftType plus
 * a separate count. Both first call Init to hide every layout, activate the root, and then show
 * only the layout matching the type, so a type with no case leaves only the root visible. In the
 * store overload, character and soul rewards also fetch and play a popup scene, whose eventResult
 * is set to eventReward. When a character or soul lookup fails, the method returns early, with its
 * layout active but not refilled.
 */
using System;
using UnityEngine;

public class UIObjectSlotReward : MonoBehaviour
{
	/// <summary>
	/// Item layout: icon texture and equipment grade sprite.
	/// </summary>
	public GameObject objItem;
	public UITexture textureItem;
	public UISprite spriteItemGrade;

	/// <summary>
	/// Soul layout: thumbnail and a count label.
	/// </summary>
	public GameObject objSoul;
	public UITexture textureSoul;
	public UILabel labelSoulNum;

	/// <summary>
	/// Character layout: thumbnail, attribute, grade and shadow sprites.
	/// </summary>
	public GameObject objCharacter;
	public UITexture textureCharacter;
    public UISprite spriteAttr;
	public UISprite spriteCharacterGrade;
	public UISprite spriteCharacterShadow;

	/// <summary>
	/// Common icon layout. labelItemName is also written by the character, item, soul and gift
	/// paths.
	/// </summary>
	public GameObject objCommonReward;
	public UISprite spriteItem;
	public UILabel labelItemName;
	public UILabel labelItemCount;

    public Animation aniReward;

    /// <summary>
    /// Optional. Only the gift overload uses it, for the three gacha gift types, and Init hides it.
    /// </summary>
    public UIObjectMailRewardGacha gachaReward;

	/// <summary>
	/// Handed to the scout and soul popups as their eventResult in the store overload.
	/// </summary>
	public Action eventReward;

	/// <summary>
	/// Reads Value as the character, item or base-character id and Count as the amount shown.
	/// </summary>
	public void SetData(RCommon.StoreItemReward rewardStore)
	{
		int reward_value = rewardStore.Value;
		int reward_num = rewardStore.Count;
		// Init must come first so that only the layout picked below ends up visible.
		Init();
		
		this.gameObject.SetActive(true);
		switch((CommonDefine.RewardType)rewardStore.Type)
		{
		// Cash, Gold, SkillPoint and HonorPoint display the same way: the icon comes from
		// REWARD_ICON_NAME at the reward type's index, and the label is the localized count text.
		// For example, a Gold reward with Count 500 shows the Gold icon and that text formatted
		// with 500.
		case CommonDefine.RewardType.Cash:
			objCommonReward.SetActive(true);
			spriteItem.spriteName = CommonDefine.REWARD_ICON_NAME[(int)rewardStore.Type];
			labelItemName.text = Localization.Get("UiObjectSlotReward_GameCharacterCount", reward_num);
			break;
		case CommonDefine.RewardType.Gold:
			objCommonReward.SetActive(true);
			spriteItem.spriteName = CommonDefine.REWARD_ICON_NAME[(int)rewardStore.Type];
			labelItemName.text = Localization.Get("UiObjectSlotReward_GameCharacterCount", reward_num);
			break;
		case CommonDefine.RewardType.SkillPoint:
			spriteItem.spriteName = CommonDefine.REWARD_ICON_NAME[(int)rewardStore.Type];
			objCommonReward.SetActive(true);
			labelItemName.text = Localization.Get("UiObjectSlotReward_GameCharacterCount", reward_num);
			break;
		case CommonDefine.RewardType.HonorPoint:
			spriteItem.spriteName = CommonDefine.REWARD_ICON_NAME[(int)rewardStore.Type];
			objCommonReward.SetActive(true);
			labelItemName.text = Localization.Get("UiObjectSlotReward_GameCharacterCount", reward_num);
			break;
		case CommonDefine.RewardType.GameCharacter:
			objCharacter.SetActive(true);
            
			AccountGameCharacter account_gamecharcater;
			// Looks up the owned character by the reward's id. On failure it returns with the
			// character layout shown but unfilled, and no popup plays.
			if (!Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharId(reward_value, false, out account_gamecharcater))
				return;

			// The scout popup gets the character, its new-gacha flag and the count, and is played
			// before the slot itself is filled.
			PanelPopupScoutScene scout_Scene = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScoutScene>("PanelPopupScoutScene");
            bool isNewChar = Singleton<LocalData>.Instance.IsNewGachaChar(account_gamecharcater.CharacterId);
            scout_Scene.SetData(account_gamecharcater, isNewChar, reward_num);
			scout_Scene.eventResult = eventReward;
			UIPopupPanelManager.PlayPopup(scout_Scene);

            if (account_gamecharcater.BaseCharacterData != null)
			{
				textureCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(account_gamecharcater.BaseCharacterData.Icon);
				spriteCharacterGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[account_gamecharcater.BaseCharacterData.GradeMin];
				spriteCharacterGrade.MakePixelPerfect();
			}
			if (spriteCharacterShadow != null)
			{
				spriteCharacterShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[account_gamecharcater.BaseCharacterData.GradeMax];
				spriteCharacterShadow.MakePixelPerfect();
			}
			// When the character has no grade-effect data, it is looked up from the base data by
			// GradeEffectKey and GradeMin. In either path, an Id of 1 or more shows the attribute
			// icon from AttrId; any smaller Id hides it.
			if(account_gamecharcater.BaseGradeEffectData == null)
			{
				BaseCommon.BaseCharacter_Grade_Effect grade_inf;
				MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(account_gamecharcater.BaseCharacterData.GradeEffectKey, account_gamecharcater.BaseCharacterData.GradeMin , out grade_inf);
				if (grade_inf.Id >= 1)
				{
					if(spriteAttr != null)
					{
						spriteAttr.gameObject.SetActive(true);
						spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)grade_inf.AttrId)];
					}
				}
				else
				{
					if (spriteAttr != null)
						spriteAttr.gameObject.SetActive(false);
				}
			}
			else
			{
				if (account_gamecharcater.BaseGradeEffectData.Id >= 1)
				{
					if (spriteAttr != null)
					{
						spriteAttr.gameObject.SetActive(true);
						spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)account_gamecharcater.BaseGradeEffectData.AttrId)];
					}
				}
				else
				{
					if (spriteAttr != null)
						spriteAttr.gameObject.SetActive(false);
				}
			}


			labelItemName.text = account_gamecharcater.BaseCharacterData.Name;
			break;
		// Looks up the item by the reward id, then fills the item layout from its asset, grade and
		// name.
		case CommonDefine.RewardType.GameCharacterItem:
			objItem.SetActive(true);
			BaseCommon.BaseEquip_List item;
			MonoSingleton<XtsDataManager>.Instance.TryGetItem(reward_value, out item);
			
			textureItem.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(item.EquipAsset);
			spriteItemGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[item.EquipGrade];
			spriteItemGrade.MakePixelPerfect();
			labelItemName.text = item.EquipName;
			break;
		case CommonDefine.RewardType.GameCharacterSoul:
			objSoul.SetActive(true);
			// The soul popup panel is fetched before the base-character lookup. If that lookup
			// fails, the method returns without playing the popup or filling the soul layout.
			PanelPopupSoulScene soul_scene = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSoulScene>("PanelPopupSoulScene");
			BaseCommon.BaseCharacter base_character;
			if(!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(reward_value, out base_character))
				return;

			soul_scene.SetData(base_character, reward_num);
			soul_scene.eventResult = eventReward;
			UIPopupPanelManager.PlayPopup(soul_scene);

			textureSoul.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(base_character.Icon);
			labelSoulNum.text = Localization.Get("UiObjectSlotReward_GameCharacterCount", reward_num);
			labelItemName.text = base_character.Name;
			break;
        // The two stamina types show only the icon, with no name or count text.
        case CommonDefine.RewardType.CampaignStamina:
            objCommonReward.SetActive(true);
            spriteItem.spriteName = CommonDefine.REWARD_ICON_NAME[(int)rewardStore.Type];
            break;
        case CommonDefine.RewardType.SingleStamina:        
            objCommonReward.SetActive(true);
            spriteItem.spriteName = CommonDefine.REWARD_ICON_NAME[(int)rewardStore.Type];
            break;
		}
	}

	/// <summary>
	/// The count comes in separately, and the gift text is written to labelItemName before the
	/// switch for every type, None included.
	/// </summary>
	public void SetData(BaseCommon.BaseGift baseGift, int rewardCount)
	{
		int reward_value = baseGift.GiftValue;
		int reward_num = rewardCount;
		Init();

		this.gameObject.SetActive(true);
		labelItemName.text = baseGift.GiftText;
		switch ((CommonDefine.GiftType)baseGift.GiftType)
		{
		case CommonDefine.GiftType.None:
			break;
		case CommonDefine.GiftType.User:
			objCommonReward.SetActive(true);
			// User gifts choose the icon by GiftValue as an index into Gift_ITEM_TYPE, not by the
			// gift type. The count label is optional.
			spriteItem.spriteName = CommonDefine.Gift_ITEM_TYPE[reward_value];
            if(labelItemCount != null)
                labelItemCount.text = rewardCount.ToString();
            break;
		// The three gacha types pass [GiftType, GiftValue] to gachaReward. If gachaReward is
		// unassigned, only the gift text shows.
		case CommonDefine.GiftType.SoulGacha:
		case CommonDefine.GiftType.CharacterGacha:
		case CommonDefine.GiftType.ItemGacha:
			if (gachaReward != null)
            {
                gachaReward.gameObject.SetActive(true);
                gachaReward.SetData(new int[] { baseGift.GiftType, baseGift.GiftValue });
            }  

            break;
		// Unlike the store overload, this opens no popup, null-checks each visual, and does no
		// fallback grade-effect lookup. The attribute shows only when grade-effect data exists
		// with Id of 1 or more.
		case CommonDefine.GiftType.Character:
			objCharacter.SetActive(true);

			AccountGameCharacter account_gamecharcater;
			if (!Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharId(reward_value, false, out account_gamecharcater))
				return;
			
			if (textureCharacter != null)
			{
				textureCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(account_gamecharcater.BaseCharacterData.Icon);
			}
			if (spriteCharacterGrade != null)
			{
				spriteCharacterGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[account_gamecharcater.BaseCharacterData.GradeMin];
				spriteCharacterGrade.MakePixelPerfect();
			}

			if (account_gamecharcater.BaseGradeEffectData != null && account_gamecharcater.BaseGradeEffectData.Id >= 1)
			{
				if (spriteAttr != null)
				{
					spriteAttr.gameObject.SetActive(true);
					spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)account_gamecharcater.BaseGradeEffectData.AttrId)];
				}
			}
			else
			{
				if (spriteAttr != null)
					spriteAttr.gameObject.SetActive(false);
			}
			break;
		// Fills the item layout from the looked-up item but keeps the gift text as the name.
		case CommonDefine.GiftType.Item:
			objItem.SetActive(true);
			BaseCommon.BaseEquip_List item;
			MonoSingleton<XtsDataManager>.Instance.TryGetItem(reward_value, out item);
			textureItem.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(item.EquipAsset);
			spriteItemGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[item.EquipGrade];
			spriteItemGrade.MakePixelPerfect();
			break;
		// On a successful lookup, sets the soul thumbnail and count. It also sets
		// spriteCharacterGrade from GradeMin, a sprite that sits in the character layout's field
		// group.
		case CommonDefine.GiftType.CharacterSoul:
			objSoul.SetActive(true);
			BaseCommon.BaseCharacter base_character;
			if (!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(reward_value, out base_character))
				return;

			textureSoul.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(base_character.Icon);

			if (spriteCharacterGrade != null)
			{
				spriteCharacterGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[base_character.GradeMin];
				spriteCharacterGrade.MakePixelPerfect();
			}

			labelSoulNum.text = Localization.Get("UiObjectSlotReward_GameCharacterCount", reward_num);
			break;
		}
	}


	/// <summary>
	/// Hides the four layouts and the optional gacha view. Textures, labels and spriteAttr are not
	/// reset, so a layout shown again keeps its earlier content until it is overwritten.
	/// </summary>
	public void Init()
	{
		objItem.SetActive(false);
		objSoul.SetActive(false);
		objCharacter.SetActive(false);
		objCommonReward.SetActive(false);

        if (gachaReward != null)
			gachaReward.gameObject.SetActive(false);
	}
}
