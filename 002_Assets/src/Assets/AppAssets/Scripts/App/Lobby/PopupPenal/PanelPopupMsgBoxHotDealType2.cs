/*
 * Hot-deal popup with three linked store slots and a purchase flow. SetData stores the main
 * product id and two sub product ids, fills the titles and slots, and HotDealBtnSet works out each
 * slot's button state from the account's bought list. A slot's buy request looks up the store
 * entry, wires the purchase callbacks on the socket client and the in-app manager, and starts the
 * buy. The end callback consumes the product, refreshes the buttons and shows a message chosen by
 * the package reward type. Closing asks for confirmation when the today flag is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PanelPopupMsgBoxHotDealType2 : UIPopupPanel
{
    [SerializeField]
    public GameObject btnClose;

    [SerializeField]
    public UILabel labelTitle1;
    [SerializeField]
    public UILabel labelTitle2;
    [SerializeField]
    public UILabel labelTitle3;

    [SerializeField]
    public List<UIObjectHotDealSlot> listHotDealSlot;

    /// <summary>
    /// In HotDealBtnSet, slot index 0 belongs to m_Store, index 1 to m_subStore1 and index 2 to
    /// m_subStore2.
    /// </summary>
    private int m_Store;
    private int m_subStore1;
    private int m_subStore2;
    private bool m_IsToDayPopup;

    /// <summary>
    /// EventStoreBuy sets this, and the buy-start and buy-end callbacks read it later, so it refers
    /// to the most recently requested product.
    /// </summary>
    private BaseCommon.BaseStore m_baseStore;
    
    List<int> m_listBaseStoreID = new List<int>();
    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }

    public void SetData(int ProductID, int ProductIDSub1, int ProductIDSub2, List<int> liststroeid, bool IsToDayPopup, string Title1, string Title2, string Title3)
    {

        m_listBaseStoreID = liststroeid;
        m_IsToDayPopup = IsToDayPopup;
        m_Store = ProductID;
        m_subStore1 = ProductIDSub1;
        m_subStore2 = ProductIDSub2;

        labelTitle1.text = Title1;
        labelTitle2.text = Title2;
        labelTitle3.text = Title3;
       
        // One slot per id in liststroeid, so listHotDealSlot needs at least that many entries;
        // HotDealBtnSet also indexes slots 0 to 2.
        for (int i=0;i< liststroeid.Count;i++)
        {
             listHotDealSlot[i].SetData(liststroeid[i]);
             listHotDealSlot[i].eventResult = EventStoreBuy;
        }

      

        HotDealBtnSet();

    }


    /// <summary>
    /// The highest tier is checked first. Example: if only m_Store is bought, the third branch sets
    /// slot 0 to BuySuccess, slot 1 to BuyActive and slot 2 to BuyNoActive. If none of the three
    /// ids is bought, this method changes no slot button, and the slots keep their current state.
    /// </summary>
    void HotDealBtnSet()
    {
        // Once m_subStore2 is owned, any lower slot that was not bought becomes BuyNoActive rather
        // than BuyActive.
        if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_subStore2))
        {
            listHotDealSlot[2].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);

            if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_subStore1))
            {
                listHotDealSlot[1].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);
            }
            else
            {
                listHotDealSlot[1].btnSet(UIObjectHotDealSlot.btnStateType.BuyNoActive);
            }

            if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_Store))
            {
                listHotDealSlot[0].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);
            }
            else
            {
                listHotDealSlot[0].btnSet(UIObjectHotDealSlot.btnStateType.BuyNoActive);
            }
        }
        else if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_subStore1))
        {

            listHotDealSlot[2].btnSet(UIObjectHotDealSlot.btnStateType.BuyNoActive);
            listHotDealSlot[1].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);

            if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_Store))
            {
                listHotDealSlot[0].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);
            }
            else
            {
                listHotDealSlot[0].btnSet(UIObjectHotDealSlot.btnStateType.BuyActive);
            }
        }
        else if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_Store))
        {
            listHotDealSlot[2].btnSet(UIObjectHotDealSlot.btnStateType.BuyNoActive);

            listHotDealSlot[0].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);
            if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(m_subStore1))
            {
                listHotDealSlot[1].btnSet(UIObjectHotDealSlot.btnStateType.BuySuccess);
            }
            else
            {
                listHotDealSlot[1].btnSet(UIObjectHotDealSlot.btnStateType.BuyActive);
            }
        }
    }
    void EventStoreBuy(int storeID)
    {
        // Nothing happens if the id is not in the store table; otherwise m_baseStore holds the
        // entry for the callbacks below.
        if (MonoSingleton<XtsDataManager>.Instance.GetStoreID(storeID, out m_baseStore))
        {
            // All three callbacks are assigned before StoreMoneyBuyStart, so they are already in
            // place when the managers raise them during this purchase.
            MonoSingleton<RWebSocketClientManager>.Instance.eventBuyStart = EventStoreMoneyBuyStart;
            InAppManager.Instance.eventconsumePurchase = EventPurchConsume;
            MonoSingleton<RWebSocketClientManager>.Instance.eventBuyEnd = EventStoreMoneyBuyEnd;
            MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyStart(storeID);
        }
    }

    /// <summary>
    /// Sends the market receipt and signature to the server together with the buy token saved in
    /// LocalData, the same token that EventStoreMoneyBuyStart passes to RequestMarketPurchase.
    /// </summary>
    void EventPurchConsume(string originalJson, string signature)
    {
        string _strBuyToken = Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken);
        MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyEnd(_strBuyToken, originalJson, signature);
    }

    private void EventStoreMoneyBuyStart()
    {
        // Uses the platform product id of the entry stored by EventStoreBuy, not the store id the
        // slot reported.
        InAppManager.Instance.RequestMarketPurchase(m_baseStore.StoreProductID, Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken));
    }

    void EventStoreMoneyBuyEnd()
    {
        // The product is consumed first, and then HotDealBtnSet reads the account's bought list
        // again so the slots show the new purchase.
        InAppManager.Instance.ConsumeProduct(m_baseStore.StoreProductID);

        HotDealBtnSet();

        // flag stays 0 unless the entry is StoreType_2 and both its event and package records are
        // found; it becomes 1 for a Package reward and 2 for a SongUnlock.
        int flag = 0;
        string data1 = string.Empty;

        if (m_baseStore.StoreType == (byte)Common.StoreType.StoreType_2)
        {
            BaseCommon.BaseStore_Event _baseStoreEvent = MonoSingleton<XtsDataManager>.Instance.GetEventStoreID(m_baseStore.StoreValue);
            if (_baseStoreEvent != null)
            {
                BaseCommon.BaseStore_Package _baseStorePackage = MonoSingleton<XtsDataManager>.Instance.GetPackageStoreID(_baseStoreEvent.PackageId);

                if (_baseStorePackage != null)
                {
                    switch ((CommonDefine.RewardType)_baseStorePackage.PackageItemType)
                    {
                        case CommonDefine.RewardType.Package:
                            flag = 1;
                            Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
                            break;

                        case CommonDefine.RewardType.SongUnlock:
                            flag = 2;

                            // Example: when a SongUnlock package's PackageItemValue resolves to a
                            // music group, data1 becomes that group's MusicName, the song list is
                            // flagged for update, and the message includes the name.
                            BaseCommon.BaseMusic_Group _baseMusicGroup = MonoSingleton<XtsDataManager>.Instance.GetMusicGroup(_baseStorePackage.PackageItemValue);

                            if (_baseMusicGroup != null)
                            {
                                data1 = _baseMusicGroup.MusicName;
                                Singleton<GlobalData>.Instance.IsNeedUpdateSongList = true;
                            }
                            else
                            {
                                data1 = "???";
                            }
                            break;
                    }
                }
            }
        }


        // Any other reward type, or a failed lookup, falls through to the generic store success
        // message.
        switch (flag)
        {
            // 패키지
            case 1:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_EventSTORE_Success"), null, null);
                break;
            // 음악 해금
            case 2:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_EventSTORE_Song_Success", data1), null, null);
                break;
            default:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_STORE_Success"), null, null);
                break;
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {           
            // With the today flag set, Out only runs from the callback of the confirmation box.
            if(m_IsToDayPopup)
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty, Localization.Get("MessageBox_HotDealClose"), PanelPopupMsgBox.BtnType.OkCancel, () =>
                {
                    Out();
                });
            }
            else
            {
                Out();
            }

        }
    }
}
