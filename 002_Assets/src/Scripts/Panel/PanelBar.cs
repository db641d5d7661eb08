/*
 * Runs a main-menu bar panel. Awake routes the buttons and both level-lock objects to one click
 * dispatcher, which opens the matching mode, popup or notice. Each time the panel comes in, it
 * subscribes to attendance and friend-sync server replies and refreshes the attendance label, the
 * event tags and the level locks. A purchase starts in CashStoreBuyOK, which records the store and
 * installs callbacks on the socket client and the in-app manager. The server's buy-start triggers
 * the market purchase, the consume callback sends the receipt back, and buy-end consumes the
 * product and refreshes the VIP marker through EventStoreCheck.
 */
using System.Collections.Generic;
using UnityEngine;
using RCommon;
using BaseCommon;

public class PanelBar : UIPopupPanel
{
    /// <summary>
    /// Store ID looked up by OpenEvetShop in BaseStores_StoreID; if no store has this ID, the event
    /// shop button is hidden instead.
    /// </summary>
    private int m_MonthlyPaymentID = 20007;
    /// <summary>
    /// Filled in Awake from the campaign unlock object and played by OpenCampaign each time that
    /// mode opens.
    /// </summary>
    private UIPlaySound[] campaignButtonSound;
    private UIPlaySound[] showcaseButtonSound;
    
    [SerializeField]
    private PanelBarTop panelBarTop;
    [SerializeField]
    private GameObject btnTeam;
    [SerializeField]
    private GameObject btnKaKaoFriend;

    [SerializeField]
    private GameObject btnBack;
    [SerializeField]
    private GameObject btnSetting;
    [SerializeField]
    private GameObject btnSingleMode;
    [SerializeField]
    private GameObject btnShop;
    [SerializeField]
    private GameObject btnNotify;
    [SerializeField]
    private GameObject btnEventShop;
    [SerializeField]
    private GameObject appliedObj;

    [SerializeField]
    private GameObject btnDailyReward;
    [SerializeField]
    private UILabel labelDaily = null;

    [SerializeField]
    private UIObjectUserLock campaignUserLock;

    [SerializeField]
    private UIObjectUserLock showcaseUserLock;
    
    [SerializeField]
    private GameObject btnMailBox;
    [SerializeField]
    private GameObject objMailReceived;
    [SerializeField]
    private GameObject objMailBoxClosed;
    [SerializeField]
    private GameObject objMailBoxOpened;

    [SerializeField]
    private GameObject objCashRewardDP;
    [SerializeField]
    private UIObjectEventAlram scriptEventAlram;
    
    [SerializeField]
    private UIObjectEventAlram scriptEventSoulAlram;

    /// <summary>
    /// Shared by the purchase flow: OpenEvetShop or CashStoreBuyOK sets it, and the buy-start and
    /// buy-end callbacks read its StoreProductID. A failed TryGetValue leaves it null, which
    /// EventStoreMoneyBuyStart checks for.
    /// </summary>
    private BaseCommon.BaseStore m_EventbaseStore;
    /// <summary>
    /// Store ID from the most recent CashStoreBuyOK; it is passed on to the store lookup.
    /// </summary>
    private int m_VipStoreID;
    /// <summary>
    /// btnTeam is wired with += and keeps any handler already attached, while the other assignments
    /// replace theirs. Each user lock registers both its unlock child and its own root, so
    /// OnClickFunction can tell a tap on an unlocked mode from a tap on a locked one.
    /// btnDailyReward is optional and is wired only when assigned.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(btnTeam).onClick += OnClickFunction;
        UIEventListener.Get(campaignUserLock.objUnlock).onClick = OnClickFunction;
        UIEventListener.Get(campaignUserLock.gameObject).onClick = OnClickFunction;

        UIEventListener.Get(showcaseUserLock.objUnlock).onClick = OnClickFunction;
        UIEventListener.Get(showcaseUserLock.gameObject).onClick = OnClickFunction;

