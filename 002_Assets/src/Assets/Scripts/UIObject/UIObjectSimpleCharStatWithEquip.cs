/*
 * Extends the stat panel with equipment bonuses. For sing, HP and attribute, it shows the item
 * bonus (GetAddedStat with StatEffType.All) as a plus label, left blank when the bonus is not
 * positive. It also fills a second gauge from the character's total stat, while the base gauge
 * uses base plus costume.
 */
using UnityEngine;

/// <summary>
/// 단순 능력치 표시 - 장비 림뷰에서만 사용
/// </summary>
public class UIObjectSimpleCharStatWithEquip : UIObjectSimpleCharStat 
{
    [SerializeField]
    protected UILabel labelSingItemStat;
    [SerializeField]
    protected UISprite sprSingGaugeItem;

    [SerializeField]
    protected UILabel labelHpItemStat;
    [SerializeField]
    protected UISprite sprHpGaugeItem;

    [SerializeField]
    protected UILabel labelAttribItemStat;
    [SerializeField]
    protected UISprite sprAttribGaugeItem;

    public override void SetData(AccountGameCharacter data)
    {
        base.SetData(data);

        int item_add = data.GetAddedStat(CommonDefine.AddEquipType.Sing, CommonDefine.StatEffType.All);
        // A zero or negative bonus leaves the label empty instead of passing it to NumberPlus.
        if (item_add > 0)
        {
            labelSingItemStat.text = Localization.Get("NumberPlus", item_add);
        }
        else 
        {
            labelSingItemStat.text = string.Empty;
        }



        if (sprSingGaugeItem != null)
        {
            sprSingGaugeItem.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetStatSing01(data.StatSing);
        }

        // item_add is reused for each stat in turn.
        item_add = data.GetAddedStat(CommonDefine.AddEquipType.HP, CommonDefine.StatEffType.All);

        if (item_add > 0)
        {
            labelHpItemStat.text = Localization.Get("NumberPlus", item_add);
        }
        else
        {
            labelHpItemStat.text = string.Empty;
        }
        
        if (sprHpGaugeItem != null)
        {
            sprHpGaugeItem.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetStatHp01(data.StatHp);
        }

        // The attribute row follows the same pattern but only when the character has an attribute.
        // Otherwise its label and item gauge are hidden and the label is cleared.
        if (data.Attribute != CommonDefine.GameCharacterAttributeType.None)
        {
            labelAttribItemStat.gameObject.SetActive(true);

            item_add = data.GetAddedStat(data.Attribute, CommonDefine.StatEffType.All);

            if (item_add > 0)
            {
                labelAttribItemStat.text = Localization.Get("NumberPlus", item_add);
            }
            else
            {
                labelAttribItemStat.text = string.Empty;
            }
    
        
            if (sprAttribGaugeItem != null)
            {
                sprAttribGaugeItem.gameObject.SetActive(true);
                // GetAttrValue01 scales the attribute gauge per attribute type.
                sprAttribGaugeItem.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetAttrValue01(data.Attribute, data.AttributeValue);
            }
        }
        else
        {
            labelAttribItemStat.gameObject.SetActive(false);
            labelAttribItemStat.text = string.Empty;
            sprAttribGaugeItem.gameObject.SetActive(false);
        }
    }
}
