/*
 * Shows one reward entry in one of four layouts: money (cash, gold or honor points), character,
 * equipment item, or character soul. SetData hides all four first so that only the layout for the
 * given type is visible, then fills it from data, looking up character and item entries in the
 * data tables. The bool result reports whether that lookup succeeded; money types and unlisted
 * types return true.
 */
using UnityEngine;
using RCommon;

using BaseCommon;

public class UIObjectRewardItem : MonoBehaviour
{   
    /// <summary>
    /// Money icons come from these names, not from CommonDefine.REWARD_ICON_NAME.
    /// </summary>
    private const string goldSpriteName = "IconGameMoney";
    private const string cashSpriteName = "IconCash";
    private const string honorSpriteName = "IconHonor";   
     
     
    [SerializeField]private GameObject soulObject;
    [SerializeField]private UITexture texSoulCharacter;
    [SerializeField]private UILabel labelSoulNum;

    [SerializeField]private GameObject characterObject;
    [SerializeField]private UITexture texCharacter;
    [SerializeField]private UILabel labelName;
    [SerializeField]private UISprite spriteGrade;
    [SerializeField]private UISprite spriteGradeShadow;
    [SerializeField]private UISprite spriteAttribute;

    [SerializeField]private GameObject moneyObject;
    [SerializeField]private UISprite spriteMoney;
    [SerializeField]private UILabel labelMoney;

    [SerializeField]private GameObject itemObject;
    [SerializeField]private UITexture texItem;
    [SerializeField]private UISprite spriteItemGrade;
    
    /// <summary>
    /// Hides the four layouts but not labelName, which SetData shows or hides per type.
    /// </summary>
    public void Clear()
    {
        soulObject.SetActive(false);
        characterObject.SetActive(false);
        moneyObject.SetActive(false);
        itemObject.SetActive(false);
    }
    
    /// <summary>
    /// data[0] is the amount for money types and the table ID for character, item and soul. The
    /// soul type also reads data[1] as the soul count, so it needs two values; for example,
    /// SetData(eRewardType.CharacterSoul, id, 5) shows 5.
    /// </summary>
    public bool SetData(eRewardType type, params int[] data)
    {
        Clear();
        bool res = true;

        switch(type)
        {
            case eRewardType.Cash:
                moneyObject.SetActive(true);
                labelMoney.text = data[0].ToString();
                spriteMoney.spriteName = cashSpriteName;
                // labelName is optional and is hidden for money rewards.
                if (labelName != null)
                    labelName.gameObject.SetActive(false);

                break;
            case eRewardType.Gold:
                moneyObject.SetActive(true);
                labelMoney.text = data[0].ToString();
                spriteMoney.spriteName = goldSpriteName;
                if (labelName != null)
                    labelName.gameObject.SetActive(false);

                break;
            case eRewardType.HonorPoint:
                moneyObject.SetActive(true);
                labelMoney.text = data[0].ToString();
                spriteMoney.spriteName = honorSpriteName;
                if (labelName != null)
                    labelName.gameObject.SetActive(false);
                break;
            case eRewardType.Character:
                characterObject.SetActive(true);

                BaseCommon.BaseCharacter chart_character;
                res = MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter( (int)data[0] , out chart_character);

                // When the lookup fails, the layout stays visible but the texture, grade and name
                // keep whatever they showed before.
                if (res)
                {
                    texCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(chart_character.Icon);
                    
                    // GradeMin picks the grade icon and GradeMax picks the shadow icon.
                    spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[chart_character.GradeMin];
                    spriteGrade.MakePixelPerfect();

                    if (spriteGradeShadow != null)
                    {
                        spriteGradeShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[chart_character.GradeMax];
                        spriteGradeShadow.MakePixelPerfect();
                    }

                    if (labelName != null)
                    {
                        labelName.gameObject.SetActive(true);
                        labelName.text = chart_character.Name;
                    }

                    BaseCommon.BaseCharacter_Grade_Effect chart_effect;
                    // The attribute icon is shown only when a grade effect exists for the
                    // character's GradeEffectKey at GradeMin and its Id is at least 1; AttrId is
                    // mapped through GetAttributeImageIndex to an icon index.
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(chart_character.GradeEffectKey, chart_character.GradeMin, out chart_effect) && chart_effect.Id >= 1)
                    {
                        spriteAttribute.gameObject.SetActive( true );
                        spriteAttribute.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)chart_effect.AttrId)];
                    }
                    else
                        spriteAttribute.gameObject.SetActive( false );

                }

                break;
            case eRewardType.Item:
                itemObject.SetActive(true);

                BaseCommon.BaseEquip_List chart_equip;
                // data[0] is the equipment table ID; the icon and grade come from EquipAsset and
                // EquipGrade.
                res = MonoSingleton<XtsDataManager>.Instance.TryGetItem( (int)data[0], out chart_equip);

                if (res)
                {
                    texItem.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(chart_equip.EquipAsset);

                    spriteItemGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[chart_equip.EquipGrade];
                    spriteItemGrade.MakePixelPerfect();

                    if (labelName != null)
                    {
                        labelName.gameObject.SetActive(true);
                        labelName.text = chart_equip.EquipName;
                    }
                }
                break;
            case eRewardType.CharacterSoul:
                soulObject.SetActive(true);

                BaseCommon.BaseCharacter chart_soul_character;
                res = MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter( (int)data[0] , out chart_soul_character);
                if (res)
                {
                    texSoulCharacter.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(chart_soul_character.Icon);

                    if (labelName != null)
                    {
                        labelName.gameObject.SetActive(true);
                        labelName.text = chart_soul_character.Name;
                    }
                }

                // Set even when the character lookup fails.
                labelSoulNum.text = data[1].ToString();

                break;
        }
        
        return res;
    }
}
