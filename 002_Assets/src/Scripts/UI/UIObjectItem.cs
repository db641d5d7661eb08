/*
 * Draws an equipment icon with its grade badge and enchant level. Awaken caches the game objects
 * of the grade sprite and the optional enchant label once; it runs only from SetData and Clear. A
 * direct call to SetEnchant therefore needs one of those to have run first.
 */
using UnityEngine;

public class UIObjectItem : MonoBehaviour
{
    [SerializeField] private UISprite sprGrade;
    [SerializeField] private UITexture texImage;
    [SerializeField] private UILabel labelEnchant;
    [SerializeField] private UISprite sprBackground;

    private GameObject m_objGrade;
    private GameObject m_objEnchant;
    private bool m_isAwaken;

    private void Awaken()
    {
        if (m_isAwaken)
            return;
        m_objGrade = sprGrade.gameObject;
        if (labelEnchant != null)
            m_objEnchant = labelEnchant.gameObject;
        m_isAwaken = true;
    }

    public void SetData(RCommon.ItemInfo data, BaseCommon.BaseEquip_List item_data)
    {
        Awaken();
        texImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(item_data.EquipAsset);
        SetEnchant(data.Enchant);
        // The grade value indexes EQUIP_GRADE_ICON_NAMES, and an empty name there hides the badge.
        sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[(int)data.Grade];
        if (string.IsNullOrEmpty(sprGrade.spriteName))
        {
            m_objGrade.SetActive(false);
        }
        else
        {
            m_objGrade.SetActive(true);
            sprGrade.MakePixelPerfect();
        }
    }

    public void SetEnchant(byte enchant)
    {
        // Without an enchant label the background sprite is left unchanged as well.
        if (labelEnchant == null)
            return;
        // Example: enchant 3 shows "NumberPlus" with 3 and uses ENCHANT_ICON_NAMES[3] as the
        // background, so the array must cover every enchant level used.
        if (enchant > 0)
        {
            m_objEnchant.SetActive(true);
            labelEnchant.text = Localization.Get("NumberPlus", enchant);
            sprBackground.spriteName = CommonDefine.ENCHANT_ICON_NAMES[enchant];
        }
        else
        {
            m_objEnchant.SetActive(false);
            sprBackground.spriteName = CommonDefine.ENCHANT_ICON_NAMES[0];
        }
    }

    public void Clear()
    {
        Awaken();
        texImage.mainTexture = null;
    }
}
