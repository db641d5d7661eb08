/*
 * One cell of a recycled inventory scroll view. UpdateData gets the cell's data; an entry without
 * an item shows the bag-increase content instead of an item. An entry with an item fills the icon,
 * equipped marker and unselectable cover. It then compares star points with the item that the
 * shared character wears in the same slot. Selection is written to both the highlight and the cell
 * data, so the state follows the data when cells are reused. Clicks from every cell go to one
 * static event.
 */
using System;
using UnityEngine;

public class UIObjectInvenItem : UIReuseScrollViewCell
{
    /// <summary>
    /// Holds the data from the last UpdateData; it is null after Clear.
    /// </summary>
    public PanelPopupCharSubInven.ItemCellData GetItemData { get { return m_itemData; } }
    
    [SerializeField] private UIObjectItem scriptItem;
    [SerializeField] private GameObject objEquiped;
    [SerializeField] private GameObject objSelected;
    [SerializeField] private UILabel labelStatUp;
    [SerializeField] private UILabel labelStatDown;
    [SerializeField] private GameObject objUnSelectable;
    [SerializeField] private GameObject objContentsRoot;
    [SerializeField] private GameObject objIncreaseBagRoot;

    private PanelPopupCharSubInven.ItemCellData m_itemData;

    /// <summary>
    /// Static, so one handler receives clicks from every cell, and the clicked cell is passed
    /// along.
    /// </summary>
    public static Action<UIObjectInvenItem> eventClicked;

    private void Awake()
    {
        objSelected.SetActive(false);
    }

    public override void UpdateData(IReuseCellData celldata)
    {
        PanelPopupCharSubInven.ItemCellData data = celldata as PanelPopupCharSubInven.ItemCellData;

        // Data of another type leaves the cell showing what it had before.
        if (data == null)
            return;

        m_itemData = data;
        // An entry with no item is the bag-increase slot: the contents root is hidden and the
        // increase root is shown, and the reverse holds for real items.
        if (data.item_data == null)
        {
            objContentsRoot.SetActive(false);
            objIncreaseBagRoot.SetActive(!objContentsRoot.activeSelf);
        }
        else
        {
            objContentsRoot.SetActive(true);
            objIncreaseBagRoot.SetActive(!objContentsRoot.activeSelf);
            // char_data is a static member of ItemCellData, so every cell compares against the
            // same character.
            SetData(PanelPopupCharSubInven.ItemCellData.char_data, data.item_data, data.is_selected);
        }
    }

    private void SetData(AccountGameCharacter char_data, RCommon.ItemInfo data, bool is_selected)
    {
        BaseCommon.BaseEquip_List item_data;
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(data.ItemKey, out item_data);

        // An item key missing from the table returns early, leaving the previous icon, labels and
        // selection untouched.
        if (item_data == null)
            return;

        scriptItem.SetData(data, item_data);

        // A positive EquipCharacterSrl marks the item as worn by some character.
        objEquiped.SetActive(data.EquipCharacterSrl > 0);

        bool check_enable = PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipEnchant ||
                            PanelPopupCharSubInven.ItemCellData.is_sell_mode ||
                            PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix;
        
        // The cover only appears in enchant, mix or sell mode, and then only for worn items or for
        // the very object already selected (a reference check, not an equality check).
        bool unselectable = check_enable && (data.EquipCharacterSrl > 0 || ReferenceEquals(PanelPopupCharSub.GetSelectItem(), data));
        objUnSelectable.SetActive(unselectable);

        // 비교
        int charStarPoint = 0;

        // The equip slot number is cast to ItemType to find the worn item; an empty slot keeps the
        // comparison base at 0.
        AccountGameCharacterItem charItem = char_data.GetAccountGameCharacterItem((CommonDefine.ItemType)item_data.EquipSlot);
        if (charItem != null)
            charStarPoint = charItem.StarPoint;

        int nSelectedStarPoint = AccountGameCharacterItem.GetStarPoint(char_data, data.ItemKey, data.Enchant);

        // Example: this item at 120 against a worn 100 shows the up label with 20; at 90 it shows
        // the down label with 10; equal values hide both labels.
        if (nSelectedStarPoint > charStarPoint)
        {
            labelStatDown.gameObject.SetActive(false);
            labelStatUp.gameObject.SetActive(true);
            labelStatUp.text = Localization.Get("Number", nSelectedStarPoint - charStarPoint);
        }
        else if (nSelectedStarPoint == charStarPoint)
        {
            labelStatDown.gameObject.SetActive(false);
            labelStatUp.gameObject.SetActive(false);
        }
        else
        {
            labelStatUp.gameObject.SetActive(false);
            labelStatDown.gameObject.SetActive(true);
            labelStatDown.text = Localization.Get("Number", charStarPoint - nSelectedStarPoint);
        }

        SetSelected(is_selected);
    }

    public void Clear()
    {
        scriptItem.Clear();
        m_itemData = null;
    }

    /// <summary>
    /// This needs UpdateData to have run first, because after Clear m_itemData is null.
    /// </summary>
    public void SetSelected(bool select)
    {
        objSelected.SetActive(select);
        m_itemData.is_selected = select;
    }

    private void OnClick()
    {
        Utility.SafeInvoke(eventClicked, this);
    }
}
