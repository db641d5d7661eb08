/*
 * Cell of a reusable scroll view listing sellable equipment stacks. UpdateData takes a
 * PanelItemSellData, records its index, and draws icon, grade and count. A click on a cell whose
 * count is not 0 reports that index through the data's eventItemIndex. CancelCout adjusts the
 * displayed count.
 */
using System;
using UnityEngine;

public class UIObjectSlotEquipInvenItem : UIReuseScrollViewCell
{
    public UITexture textureImage;

    public UILabel labelNumEquip;

    public GameObject spriteSelect;

    public UISprite spriteEquipGrade;

    public Action<RCommon.ItemInfo> eventItemSelect;

    private PanelItemSellData m_panelItemSellData;

    private BaseCommon.BaseEquip_List m_baseEquipList;

    private RCommon.ItemInfo m_itemInfo;

    private int m_itemSlotIndex;

    private int m_itemCount;

    private void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickFunction;
        // Both click and fire events go to the same handler.
        UIEventListener.Get(gameObject).onFire = OnClickFunction;
    }

    public override void UpdateData(IReuseCellData CellData)
    {
        m_panelItemSellData = (CellData as PanelItemSellData);
        // Cell data of any other type leaves the cell unchanged.
        if (m_panelItemSellData == null)
        {
            return;
        }

        m_itemSlotIndex = m_panelItemSellData.Index;
        SetData(m_panelItemSellData.m_gameItemInfo);
    }

    /// <summary>
    /// Reads the count from m_panelItemSellData, so this must run after UpdateData has stored it.
    /// </summary>
    public void SetData(RCommon.ItemInfo gameItemInfo)
    {
        spriteSelect.SetActive(false);
        m_itemInfo = gameItemInfo;
        XtsDataManager instance = MonoSingleton<XtsDataManager>.Instance;
        int itemKey = m_itemInfo.ItemKey;
        // Base equip data for the key supplies the icon asset and the grade index.
        instance.TryGetItem(itemKey, out m_baseEquipList);
        m_itemCount = m_panelItemSellData.m_itemNum;
        labelNumEquip.text = m_itemCount.ToString();
        textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(m_baseEquipList.EquipAsset);
        spriteEquipGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[m_baseEquipList.EquipGrade];
        spriteEquipGrade.MakePixelPerfect();
    }

    private void OnClickFunction(GameObject go)
    {
        // Cells whose count has dropped to 0 ignore clicks.
        if (go == gameObject && m_itemCount != 0)
        {
            Utility.SafeInvoke(m_panelItemSellData.eventItemIndex, m_itemSlotIndex);
        }
    }

    public void SelectItem(bool IsItemSelect)
    {
        spriteSelect.SetActive(IsItemSelect);
    }

    /// <summary>
    /// Write-only setter that adds the assigned value to the count; for example, a count of 3 given
    /// -1 shows 2.
    /// </summary>
    public int CancelCout
    {
        set
        {
            m_itemCount += value;
            labelNumEquip.text = m_itemCount.ToString();
        }
    }
}
