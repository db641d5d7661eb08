/*
 * Chooses which hot-deal offer, if any, to show at a screen, and runs the cash purchase started
 * from it. CheckHotDeal drops bought deals and filters by market type, location, two conditions
 * and a per-deal show limit. It then shows the candidate with the highest OrderValue and raises
 * the show counts kept in a LocalData dictionary. Every path ends by raising eventHotDealOut,
 * either directly or through the popup's eventOut, so the caller can continue. Buying is a chain
 * of callbacks between the web socket client and InAppManager that share m_baseStore.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using static CommonDefine;

public class HotDeal : Singleton<HotDeal>
{
    public System.Action eventHotDealOut;
    /// <summary>
    /// The store entry found by EventStoreBuy. The later purchase callbacks read its product ID and
    /// type, so they depend on EventStoreBuy having run first.
    /// </summary>
    BaseCommon.BaseStore m_baseStore;

    public enum OpenStage
    {
        Main,
        Campaign,
        SingleSong,


    }

    /// <summary>
    /// Maps a hot deal ID, as a string, to how many times that deal has been counted as shown.
    /// CheckHotDeal loads it and EventSaveLocalData saves it.
    /// </summary>
    private Dictionary<string, object> m_dicHotDealDayShow;

    public HotDeal()
    {
    }

    void EventHoTDealOut()
    {
        Utility.SafeInvoke(eventHotDealOut);
    }

    /// <summary>
    /// Assigned as a popup's eventOut, so the show counts are written before eventHotDealOut lets
    /// the caller continue.
    /// </summary>
    void EventSaveLocalData()
    {
        Singleton<LocalData>.Instance.SaveStageJson(m_dicHotDealDayShow, LocalData.DataType.HotDealStateDic);
        
        EventHoTDealOut();
    }

    /// <summary>
    /// Starts a cash purchase for storeID. The three callbacks are assigned before
    /// StoreMoneyBuyStart is sent, so they are already in place for whatever it triggers. If the
    /// store ID is unknown, nothing happens.
    /// </summary>
    void EventStoreBuy(int storeID)
    {
        if (MonoSingleton<XtsDataManager>.Instance.GetStoreID(storeID, out m_baseStore))
        {
            MonoSingleton<RWebSocketClientManager>.Instance.eventBuyStart = EventStoreMoneyBuyStart;
            InAppManager.Instance.eventconsumePurchase = EventPurchConsume;
            MonoSingleton<RWebSocketClientManager>.Instance.eventBuyEnd = EventStoreMoneyBuyEnd;

            MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyStart(storeID);


        }
    }
    /// <summary>
    /// Sends the purchase JSON and signature to the server, together with the buy token saved in
    /// LocalData. This is the same token that was given to RequestMarketPurchase.
    /// </summary>
    void EventPurchConsume(string originalJson, string signature)
    {
        string token = Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken);
        MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyEnd(token, originalJson, signature);
    }

    /// <summary>
    /// Opens the market purchase for the chosen store's product and tags it with the buy token kept
    /// in LocalData.
    /// </summary>
    void EventStoreMoneyBuyStart()
    {
        InAppManager.Instance.RequestMarketPurchase(m_baseStore.StoreProductID,
                Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken));

    }

    /// <summary>
    /// Consumes the product, then picks the success message. _state 0 is a plain store item. _state
    /// 1 is an event package and also marks a gift as received. _state 2 is a song unlock whose
    /// music group name goes into the message, with "???" when the group is missing.
    /// </summary>
    void EventStoreMoneyBuyEnd()
    {
        InAppManager.Instance.ConsumeProduct(m_baseStore.StoreProductID);

        int _state = 0;
        string _musicGroup = string.Empty;
        // Only StoreType 2 is looked up through the event store and its package. Any other type,
        // or a missing event or package, keeps _state at 0.
        if (m_baseStore.StoreType == 2) //자동 수락 처리 
        {

            BaseCommon.BaseStore_Event _event = MonoSingleton<XtsDataManager>.Instance.GetEventStoreID(m_baseStore.StoreValue);
            if (_event != null)
            {
                BaseCommon.BaseStore_Package _package = MonoSingleton<XtsDataManager>.Instance.GetPackageStoreID(_event.PackageId);
                if (_package != null)
                {
                    switch ((RewardType)_package.PackageItemType)
                    {
                        case RewardType.Package:
                            _state = 1;
                            Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
                            break;
                        case RewardType.SongUnlock:
                            _state = 2;
                            BaseCommon.BaseMusic_Group _group = MonoSingleton<XtsDataManager>.Instance.GetMusicGroup(_package.PackageItemValue);
                            if (_group != null)
                            {
                                _musicGroup = _group.MusicName;
                                ///오픈 이벤트 강제 업데이트
                                Singleton<GlobalData>.Instance.IsNeedUpdateSongList = true;
                            }
                            else
                            {
                                _musicGroup = "???";
                            }
                            break;
                    }
                }
            }
        }

        switch (_state)
        {
            case 1:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_EventSTORE_Success"), null);
                break;
            case 2:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_EventSTORE_Song_Success", _musicGroup), null);
                break;
            default:
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_STORE_Success"), null);
                break;
        }
    }

    public void CheckHotDeal(OpenStage state)
    {
        List<BaseCommon.BaseHotdeal> _totalList = MonoSingleton<XtsDataManager>.Instance.HotDealIInfo();
        List<BaseCommon.BaseHotdeal> _list = MonoSingleton<XtsDataManager>.Instance.HotDealIInfo();
        List<BaseCommon.BaseHotdeal> _completList = new List<BaseCommon.BaseHotdeal>();

        // A deal counts as already bought through ProductIDSub2 when HotDealType is above 1, and
        // through ProductID otherwise. Bought deals are removed from _list, which the filters
        // below read.
        for(int i=0; i < _totalList.Count; i++)
        {
            if (_totalList[i].HotDealType > 1)
            {
                if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(_totalList[i].ProductIDSub2))
                {
                    BaseCommon.BaseHotdeal completData = MonoSingleton<XtsDataManager>.Instance.GetHotDeallID(_totalList[i].ID);
                    if(completData != null)
                    {
                        _list.Remove(completData);
                    }                                        
                }
            }
            else
            {
                if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(_totalList[i].ProductID))
                {
                    BaseCommon.BaseHotdeal completData = MonoSingleton<XtsDataManager>.Instance.GetHotDeallID(_totalList[i].ID);
                    if (completData != null)
                    {                        
                        _list.Remove(completData);
                    }                    
                }
            }
        }
        

                

        // Keeps only market types 0 and 1, then only deals whose ShowLocation equals the OpenStage
        // value: Main 0, Campaign 1, SingleSong 2.
        List<BaseCommon.BaseHotdeal> _typelist = _list.FindAll(p=> p.MarketType == 0 || p.MarketType == 1);

        List<BaseCommon.BaseHotdeal> _findList = _typelist.FindAll(p => p.ShowLocation == (int)state);
        if (_findList.Count <= 0)
        {
            EventHoTDealOut();
            return;
        }

        // Loaded only once at least one deal exists for this location. If it is null, the checks
        // below apply no show limit.
        m_dicHotDealDayShow = Singleton<LocalData>.Instance.LoadStageJson(LocalData.DataType.HotDealStateDic);
        
        for (int i = 0; i < _findList.Count; i++)
        {
            // Both conditions are always evaluated. A SingleGamePlay condition therefore updates
            // its play counter even when the other condition decides the result.
            bool _condition1 = IsHotDealCondition((CommonDefine.HotDealConditionType)_findList[i].Condition1, _findList[i].Condition1Value, _findList[i]);
            bool _condition2 = IsHotDealCondition((CommonDefine.HotDealConditionType)_findList[i].Condition2, _findList[i].Condition2Value, _findList[i]);
            // A ConditionAnd of 0 or less means either condition is enough. Above 0, both must
            // hold.
            if (_findList[i].ConditionAnd <= 0)
            {
                if (_condition1 || _condition2)
                {
                    bool _lLogic = false;
                    int _daycount = 0;
                    // A deal is skipped once its stored count reaches DayShowCount, and a
                    // DayShowCount below 1 means no limit. For example, with DayShowCount 3, a
                    // stored count of 3 hides the deal, while a count of 2 still shows it.
                    if (m_dicHotDealDayShow != null && _findList[i].DayShowCount >= 1 && m_dicHotDealDayShow.ContainsKey(_findList[i].ID.ToString()))
                    {
                        _daycount = (int)m_dicHotDealDayShow[_findList[i].ID.ToString()];
                        _lLogic = _daycount >= _findList[i].DayShowCount ? true : false;
                    }
                    if (!_lLogic)
                    {
                        _completList.Add(_findList[i]);
                    }
                }
            }
            else
            {
                if (_condition1 && _condition2)
                {
                    bool _lLogic = false;
                    int _daycount = 0;
                    if (m_dicHotDealDayShow != null && _findList[i].DayShowCount >= 1 && m_dicHotDealDayShow.ContainsKey(_findList[i].ID.ToString()))
                    {
                        _daycount = (int)m_dicHotDealDayShow[_findList[i].ID.ToString()];
                        _lLogic = _daycount >= _findList[i].DayShowCount ? true : false;
                    }

                    if (!_lLogic)
                    {
                        _completList.Add(_findList[i]);
                    }
                }
            }
        }
        

        if(_completList.Count > 0)
        {
            // Sorted ascending by OrderValue and the last entry taken, so the highest OrderValue
            // wins. Values 1, 5 and 3 sort to 1, 3, 5, and the deal with 5 is shown.
            _completList.Sort((x, y) => x.OrderValue.CompareTo(y.OrderValue));

            BaseCommon.BaseHotdeal baseHotDeal = _completList[_completList.Count -1];
            // _daycount starts from the chosen deal's stored count, so the already-bought branches
            // below can add one to it.
            int _daycount = 0;            
            if(m_dicHotDealDayShow != null && baseHotDeal.DayShowCount >= 1 && m_dicHotDealDayShow.ContainsKey(baseHotDeal.ID.ToString()))
            {
                _daycount = (int)m_dicHotDealDayShow[baseHotDeal.ID.ToString()];
            }

            // HotDealType 2 and above bundles three products. Having bought ProductIDSub2, or both
            // ProductIDSub1 and ProductID, counts the deal as shown and skips the popup. Otherwise
            // the three-product popup is opened.
            if(baseHotDeal.HotDealType >= 2)
            {
                if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(baseHotDeal.ProductIDSub2))
                {
                    if (!m_dicHotDealDayShow.ContainsKey(baseHotDeal.ID.ToString()))
                    {
                        m_dicHotDealDayShow.Add(baseHotDeal.ID.ToString(), 1);
                    }
                    else
                    {
                        _daycount = _daycount + 1;
                        m_dicHotDealDayShow[baseHotDeal.ID.ToString()] = _daycount;
                    }
                    EventHoTDealOut();
                }else if(Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(baseHotDeal.ProductIDSub1) &&
                    Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(baseHotDeal.ProductID))
                {
                    if (!m_dicHotDealDayShow.ContainsKey(baseHotDeal.ID.ToString()))
                    {
                        m_dicHotDealDayShow.Add(baseHotDeal.ID.ToString(), 1);
                    }
                    else
                    {
                        _daycount = _daycount + 1;
                        m_dicHotDealDayShow[baseHotDeal.ID.ToString()] = _daycount;
                    }
                    EventHoTDealOut();
                }
                else
                {
                    // The panel receives the three product IDs both separately and as a list, plus
                    // the today flag and the deal record's title and two sub texts.
                    PanelPopupMsgBoxHotDealType2 panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxHotDealType2>(
                                                                                "PanelPopupMsgBoxHotDealType2");
                    List<int> _listContainKey = new List<int>();
                    _listContainKey.Add(baseHotDeal.ProductID);
                    _listContainKey.Add(baseHotDeal.ProductIDSub1);
                    _listContainKey.Add(baseHotDeal.ProductIDSub2);

                    panel.SetData(baseHotDeal.ProductID, baseHotDeal.ProductIDSub1, baseHotDeal.ProductIDSub2, _listContainKey,
                                    baseHotDeal.IsTodayFlag > 0 ? true : false,
                                    baseHotDeal.IsType2TitleText, baseHotDeal.IsType2SubText, baseHotDeal.IsType2SubText3);

                    panel.eventOut = EventSaveLocalData;
                    UIPopupPanelManager.PlayPopup(panel);

                    // After the popup is queued, every candidate in _completList, not just the one
                    // shown, has its show count raised by one, or set to 1 if new, whatever its
                    // type. The counts are saved when the popup's eventOut runs.
                    for (int i = 0; i < _completList.Count; i++)
                    {
                        if(_completList[i].HotDealType >= 2)
                        {
                            if (!m_dicHotDealDayShow.ContainsKey(_completList[i].ID.ToString()))
                            {
                                m_dicHotDealDayShow.Add(_completList[i].ID.ToString(), 1);
                            }
                            else
                            {
                                _daycount = (int)m_dicHotDealDayShow[_completList[i].ID.ToString()] + 1;
                                m_dicHotDealDayShow[_completList[i].ID.ToString()] = _daycount;
                            }
                        }
                        else
                        {
                            if (!m_dicHotDealDayShow.ContainsKey(_completList[i].ID.ToString()))
                            {
                                m_dicHotDealDayShow.Add(_completList[i].ID.ToString(), 1);
                            }
                            else
                            {
                                _daycount = (int)m_dicHotDealDayShow[_completList[i].ID.ToString()] + 1;
                                m_dicHotDealDayShow[_completList[i].ID.ToString()] = _daycount;
                            }
                        }
                    }                    
                }
            }
            else
            {
                // HotDealType below 2 has one product. If ProductID is already bought, the deal is
                // counted as shown and no popup appears.
                if (Singleton<AccountManager>.Instance.GetEventStoreBoughts.Contains(baseHotDeal.ProductID))
                {
                    //해당 상품을 구매해서 본 도서가 되었다.
                    if (!m_dicHotDealDayShow.ContainsKey(baseHotDeal.ID.ToString()))
                    {
                        m_dicHotDealDayShow.Add(baseHotDeal.ID.ToString(), 1);
                    }
                    else
                    {
                        _daycount = _daycount + 1;
                        m_dicHotDealDayShow[baseHotDeal.ID.ToString()] = _daycount;
                    }
                    EventHoTDealOut();

                }
                else
                {

                    // The event popup needs a store entry for ProductID, and its OK button calls
                    // EventStoreBuy with that store ID. When no entry exists, eventHotDealOut is
                    // raised right away instead.
                    PanelPopupMsgBoxEvent panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxEvent>("PanelPopupMsgBoxEvent");
                    BaseCommon.BaseStore baseStore;
                    if (MonoSingleton<XtsDataManager>.Instance.GetStoreID(baseHotDeal.ProductID, out baseStore))
                    {
                        panel.SetData(baseStore.StoreID, baseStore.StorePackageDesc, baseStore.StoreAsset, baseStore.StoreRetailPrice, (MoneyType)baseStore.StorePriceType);
                        panel.SetIsTodayFlgPopup(baseHotDeal.IsTodayFlag > 0 ? true : false);
                        panel.eventResultOk = EventStoreBuy;
                        panel.eventOut = EventSaveLocalData;
                        UIPopupPanelManager.PlayPopup(panel);
                    }
                    else
                    {                        
                        EventHoTDealOut();
                    }
                    
                    // As in the bundle branch, every candidate's count goes up by one, even when
                    // the store lookup failed and no popup was shown.
                    for(int i =0; i < _completList.Count; i++)
                    {
                        if (_completList[i].HotDealType <= 1)
                        {
                            if (!m_dicHotDealDayShow.ContainsKey(_completList[i].ID.ToString()))
                            {
                                m_dicHotDealDayShow.Add(_completList[i].ID.ToString(), 1);
                            }
                            else
                            {
                                _daycount = (int)m_dicHotDealDayShow[_completList[i].ID.ToString()] + 1;
                                m_dicHotDealDayShow[_completList[i].ID.ToString()] = _daycount;
                            }
                        }
                        else
                        {
                            if (!m_dicHotDealDayShow.ContainsKey(_completList[i].ID.ToString()))
                            {
                                m_dicHotDealDayShow.Add(_completList[i].ID.ToString(), 1);
                            }
                            else
                            {
                                _daycount = (int)m_dicHotDealDayShow[_completList[i].ID.ToString()] + 1;
                                m_dicHotDealDayShow[_completList[i].ID.ToString()] = _daycount;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            EventHoTDealOut();
        }
    }

    /// <summary>
    /// Tests one hot-deal condition against account and play data. Any condition type not handled
    /// here yields false.
    /// </summary>
    bool IsHotDealCondition(CommonDefine.HotDealConditionType conditionType, int conditionValue, BaseCommon.BaseHotdeal baseHotDeal)
    {
        switch (conditionType)
        {
            case HotDealConditionType.None:
                return true;
                break;

            case HotDealConditionType.PlayerLv:
                // PlayerLv holds when the account level is at least conditionValue.
                if (Singleton<AccountManager>.Instance.Level >= conditionValue)                
                    return true;            
                else
                    return false;                
                break;

            case HotDealConditionType.StageSuccessFaill:
                // StageSuccessFaill holds once the account has any stage record for the stage key
                // given in conditionValue.
                AccountStageInfo _info = Singleton<AccountCampaignManager>.Instance.GetAccountStageInfo((int)conditionValue);
                if (_info != null)
                    return true;
                else
                    return false;
                break;

            case HotDealConditionType.GamePlay: // 인게임 
                // GamePlay compares against the stage play count kept in LocalData, which
                // HotDealConditionRemove resets to 0.
                if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.HotDealStageCount) >= conditionValue)                
                    return true;                
                else
                    return false;                
                break;

            case HotDealConditionType.SingleGamePlay: //싱글모드 
                // With ConditionMusic above 0, the count is kept in PlayerPrefs under the music
                // key as a string. Each check made while that music group is selected adds one
                // before comparing. For example, with ConditionMusic 12, a stored count of 2,
                // selected group 12 and conditionValue 3, the count becomes 3 and the condition
                // holds.
                int _playmusic = PlayerPrefs.GetInt(baseHotDeal.ConditionMusic.ToString(), 0);
                if (baseHotDeal.ConditionMusic > 0)
                {
                    if (baseHotDeal.ConditionMusic == Singleton<GlobalData>.Instance.SelectMusicGroupKey)
                    {
                        PlayerPrefs.SetInt(baseHotDeal.ConditionMusic.ToString(), _playmusic + 1);
                        _playmusic = PlayerPrefs.GetInt(baseHotDeal.ConditionMusic.ToString(), 0);
                        //싱글모드이면 개별곡의 공통조건으로 체크
                    }

                    if (_playmusic >= conditionValue)
                        return true;
                    else
                        return false;
                    
                }
                else
                {
                    //곡플레이가 아닌 싱글모드의 경우에는 전체 플레이 데이타 카운드 
                    if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.HotDealSingModeCount) >= conditionValue)                    
                        return true;                    
                    else
                        return false;                    
                }

                break;
        }
        return false;
    }

    /// <summary>
    /// Resets the hot-deal counters. Both LocalData play counts go to 0, the PlayerPrefs count for
    /// each deal with a ConditionMusic is deleted, and the saved show-count dictionary is removed,
    /// so show limits start over.
    /// </summary>
    public void HotDealConditionRemove()
    {
        Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.HotDealStageCount, 0);
        Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.HotDealSingModeCount, 0);
        List<BaseCommon.BaseHotdeal> _list = MonoSingleton<XtsDataManager>.Instance.HotDealIInfo();
        for (int i = 0; i< _list.Count; i++)
        {
            if (_list[i].ConditionMusic > 0)
            {
                PlayerPrefs.DeleteKey(_list[i].ConditionMusic.ToString());
                
            }
        }        
        Singleton<LocalData>.Instance.RemoveKey(LocalData.DataType.HotDealStateDic);
    }
}
