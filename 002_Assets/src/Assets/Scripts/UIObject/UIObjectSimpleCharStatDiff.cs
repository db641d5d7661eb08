/*
 * Compares a character after and before a change. The base panel shows the new state, and each
 * plus label shows after minus before: 120 and 100 star points give 20 for "NumberPlus". The
 * attribute delta is hidden when the new state has no attribute.
 */
using UnityEngine;

/// <summary>
/// 단순 능력치 표시 - 강화/장착화면 능력치 비교 표시
/// </summary>
public class UIObjectSimpleCharStatDiff : UIObjectSimpleCharStat 
{
    [SerializeField]
    protected UILabel labelStarPointPlus;
    [SerializeField]
    protected UILabel labelStatSingPlusNum;
    [SerializeField]
    protected UILabel labelStatHpPlusNum;
    [SerializeField]
    protected UILabel labelAttrPlusNum;

    public void SetData(AccountGameCharacter after, AccountGameCharacter before)
    {
        base.SetData(after);

        labelStarPointPlus.text  = Localization.Get("NumberPlus", (after.StarPoint - before.StarPoint));
        // These deltas use the total StatSing and StatHp, while the base gauges add only costume
        // bonuses.
        labelStatSingPlusNum.text = Localization.Get("NumberPlus", (after.StatSing - before.StatSing));
        labelStatHpPlusNum.text   = Localization.Get("NumberPlus", (after.StatHp - before.StatHp));

        if (labelAttrPlusNum != null)
        {
            if (after.Attribute != CommonDefine.GameCharacterAttributeType.None)
            {
                labelAttrPlusNum.gameObject.SetActive(true);
                labelAttrPlusNum.text = Localization.Get("NumberPlus", (after.AttributeValue - before.AttributeValue));
            }
            else 
            {
                labelAttrPlusNum.gameObject.SetActive(false);
            }
        }
    }
}
