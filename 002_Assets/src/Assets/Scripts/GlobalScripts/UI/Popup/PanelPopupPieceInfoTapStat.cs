/*
 * Fills three stat rows for a character (Sing, HP and attribute), each with a label and a gauge
 * sprite. Each label shows the GetAddedStat value through the NumberPlus key. Each gauge fill
 * comes from XtsDataManager converting the character's raw stat. Gauge sprites may be left
 * unassigned, but the labels are always written, so they must be set. The attribute row appears
 * only for characters whose Attribute is not Invalid.
 */
using UnityEngine;

/// <summary>
/// 캐릭터의 스테이터스 수치값에 대한 게이지(Image) 이미지 제어 스크립트
/// </summary>
public class PanelPopupPieceInfoTapStat : MonoBehaviour
{
    #region - Variables & Properties -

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
    #endregion - Variables & Properties -

    /// <summary>
    /// 캐릭터 스테이터스 수치값에 대한 게이지(Image) 이미지 셋팅
    /// 스테이터스 능력치에 따른 조각 이미지
    /// </summary>
    public void SetData(AccountGameCharacter data)
    {
        // Reads the Sing amount for all effect types with a third argument of 0; the HP and
        // attribute rows below use the same call shape.
        int nValueNum = data.GetAddedStat(CommonDefine.AddEquipType.Sing, CommonDefine.StatEffType.All, 0);

        this.labelSingItemStat.text = Localization.Get("NumberPlus", nValueNum);

        // The gauge is driven by the character's StatSing passed through GetStatSing01, not by the
        // added amount shown in the label.
        if(this.sprSingGaugeItem != null)
            this.sprSingGaugeItem.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetStatSing01(data.StatSing);

        nValueNum = data.GetAddedStat(CommonDefine.AddEquipType.HP, CommonDefine.StatEffType.All, 0);
        this.labelHpItemStat.text = Localization.Get("NumberPlus", nValueNum);

        if (this.sprHpGaugeItem != null)
            this.sprHpGaugeItem.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetStatHp01(data.StatHp);

        // Invalid means the character has no attribute, so the row is hidden instead of filled.
        if (data.Attribute != CommonDefine.AddEquipType.Invalid)
        {
            this.labelAttribItemStat.gameObject.SetActive(true);

            // The character's own Attribute value is the stat key, so which stat this row shows
            // varies per character.
            nValueNum = data.GetAddedStat(data.Attribute, CommonDefine.StatEffType.All, 0);
            this.labelAttribItemStat.text = Localization.Get("NumberPlus", nValueNum);
            
            if (this.sprAttribGaugeItem != null)
            {
                this.sprAttribGaugeItem.gameObject.SetActive(true);
                this.sprAttribGaugeItem.fillAmount = MonoSingleton<XtsDataManager>.Instance.GetAttrValue01(data.Attribute, data.AttributeValue);
            }
        }
        else
        {
            // Hiding and blanking the row keeps text from an earlier SetData call off screen when
            // this component is reused for a character without an attribute.
            this.labelAttribItemStat.gameObject.SetActive(false);

            this.labelAttribItemStat.text = string.Empty;
            if (this.sprAttribGaugeItem != null)
                this.sprAttribGaugeItem.gameObject.SetActive(false);
        }
    }
}