        UIEventListener.Get(btnBack).onClick = OnClickFunction;
        UIEventListener.Get(btnSetting).onClick = OnClickFunction;
        UIEventListener.Get(btnSingleMode).onClick = OnClickFunction;
        UIEventListener.Get(btnShop).onClick = OnClickFunction;

        UIEventListener.Get(btnMailBox).onClick = OnClickFunction;
        UIEventListener.Get(btnKaKaoFriend).onClick = OnClickFunction;
        UIEventListener.Get(btnNotify).onClick = OnClickFunction;
        UIEventListener.Get(btnEventShop).onClick = OnClickFunction;

        if (btnDailyReward != null)
        {
            UIEventListener.Get(btnDailyReward).onClick = OnClickFunction;
        }

        // Every UIPlaySound on each unlock object is captured, so all of them can be played when
        // the mode opens.
        campaignButtonSound = campaignUserLock.objUnlock.GetComponents<UIPlaySound>();
        showcaseButtonSound = showcaseUserLock.objUnlock.GetComponents<UIPlaySound>();
    }

    /// <summary>
    /// The attendance reply refreshes the daily label, and the friend-sync reply opens the friend
    /// popup. Both alarm scripts are optional. Each lock gets its unlock level from game config
    /// keys, and those keys are read again in OnClickFunction for the locked-tap notice.
    /// </summary>
    protected override void OnIn(bool isFirstCall)
    {
        ActionHandlerObject.AddEvent_AttendanceCheck(OnResAttendanceCheck);
        ActionHandlerObject.AddEvent_FriendListSync(OnFriendListSync);
        objCashRewardDP.SetActive(true);
        panelBarTop.Play();
        EventStoreCheck();
        
        UpdateDailyInfo();
        if( scriptEventAlram != null )
            scriptEventAlram.SetData(MonoSingleton<XtsDataManager>.Instance.GetStoreEventFlag(), UIObjectEventAlram.EventTagType.EventStore);

        if (scriptEventSoulAlram != null)
            scriptEventSoulAlram.SetData(MonoSingleton<XtsDataManager>.Instance.GetTeamEventFlag(), UIObjectEventAlram.EventTagType.EventTeam);
            
        campaignUserLock.SetData(MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("TourModeUnlockUserLevel"));
        showcaseUserLock.SetData(MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("ShowCaseModeUnlockLevel"));
    }

    /// <summary>
    /// Returning focus re-evaluates the VIP marker and replays the top bar, so a purchase made in a
    /// popup shows once that popup closes.
    /// </summary>
    protected override void OnFocus()
    {
        EventStoreCheck();
        panelBarTop.Play();
    }

    protected override void OnOut()
    {
        base.OnOut();
    }

    /// <summary>
    /// The received and closed icons are set as opposites, and the opened icon mirrors !closed. A
    /// pending gift therefore shows the received and opened icons, and no gift shows only the
    /// closed box.
    /// </summary>
    public void UpdateMailBoxState()
    {
        //받을 우편물이 있는지 체크
        bool isAny = Singleton<AccountGiftManager>.Instance.IsGiftReceived;
        if (isAny)
        {
            objMailReceived.SetActive(true);
            objMailBoxClosed.SetActive(false);
        }
        else
        {
            objMailReceived.SetActive(false);
            objMailBoxClosed.SetActive(true);
        }

        objMailBoxOpened.SetActive(!objMailBoxClosed.activeSelf);
    }

    /// <summary>
    /// Back and settings swap places: showing one hides the other.
    /// </summary>
    public void ShowBackBtn(bool isShow)
    {
        btnBack.SetActive(isShow);
        btnSetting.SetActive(!isShow);
    }

    public void OpenCampaign()
    {
        // The tutorial popup is hidden only when a TutorialManager instance already exists.
        if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
        {
            MonoSingleton<TutorialManager>.Instance.HidePopup();
        }
        // The game mode is stored before the main menu switches state.
        Singleton<GlobalData>.Instance.SetGameMode(eGameMode.CampaignMode);
        MonoSingleton<Mainmenu>.Instance.ChangeState(Mainmenu.State.CampaignMode);

        for (int i = 0; i < campaignButtonSound.Length; i++)
        {
            campaignButtonSound[i].Play();
        }
    }

    public void OpenShowCase()
    {
        // ShowCase mode is set before the stage-select popup is filled and played.
        Singleton<GlobalData>.Instance.SetGameMode(eGameMode.ShowCaseMode);
        PanelPopupShowCaseStageSelect popup = PopupUI.Instance.GetPanel<PanelPopupShowCaseStageSelect>("PanelPopupShowCaseStageSelect");
        popup.SetData();
        UIPopupPanelManager.PlayPopup(popup);

        for (int i = 0; i < showcaseButtonSound.Length; i++)
        {
            showcaseButtonSound[i].Play();
        }
    }

    private void OpenTeamPopup()
    {
        PanelPopupTeam popup = PopupUI.Instance.GetPanel<PanelPopupTeam>("PanelPopupTeam");
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    void OpenModeSelectPopup()
    {
        PanelPopupModeSelect popup = PopupUI.Instance.GetPanel<PanelPopupModeSelect>("PanelModeSelect");
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    private void OpenShop()
    {
        PanelPopupStore popup = PopupUI.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        // The store opens on the Event menu; OutNow runs on the panel before it is played again.
        popup.SetStoreType = CommonDefine.StoreMenuType.Event;
        popup.OutNow();
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    private void OpenKaKaoFriendPopup()
    {
        PanelPopupFriend popup = PopupUI.Instance.GetPanel<PanelPopupFriend>("PanelPopupFriend");
        popup.SetTapData = PanelPopupFriend.TabType.InviteFriend;
        // Clearing eventOut means no close callback runs for this opening.
        popup.eventOut = null;
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    private void OpenOption()
    {
        PanelPopupOption popup = PopupUI.Instance.GetPanel<PanelPopupOption>("PanelPopupOption");
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    /// <summary>
    /// Shows a purchase message box filled from the store's description, asset, retail price and
    /// price type. Confirming routes to CashStoreBuyOK.
    /// </summary>
    private void OpenEvetShop()
    {
        if (MonoSingleton<XtsDataManager>.Instance.BaseDataManager.BaseStores_StoreID.TryGetValue(m_MonthlyPaymentID, out m_EventbaseStore))
        {
            PanelPopupMsgBoxEvent popup = PopupUI.Instance.GetPanel<PanelPopupMsgBoxEvent>("PanelPopupMsgBoxEvent");
            popup.SetData(m_EventbaseStore.StoreID, m_EventbaseStore.StorePackageDesc,m_EventbaseStore.StoreAsset, m_EventbaseStore.StoreRetailPrice, (CommonDefine.MoneyType)m_EventbaseStore.StorePriceType);
            popup.eventOut = null;
            popup.eventResultOk = CashStoreBuyOK;
            UIPopupPanelManager.PlayPopup(popup, true);
        }
        else
        {
            btnEventShop.SetActive(false);
        }
    }

    /// <summary>
    /// The list popup reports the chosen store ID through eventResultBuyOk, which starts the
    /// purchase in CashStoreBuyOK.
    /// </summary>
    private void OpenMonthyEventShop()
    {
      PanelPopupMsgBoxEventList popup = PopupUI.Instance.GetPanel<PanelPopupMsgBoxEventList>("PanelPopupMsgBoxEventList");
      popup.eventOut = null;
      popup.eventResultBuyOk = CashStoreBuyOK;
      UIPopupPanelManager.PlayPopup(popup, true);
    }

    /// <summary>
    /// All three callbacks must be in place before StoreMoneyBuyStart sends the request, because
    /// the server's replies drive them. eventBuyEnd is set to the VIP variant, so success shows the
    /// daily-bonus-package message.
    /// </summary>
    private void CashStoreBuyOK(int storeId)
    {
        m_VipStoreID = storeId;
        MonoSingleton<XtsDataManager>.Instance.GetStoreID(m_VipStoreID, out m_EventbaseStore);
        MonoSingleton<RWebSocketClientManager>.Instance.eventBuyStart = EventStoreMoneyBuyStart;
        InAppManager.Instance.eventconsumePurchase = EventPurchConsume;        
        MonoSingleton<RWebSocketClientManager>.Instance.eventBuyEnd = EventStoreVipMoneyBuyEnd;
        MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyStart(storeId);
    }

    /// <summary>
    /// Sends the market receipt JSON and signature to the server, together with the same stored
    /// token that was passed to RequestMarketPurchase.
    /// </summary>
    private void EventPurchConsume(string originalJson, string signature)
    {
        var cashStoreToken = Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken);
        MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyEnd(cashStoreToken, originalJson, signature);
    }

    private void UpdateDailyInfo()
    {
        // If no attendance data exists, the label keeps its previous text.
        AttendanceInfo att = Singleton<AccountManager>.Instance.GetAttendaneData();
        if (att != null)
        {
            labelDaily.text = Localization.Get("PanelBal_EVENT_DAY_LABEL", att.AttendanceTotalCount);
        }
    }

    /// <summary>
    /// Does nothing if the store lookup in CashStoreBuyOK or OpenEvetShop produced null.
    /// </summary>
    void EventStoreMoneyBuyStart()
    {
        if (m_EventbaseStore == null)
        {
            return;
        }
        InAppManager.Instance.RequestMarketPurchase(m_EventbaseStore.StoreProductID,
        Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken));
    }

    void EventStoreMoneyBuyEnd()
    {
        InAppManager.Instance.ConsumeProduct(m_EventbaseStore.StoreProductID);
        panelBarTop.Play();
        EventStoreCheck();
        MessageBoxUI.Instance.OpenMessageBox(Localization.Get("MessageBox_STORE_Success"), null, null);
    }

    /// <summary>
    /// After the server confirms, the product is consumed, the top bar is replayed and the VIP
    /// marker is rechecked.
    /// </summary>
    void EventStoreVipMoneyBuyEnd()
    {
      InAppManager.Instance.ConsumeProduct(m_EventbaseStore.StoreProductID);
      panelBarTop.Play();
      EventStoreCheck();
      MessageBoxUI.Instance.OpenMessageBox(Localization.Get("MessageBox_DailyBonusPackage_Success"), null, null);
    }

    void OnResAttendanceCheck(RCommon.AttendanceCheckNotify notify)
    {
        // The label is refreshed only for a successful notify.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            UpdateDailyInfo();
        }
    }

    /// <summary>
    /// Looks at VIP-type stores in list order. The first store that has a matching period, where
    /// PeriodKey equals StoreValue, decides the marker and ends the loop. Stores without a period
    /// hide the marker and let the loop continue. Example: store A has no period and store B has
    /// RemainDay 3; A hides the marker, then B shows it and returns. If B had RemainDay 0, the
    /// marker would stay hidden. With no VIP stores, the marker is left as it was.
    /// </summary>
    private void EventStoreCheck()
    {
        var list = MonoSingleton<XtsDataManager>.Instance.GetStoreInfo();
        List<BaseCommon.BaseStore> _listMonthly = list.FindAll(p => (p.StoreType == (int)CommonDefine.StoreMenuType.Vip));

        for (int i = 0; i < _listMonthly.Count; i++)
        {
            var storePeriod = Singleton<AccountManager>.Instance.GetStorePeriod.Find(x => x.PeriodKey == _listMonthly[i].StoreValue);

            if (storePeriod != null)
            {
                if (storePeriod.RemainDay > 0)
                {
                    appliedObj.SetActive(true);
                    return;
                }
                else
                {
                    appliedObj.SetActive(false);
                    return;
                }
            }
            else
            {
                appliedObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Compares the clicked object with each reference in turn, and only the first match acts. The
    /// unlock child opens its mode, while the lock root shows a two-second notice with the required
    /// level.
    /// </summary>
    void OnClickFunction(GameObject go)
    {
        if (go == campaignUserLock.objUnlock)
        {
            GoogleAnalyticsV3.Instance.LogScreen("CAMPAIGN");
            OpenCampaign();
        }
        else if (go == campaignUserLock.gameObject)
        {
            MessageBoxUI.Instance.OpenShortNotify(Localization.Get("TourModeUnlockLevel", MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("TourModeUnlockUserLevel")), 2f);
        }
        else if (go == showcaseUserLock.objUnlock)
        {
            GoogleAnalyticsV3.Instance.LogScreen("SHOWCASE");
            OpenShowCase();
        }
        else if (go == showcaseUserLock.gameObject)
        {
            MessageBoxUI.Instance.OpenShortNotify(Localization.Get("ShowCaseUnlockLevel", MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("ShowCaseModeUnlockLevel")), 2f);
        }
        else if (go == btnSingleMode)
        {
            OpenModeSelectPopup();
        }
        else if (go == btnTeam)
        {
            GoogleAnalyticsV3.Instance.LogScreen("TEAM");
            OpenTeamPopup();
        }
        else if (go == btnShop)
        {
            OpenShop();
        }
        else if (go == btnMailBox)
        {
            GoogleAnalyticsV3.Instance.LogScreen("MAILBOX");
            // Opens no popup here; it only requests a refresh and the gift list from the server.
            MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshInfo();
            MonoSingleton<RWebSocketClientManager>.Instance.Request_GiftList();
        }
        else if (go == btnKaKaoFriend)
        {
            GoogleAnalyticsV3.Instance.LogScreen("FRIEND");

            // Only profile-mode logins reach the friend list; guests get a message box. When the
            // refresh cooldown has elapsed, the timer restarts and the Kakao data is refreshed.
            // RefreshKaKao then syncs with the server, and OnFriendListSync opens the popup.
            // Within the cooldown, the popup opens directly.
            if (AccountManager.Instance.GameMode == eLoginMode.ProfileMode)
            {
                if (MonoSingleton<Timer>.Instance.IsTimeUsable(Timer.TIME_TYPE_REMAIN.KakaoFriendRefresh, (int)CommonDefine.kakao_refresh_time))
                {
                    MonoSingleton<Timer>.Instance.ResetRemainTime(Timer.TIME_TYPE_REMAIN.KakaoFriendRefresh);
                    Singleton<KaKaoManager>.Instance.RefreshKaKaoFriendData(RefreshKaKao);
                }
                else
                {
                    OpenKaKaoFriendPopup();
                }
            }
            else
            {
                 MessageBoxUI.Instance.OpenMessageBox(Localization.Get("MessageBox_GuestMode_Friend"), null, null);
            }
        }
        else if (go == btnNotify)
        {
            GoogleAnalyticsV3.Instance.LogScreen("NOTIFY");

            //공지
            if (Singleton<WebNoticeManager>.Instance.IsExistData(WebNoticeManager.NoticeType.Event))
            {
                PanelPopupNotice popup = PopupUI.Instance.GetPanel<PanelPopupNotice>("PanelPopupNotice");
                popup.SetData(WebNoticeManager.NoticeType.Event, true);
                UIPopupPanelManager.PlayPopup(popup);
            }
        }
        else if (go == btnSetting)
        {
            GoogleAnalyticsV3.Instance.LogScreen("OPTION");
            OpenOption();
        }
        else if (go == btnEventShop)
        {
            GoogleAnalyticsV3.Instance.LogScreen("EVENTSHOP");
            OpenMonthyEventShop();
        }
        else if (go == btnDailyReward)
        {
            Singleton<OpenPopupManager>.Instance.BtnDailyPopup();
        }
    }

    void RefreshKaKao()
    {
        // The server's reply comes back through OnFriendListSync, which was registered in OnIn.
        MonoSingleton<RWebSocketClientManager>.Instance.Request_FriendListSync(Singleton<KaKaoManager>.Instance.KaKaoFriendGameserverReq());
    }

    void OnFriendListSync(RCommon.FriendListSyncNotify notify)
    {
        // The friend popup opens only for a successful sync, so a failed sync leaves the tap with
        // no visible result.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            OpenKaKaoFriendPopup();
        }
    }
}
