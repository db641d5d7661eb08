/*
 * Shows what a character has in one equipment slot type: icon, grade frame, enchant level, and an
 * alarm from AccountItemManager. SetData records the shown item's serial. PlayEquipEffect plays
 * only when the serial it is given differs from that recorded serial, so it must be called before
 * SetData stores the new serial, or the animation is skipped.
 */
using UnityEngine;

public class UIObjectSlotEquip : MonoBehaviour
{
    [SerializeField]
    private UITexture texImage;

    [SerializeField]
    private GameObject objAlarm;

    [SerializeField]
    private UISprite sprGrade;

    [SerializeField]
    private UILabel labelEnchant;

    [SerializeField]
    private UISprite sprBackground;

    [SerializeField]
    private GameObject objNone;

    [SerializeField]
    private Animation aniEquip;

    /// <summary>
    /// Serial of the item drawn by the last SetData; 0 when the slot is empty.
    /// </summary>
    private long m_equipedSrl;

    public void UpdateAlarm(AccountGameCharacterItem data, AccountGameCharacter char_data, CommonDefine.ItemType type)
    {
        objAlarm.SetActive(Singleton<AccountItemManager>.Instance.IsExistEquipableItem(char_data, type, data));
    }

    public void SetData(AccountGameCharacter char_data, CommonDefine.ItemType type)
    {
        AccountGameCharacterItem accountGameCharacterItem = char_data.GetAccountGameCharacterItem(type);
        UpdateAlarm(accountGameCharacterItem, char_data, type);
        // The item object is dereferenced without a check, so GetAccountGameCharacterItem must
        // return one even for an empty slot; IsEquip picks the branch.
        if (accountGameCharacterItem.IsEquip)
        {
            m_equipedSrl = accountGameCharacterItem.ItemSrl;
            objNone.SetActive(false);
            texImage.gameObject.SetActive(true);
            texImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(accountGameCharacterItem.BaseEquip.EquipAsset);
            sprGrade.gameObject.SetActive(true);
            // Grade and Enchant are cast to int to index icon tables, so both must be within the
            // tables' lengths.
            sprGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[(int)accountGameCharacterItem.Grade];
            sprGrade.MakePixelPerfect();
            labelEnchant.text = Localization.Get("NumberPlus", accountGameCharacterItem.Enchant);
            sprBackground.spriteName = CommonDefine.ENCHANT_ICON_NAMES[(int)accountGameCharacterItem.Enchant];
        }
        else
        {
            m_equipedSrl = 0L;
            objNone.SetActive(true);
            texImage.gameObject.SetActive(false);
            sprGrade.gameObject.SetActive(false);
            labelEnchant.text = string.Empty;
            // An empty slot uses the first enchant background and a blank enchant label.
            sprBackground.spriteName = CommonDefine.ENCHANT_ICON_NAMES[0];
        }
    }

    public void PlayEquipEffect(long item_srl)
    {
        // Re-equipping the item already shown does nothing, and aniEquip is optional.
        if (m_equipedSrl == item_srl)
        {
            return;
        }

        if (aniEquip == null)
        {
            return;
        }

        aniEquip.Play();
    }

    public void ClearEff()
    {
        if (aniEquip == null)
        {
            return;
        }

        // Rewind followed by Sample applies the first frame at once, resetting the effect visuals
        // without waiting for the next animation update.
        aniEquip.Rewind();
        aniEquip.Sample();
    }
}
