/*
 * Equipment-mix sub-panel: slot 0 shows the selected item and slot 1 the material chosen through
 * AddItemData, which also sets the gold cost. The mix button checks, in order, the user-level
 * lock, max grade, gold, that both slots are filled and inventory space, then sends the combine
 * request. A successful reply plays the combine animation, and just before it ends the result
 * scene opens. Closing that scene steps the character popup back two views.
 */
using System;
using UnityEngine;

public class PanelPopupCharSubMix : PanelPopupCharSub
{
    [SerializeField] UIObjectOnOffUserLock scriptBtnMix = null;
    [SerializeField] GameObject objNoneTarget = null;
    [SerializeField] UILabel labelNone = null;
    [SerializeField] UIObjectMoney scriptCost = null;
    [SerializeField] Animation aniCombineEff = null;
    /// <summary>
    /// Index 0 holds the item being upgraded and index 1 holds the material.
    /// </summary>
    [SerializeField] MixData[] mixTargetData = null;

    /// <summary>
    /// Gold cost checked by the mix button. It is 0 while no material is chosen.
    /// </summary>
    int m_nCost = 0;
    RCommon.ItemInfo m_resultItem = null;

    protected override void OnAwaken()
    {
        UIEventListener.Get(scriptBtnMix.BtnObj).onClick = OnClickFunction;
        // The unlock level comes from the EquipMixLevel config value.
        scriptBtnMix.SetData(MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("EquipMixLevel"));
    }
    protected override void OnIn(bool isFisrtCall)
    {
        base.OnIn(isFisrtCall);
        UpdateData();
        ActionHandlerObject.AddEvent_ItemCombine(OnResItemCombine);
    }

    protected override void OnOut()
    {
        base.OnOut();

        // A pending IvkWaitAni is cancelled and the animation is rewound and sampled to its first
        // frame, so reopening starts clean.
        CancelInvoke("IvkWaitAni");
        aniCombineEff.Rewind();
        aniCombineEff.Sample();
        m_resultItem = null;
    }
    /// <summary>
    /// With is_add, data becomes the material unless it is the selected item itself or has no equip
    /// data, in which case false is returned and nothing changes. Without is_add the material slot
    /// is cleared.
    /// </summary>
    public bool AddItemData(RCommon.ItemInfo data, bool is_add)
    {
        if (is_add)
        {
            if (selectedItem == data)
            {
                return false;
            }

            BaseCommon.BaseEquip_List item_data;
            MonoSingleton<XtsDataManager>.Instance.TryGetItem(data.ItemKey, out item_data);

            if (item_data == null)
            { 
                return false;
            }
            
            mixTargetData[1].SetData(data, item_data);
            // The cost is the material's EquipMixCostValue, not the base item's.
            UpdateCost(item_data.EquipMixCostValue);
            objNoneTarget.SetActive(false);
        }
        else
        {
            mixTargetData[1].Clear();
            UpdateCost(0);
            objNoneTarget.SetActive(true);
        }
        return true;
    }

    void UpdateData()
    {
        BaseCommon.BaseEquip_List item_data;
        // Refills slot 0 from selectedItem and empties the material slot and the cost.
        MonoSingleton<XtsDataManager>.Instance.TryGetItem(selectedItem.ItemKey, out item_data);
        mixTargetData[0].SetData(selectedItem, item_data);
        mixTargetData[1].Clear();
        UpdateCost(0);

        // Below max grade the prompt asks for a material. At max grade the button is disabled and
        // says so.
        if (selectedItem.Grade < CommonDefine.max_equip_grade)
        {
            UpdateMaterialTitle(Localization.Get("SelectMixItem"));
            scriptBtnMix.SetEnable(true);
        }
        else
        { 
            UpdateMaterialTitle(Localization.Get("MixItemMax"));
            scriptBtnMix.SetEnable(false);
        }
    }
    void UpdateCost(int cost)
    {
        m_nCost = cost;
        scriptCost.SetData(CommonDefine.MoneyType.Gold, cost);
    }
    void UpdateMaterialTitle(string data)
    {
        // Empty text hides the prompt object. Any other text shows it with that text.
        if (string.IsNullOrEmpty(data))
        {
            objNoneTarget.SetActive(false);
        }
        else
        {
            objNoneTarget.SetActive(true);
            labelNone.text = data;
        }
    }
    void Clear()
    {
        for (int i = 0, n = mixTargetData.Length; i < n; i++)
        {
            mixTargetData[i].Clear();
        }
    }
    void OnClickFunction(GameObject obj)
    {
        if (scriptBtnMix.BtnObj == obj)
        {
            // Checks run in a fixed order, and the first failing check shows its own message and
            // stops.
            if (scriptBtnMix.IsActivated)
            {   
                if (selectedItem.Grade >= CommonDefine.max_equip_grade)
                { 
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MixItemMax"), 2.0f);
                    return;
                }
                if (!Singleton<AccountManager>.Instance.IsBuyPossible(CommonDefine.MoneyType.Gold, m_nCost))
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(
                            Localization.Get("MessageBox_Head_NoMoney"),
                            Localization.Get("MessageBox_Text_NoMoney"),
                            PanelPopupMsgBox.BtnType.MoveCancel,
                            OnEventGoShop,
                            null);
                    return;
                }

                // itemsrl greater than 0 marks a filled slot, so both items must be set.
                if (mixTargetData[0].itemsrl > 0 && mixTargetData[1].itemsrl > 0)
                {
                    if (Singleton<AccountManager>.Instance.IsOverMaxInven(-1))
                    {
                        MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_InvenOver"), 2.0f);
                        return;
                    }

                    // The reply arrives in OnResItemCombine.
                    MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemCombine(mixTargetData[0].itemsrl, mixTargetData[1].itemsrl);
                }
                else
                { 
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("SelectMixItem"), 2.0f);
                    return;
                }
            }
            else
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("UserLevelLock", scriptBtnMix.UnlockLevel), 2.0f);
                return;
            }
        }
    }
    void OnEventGoShop()
    {
        var store = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        store.SetStoreType = CommonDefine.StoreMenuType.GameMoney;
        UIPopupPanelManager.PlayPopup(store);
    }
    void OnEventCSEnd()
    {
        Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.Prev);
        // Raised twice, so the character popup steps back two views on its stack.
        Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.Prev);
    }

    void IvkWaitAni()
    {
        var ePan = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupEquipScene>("PanelPopupEquipScene");
        ePan.SetData(m_resultItem, OnEventCSEnd);
        UIPopupPanelManager.PlayAdd(ePan);
        // Cleared after handing the result item to the scene.
        m_resultItem = null;
    }
    void OnResItemCombine(RCommon.ItemCombineNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            aniCombineEff.Play();
            // Fires 0.05 s before the Character_EquipCombine clip ends. m_resultItem is set just
            // after, which is still before the delayed call runs.
            Invoke("IvkWaitAni", aniCombineEff["Character_EquipCombine"].length - 0.05f);
            m_resultItem = notify.RefreshItemInfo;
        }
    }
    [Serializable]
    public class MixData
    {
        public GameObject objRoot = null;
        public UILabel labelItemName = null;
        public UIObjectItem scriptItemData = null;

        /// <summary>
        /// 0 means the slot is empty. SetData sets it from the item's ItemSrl.
        /// </summary>
        public long itemsrl = 0;

        public void Clear()
        { 
            scriptItemData.Clear();
            labelItemName.text = string.Empty;
            objRoot.SetActive(false);
            itemsrl = 0;
        }

        public void SetData(RCommon.ItemInfo data, BaseCommon.BaseEquip_List item_data)
        {
            itemsrl = data.ItemSrl;
            scriptItemData.SetData(data, item_data);
            labelItemName.text = item_data.EquipName;
            objRoot.SetActive(true);
        }
    }
}
