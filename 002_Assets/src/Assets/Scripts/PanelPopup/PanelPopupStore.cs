/*
 * Runs the store popup: tabs are rebuilt and filled for the chosen menu type, and a buy request
 * from a tab goes to EventBuy, which either confirms and sends StoreBuy over the web socket or
 * starts the in-app cash purchase chain. Server replies come back through handlers registered in
 * OnIn, which show gacha results, refill the honor tab or refresh the VIP banner. m_baseStore,
 * m_estoreGachatype and m_SetStoreType are shared state: EventBuy or the tutorial path sets them,
 * and later callbacks read them, so each reply is handled against the store entry chosen last.
 * While the tutorial is incomplete, the popup steers it toward the gacha tab and button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BaseCommon;
using RCommon;

public class PanelPopupStore : UIPopupPanel
{
	public List<PanelPopupStoreTap> tapStore;
	public PanelBarTop panelBarTop;
	public AudioClip clipBuyComplete;		//샵 구매 완료 클립

	public GameObject btnClose;

	public UIObjectEventAlram scriptEvent;
	public UIObjectEventAlram scriptGacha;
	public UIObjectVIPBanner scriptVipBanner;											//Vip 배너

	/// <summary>
	/// Store entry of the purchase in progress, read by the confirm, result, in-app and GoShop
	/// callbacks; it stays null until EventBuy or the CLOSE_SHOP tutorial step sets it.
	/// </summary>
	BaseStore m_baseStore;
	eStoreGachaUseType m_estoreGachatype;
	/// <summary>
	/// Menu type of the tab being shown; the SetStoreType property can set it before the popup
	/// opens, and both tab switches and purchases change it.
	/// </summary>
	CommonDefine.StoreMenuType m_SetStoreType;
	int m_rebuyStoreId;

	void Awake()
	{
		UIEventListener.Get(btnClose).onClick	= OnClickFunction;
	}

	/// <summary>
	/// The tutorial click hook is assigned with =, so it replaces any handler already set, and only
	/// while the tutorial is incomplete.
	/// </summary>
	void OnEnable()
	{
		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick	= OnTutoClickFunction;
		}
	}

	/// <summary>
	/// Instance_noneCreate is checked first so that disabling the popup does not create a
	/// TutorialManager just to unhook it.
	/// </summary>
	void OnDisable()
	{
		if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick	-= OnTutoClickFunction;
		}
	}

	/// <summary>
	/// Regaining focus rebuilds and refills the current tab and the VIP banner, but does not
	/// register the server handlers again as OnIn does.
	/// </summary>
	protected override void	OnFocus()
	{
		Init();
		SetData();
		panelBarTop.Play();
		this.scriptVipBanner.SetData();
	}

	protected override void OnIn(bool isFirstCall)
	{
		Init();
		SetData();
		panelBarTop.Play();
		scriptEvent.SetData(MonoSingleton<XtsDataManager>.Instance.GetPromotionEventFlag(), UIObjectEventAlram.EventTagType.EventStore);
		scriptGacha.SetData(MonoSingleton<XtsDataManager>.Instance.GetGachaEventFlag(), UIObjectEventAlram.EventTagType.EventStore);
		this.scriptVipBanner.SetData();
	
		// These handlers receive the replies to StoreBuy, StoreHonorRefresh and VIP reward
		// requests.
		ActionHandlerObject.AddEvent_StoreBuy(OnStoreBuy);
		ActionHandlerObject.AddEvent_StoreHonorRefresh(OnStoreHonorRefresh);
		ActionHandlerObject.AddEvent_VipReward(OnVipReward);

		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
		{
			if (!MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete)
			{
				// If the store opened on a tab other than gacha, the tutorial first asks for the
				// gacha tab; otherwise it goes straight to the gacha button step.
				if (m_SetStoreType != CommonDefine.StoreMenuType.Gacha) 
				{
					MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.GACHA_TAB_SELECT);
				}
				else
				{
					MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.GACHA_BUTTON_SELECT);
				}
			}
		}
	}

	/// <summary>
	/// Each tab is cleared and its callbacks reassigned with =, so calling Init on every focus or
	/// tab switch does not stack handlers.
	/// </summary>
	void Init()
	{
		for (int i = 0; i < tapStore.Count; i++)
		{
			tapStore[i].TapClear();
			tapStore[i].eventTap	= new Action<CommonDefine.StoreMenuType>(EventTapFunction);
			tapStore[i].eventBuy	= new Action<BaseStore, eStoreGachaUseType, StoreHonorItemInfo>(EventBuy);
		}
	}

	void OnTutoClickFunction()
	{
		// The tutorial wants the gacha button but another tab is shown, so the code switches to
		// the gacha tab first and then sets the step again so it targets the button that is now
		// visible.
		if ((m_SetStoreType != CommonDefine.StoreMenuType.Gacha) &&
		    (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.GACHA_BUTTON_SELECT))
		{
			EventTapFunction(CommonDefine.StoreMenuType.Gacha);
			MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.GACHA_BUTTON_SELECT);
		}
		else if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.CLOSE_SHOP)
		{
			// At the CLOSE_SHOP step the tutorial gacha is bought as a free pull, skipping
			// EventBuy and its confirm popup.
			m_baseStore		= MonoSingleton<XtsDataManager>.Instance.GetTutoGacha();
			m_SetStoreType	= (CommonDefine.StoreMenuType) m_baseStore.StoreMenuType;
			m_estoreGachatype		= eStoreGachaUseType.Free;

			EventBuyOk(m_baseStore.StoreID);
		}
		else if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.ENTER_TEAM)
		{
			// At ENTER_TEAM the store closes and the main menu takes over the tutorial.
			MonoSingleton<TutorialManager>.Instance.HidePopup();
			Out();
			MonoSingleton<Mainmenu>.Instance.CheckTutorial();
		}
	}

	void EventTapFunction(CommonDefine.StoreMenuType storeType)
	{
		m_SetStoreType		= storeType;
		Init();
		SetData();
	}

	/// <summary>
	/// Honor tab contents come from the server: the refresh request is answered in
	/// OnStoreHonorRefresh, which fills the tab. Every other type is filled locally and needs a tab
	/// whose GetStoreType matches m_SetStoreType.
	/// </summary>
	void SetData()
	{
		if (m_SetStoreType == CommonDefine.StoreMenuType.Honor)
		{
			MonoSingleton<RWebSocketClientManager>.Instance.StoreHonorRefresh(eHonorRefreshType.None);
		}
		else
		{
			tapStore.Find(x => x.GetStoreType == m_SetStoreType).TapPlay();
		}
	}

	/// <summary>
	/// The chosen entry and gacha type are saved in fields first, because the confirm popups and
	/// server callbacks read them instead of parameters.
	/// </summary>
	void EventBuy(BaseStore basestore, eStoreGachaUseType gachaType, StoreHonorItemInfo info)
	{
		m_estoreGachatype	= gachaType;
		m_baseStore			= basestore;
		m_SetStoreType 		= (CommonDefine.StoreMenuType) basestore.StoreMenuType;

		switch(m_SetStoreType)
		{
		case CommonDefine.StoreMenuType.Event: {
			// An event package shows its own popup, and confirming it enters the real-money flow
			// through CashStoreBuyOK.
			PanelPopupMsgBoxEvent popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxEvent>("PanelPopupMsgBoxEvent");
			popup.SetData(m_baseStore.StoreID, m_baseStore.StorePackageDesc,  m_baseStore.StoreAsset, (m_baseStore.StoreRetailPrice), (CommonDefine.MoneyType) m_baseStore.StorePriceType);
			popup.eventOut			= null;
			popup.eventResultOk		= CashStoreBuyOK;
			UIPopupPanelManager.PlayPopup(popup);
			break; }

		case CommonDefine.StoreMenuType.Cash:
			CashStoreBuyOK(m_baseStore.StoreID);
			break;

		case CommonDefine.StoreMenuType.Gacha:
			// Cash pulls check the balance against StoreRetailPrice before the confirm popup. Free
			// and Ticket pulls send the request with no confirm, and any other gacha type does
			// nothing.
			if (m_estoreGachatype == eStoreGachaUseType.Cash)
			{
				if (Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.MoneyType) m_baseStore.StorePriceType, m_baseStore.StoreRetailPrice))
				{
					PanelPopupMsgBoxShop	popup4	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxShop>("PanelPopupMsgBoxShop");
					popup4.SetData(m_baseStore.StoreID, m_baseStore.StorePackageTitle, Localization.Get("MessageBox_STORE_Buy_OK", string.Empty), m_baseStore.StorePopupAsset, m_baseStore.StoreRetailPrice, (CommonDefine.MoneyType) m_baseStore.StorePriceType);
					popup4.eventResultOk	= EventBuyOk;
					UIPopupPanelManager.PlayPopup(popup4, true);
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney")
						, Localization.Get("MessageBox_Text_NoMoney")
						, PanelPopupMsgBox.BtnType.MoveCancel
						, GoShop);
				}
			}
			else if (m_estoreGachatype == eStoreGachaUseType.Free)
			{
				EventBuyOk(m_baseStore.StoreID);
			}
			else if (m_estoreGachatype == eStoreGachaUseType.Ticket)
			{
				EventBuyOk(m_baseStore.StoreID);
			}
			break;

		case CommonDefine.StoreMenuType.CampaignStamina:
		case CommonDefine.StoreMenuType.Ticket:
		case CommonDefine.StoreMenuType.GameMoney:
			// A price type of 99 sends these items through the in-app purchase chain; any other
			// price type is paid in game currency through BuyGameCashItem.
			if (m_baseStore.StorePriceType == 99)
			{
				CashStoreBuyOK(m_baseStore.StoreID);
			}
			else
			{
				BuyGameCashItem();
			}
			break;

		case CommonDefine.StoreMenuType.Honor:
			// Honor items are checked against StorePrice rather than StoreRetailPrice.
			if (Singleton<AccountManager>.Instance.IsBuyPossible(CommonDefine.MoneyType.Honor, m_baseStore.StorePrice))
			{
				BaseCharacter baseChar	= null;

				// The package title is the fallback name; it stays when info is null or the reward
				// lookup fails.
				string name = m_baseStore.StorePackageTitle;
				
				if (info != null)
				{
					CommonDefine.RewardType type	= (CommonDefine.RewardType) info.Type;
				
					switch(type)
					{
					case CommonDefine.RewardType.GameCharacter:
						if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(info.Value, out baseChar))
						{
							name = baseChar.Name;
						}
						break;

					case CommonDefine.RewardType.GameCharacterItem:
						BaseEquip_List tempEquip;
						if (MonoSingleton<XtsDataManager>.Instance.TryGetItem(info.Value, out tempEquip))
						{
							name = tempEquip.EquipName;
						}
						break;

					case CommonDefine.RewardType.GameCharacterSoul:
						if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(info.Value, out baseChar))
						{
							// A soul reward's title is formatted from the character name and
							// info.Count.
							name = Localization.Get("HonorShopSoulTitle", baseChar.Name, info.Count);
						}
						break;
					}
				}

				PanelPopupMsgBoxShop	popup	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxShop>("PanelPopupMsgBoxShop");
				popup.SetData(m_baseStore.StoreID, name, Localization.Get("MessageBox_STORE_Buy_OK", string.Empty), m_baseStore.StorePopupAsset, m_baseStore.StorePrice, (CommonDefine.MoneyType) m_baseStore.StorePriceType);
				popup.eventResultOk		= EventBuyOk;
				UIPopupPanelManager.PlayPopup(popup, true);
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_NoHonoor"), 2);
			}
			break;

		default:
			break;
		}		
	}

	/// <summary>
	/// With enough currency a confirm popup leads to EventBuyOk; otherwise the message box can send
	/// the player to the matching tab through GoShop.
	/// </summary>
	void BuyGameCashItem()
	{
		if (Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.MoneyType) m_baseStore.StorePriceType, m_baseStore.StoreRetailPrice))
		{
			PanelPopupMsgBoxShop	popup	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxShop>("PanelPopupMsgBoxShop");
			popup.SetData(m_baseStore.StoreID, m_baseStore.StorePackageTitle, Localization.Get("MessageBox_STORE_Buy_OK", string.Empty), m_baseStore.StorePopupAsset, m_baseStore.StoreRetailPrice, (CommonDefine.MoneyType)m_baseStore.StorePriceType);
			popup.eventResultOk		= EventBuyOk;
			UIPopupPanelManager.PlayPopup(popup, true);
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney")
				, Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, GoShop);
		}
	}

	/// <summary>
	/// A purchase that would overflow the inventory is stopped before any request is sent.
	/// Otherwise the request carries m_baseStore.StoreID and the current gacha type, and its result
	/// arrives in OnStoreBuy.
	/// </summary>
	void EventBuyOk(int id)
	{
		if (ItemInvenOverCheck(m_baseStore))
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_InvenOver"), 2);
			return;
		}
		MonoSingleton<RWebSocketClientManager>.Instance.StoreBuy(m_baseStore.StoreID, m_estoreGachatype);
	}

	/// <summary>
	/// Re-buy from a result popup repeats the last gacha. It checks the balance again and reports a
	/// shortfall with a short notice rather than the move-to-shop box.
	/// </summary>
	void EventReBuyGachaOk()
	{
		if (ItemInvenOverCheck(m_baseStore))
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_InvenOver"), 2);
			return;
		}
		
		if (Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.MoneyType) m_baseStore.StorePriceType, m_baseStore.StoreRetailPrice))
		{
			MonoSingleton<RWebSocketClientManager>.Instance.StoreBuy(m_baseStore.StoreID, m_estoreGachatype);
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_I_have_No_Money"), 2);
		}
	}

	/// <summary>
	/// The market receipt JSON and signature are sent to the server together with the token saved
	/// under CashStoreBuyToken, which finishes the cash purchase.
	/// </summary>
	void EventPurchConsume(string originalJson, string signature)
	{
		string strToken = Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken);

		MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyEnd(strToken, originalJson, signature);
			
	}

	void OnStoreBuy(RCommon.StoreBuyNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			panelBarTop.Play();
			// Menu type 1 is shown in the gacha result popups. An empty or null reward list shows
			// nothing, more than one reward uses the list popup, and exactly one uses the single
			// popup.
			if (m_baseStore.StoreMenuType == 1)
			{
				if (notify.Rewards == null || notify.Rewards.Count <= 0)
				{
					return;
				}

				if (notify.Rewards.Count > 1)
				{
					PanelPopupGachaResulst popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulst>("PanelPopupGachaResulst");

					popup.eventOut			= null;
					popup.eventReBuy = EventReBuyGachaOk;

					popup.SetData(notify.Rewards, (CommonDefine.MoneyType) m_baseStore.StorePriceType, m_baseStore.StorePrice);

					// While the bit with value 4 in TutorialStep is clear, closing the result
					// popup moves the tutorial to CLOSE_SHOP and the shop tutorial is flagged.
					if ((Singleton<AccountManager>.Instance.TutorialStep & 4) != 4)
					{
						popup.eventOut			= delegate {
															MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.CLOSE_SHOP);
														};
						MonoSingleton<TutorialManager>.Instance.SetShopTutorial(true);
					}

					UIPopupPanelManager.PlayPopup(popup, true);

	
				}
				else
				{
					PanelPopupGachaResulstOne popup	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulstOne>("PanelPopupGachaResulstOne");
					popup.eventOut 					= null;
					popup.SetStoreItemReward		= notify.Rewards[0];
					popup.eventReBuy = EventReBuyGachaOk;
					// Free and Ticket pulls get only an OK button, while paid pulls get a re-buy
					// button showing StorePrice and its currency.
					if (m_estoreGachatype == eStoreGachaUseType.Free || m_estoreGachatype == eStoreGachaUseType.Ticket)
					{
						popup.SetReBuyState				= PanelPopupGachaResulstOne.btnType.OK;
					}
					else
					{
						popup.SetMoneyCost = m_baseStore.StorePrice;
						popup.SetMoneyType = (CommonDefine.MoneyType)m_baseStore.StorePriceType;
						popup.SetReBuyState				= PanelPopupGachaResulstOne.btnType.ReBuy;
					}
					if ((Singleton<AccountManager>.Instance.TutorialStep & 4) != 4)
					{
						popup.eventOut			= delegate {
													MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.CLOSE_SHOP);
												 };
						MonoSingleton<TutorialManager>.Instance.SetShopTutorial(true);
					}
					UIPopupPanelManager.PlayPopup(popup);
				}

			}
			else if(m_baseStore.StoreMenuType == 7)
			{
				// Menu type 7 shows the first reward in the single popup with an OK button only.
				PanelPopupGachaResulstOne popup	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulstOne>("PanelPopupGachaResulstOne");
				popup.eventOut 					= null;
				popup.SetStoreItemReward		= notify.Rewards[0];
				popup.SetReBuyState				= PanelPopupGachaResulstOne.btnType.OK;
				UIPopupPanelManager.PlayPopup(popup);
			}
			else
			{
				// All other successful purchases play the completion clip and show the generic
				// success message.
				MonoSingleton<AudioManager>.Instance.PlayAudioClip(clipBuyComplete);
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_STORE_Success"), null, null);
			}
		}
	}

	void OnStoreHonorRefresh(RCommon.StoreHonorRefreshNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			tapStore.Find(x => x.GetStoreType == m_SetStoreType).TapPlay(notify.HonorLists, notify.HonorBoughts);
		}
	}

	void OnVipReward(RCommon.VipRewardNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			this.scriptVipBanner.SetData();
		}
	}

	/// <summary>
	/// The web socket manager calls this once the server accepts the start request, and it opens
	/// the market purchase for the product with the saved token.
	/// </summary>
	private void EventStoreMoneyBuyStart()
	{
		InAppManager.Instance.RequestMarketPurchase(m_baseStore.StoreProductID, Singleton<LocalData>.Instance.LoadString(LocalData.DataType.CashStoreBuyToken));
	}
	
	/// <summary>
	/// Runs after the server confirms a cash purchase: it consumes the market product, refreshes
	/// the top bar and picks the result message.
	/// </summary>
	private void EventStoreMoneyBuyEnd()
	{
		MonoSingleton<AudioManager>.Instance.PlayAudioClip(clipBuyComplete);
		InAppManager.Instance.ConsumeProduct(m_baseStore.StoreProductID);

		panelBarTop.Play();

		// 0 shows the generic success message, 1 the package message and 2 the song-unlock message
		// with the song name.
		int type                = 0;    // 결과 메세지 타입
        string strTemp3     = string.Empty;

		// For StoreType 2 the event entry leads to its package, and the package reward type picks
		// the message. A package reward marks gifts as received, and an unlocked song flags the
		// song list for update.
		if(m_baseStore.StoreType == 2)
		{
			// 이벤트 상점 (패키지형)
			BaseStore_Event baseStoreEvent = MonoSingleton<XtsDataManager>.Instance.GetEventStoreID(m_baseStore.StoreValue);
			if(baseStoreEvent != null)
			{
				BaseStore_Package baseStorePackage = MonoSingleton<XtsDataManager>.Instance.GetPackageStoreID(baseStoreEvent.PackageId);
				if (baseStorePackage != null)
				{
					switch((CommonDefine.RewardType) baseStorePackage.PackageItemType)
					{
					case CommonDefine.RewardType.Package:
						type = 1;
						Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
						break;
					case CommonDefine.RewardType.SongUnlock:
						type = 2;
						BaseMusic_Group basemusicGroup = MonoSingleton<XtsDataManager>.Instance.GetMusicGroup(baseStorePackage.PackageItemValue);
						if (basemusicGroup != null)
						{
							strTemp3 = basemusicGroup.MusicName;
							Singleton<GlobalData>.Instance.IsNeedUpdateSongList = true;
						}
						else
						{
							// A missing music group still shows the song message, with this
							// placeholder as the name.
							strTemp3 = "???";
						}
						break;
					}
				}
			}
		}

		switch(type)
		{
		case 1:
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_EventSTORE_Success"), null, null);
			break;
		case 2:
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_EventSTORE_Song_Success", strTemp3), null, null);
			break;
		default:
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_STORE_Success"), null, null);
			break;
		}
	}

	/// <summary>
	/// Only StoreType 4 and 5 can block a purchase, and only when the reward lands in the inventory
	/// and would exceed its limit. Missing gacha or honor data returns false, so the purchase goes
	/// ahead.
	/// </summary>
	bool ItemInvenOverCheck(BaseStore store_data)
	{
		if (store_data.StoreType != 4 && store_data.StoreType != 5)
		{
			return false;
		}

		if (store_data.StoreType == 4)
		{
			BaseStore_Gacha bussinessData = null;
			MonoSingleton<XtsDataManager>.Instance.GetGachaID(store_data.StoreValue, out bussinessData);

			if (bussinessData == null)
			{
				return false;
			}

			// Gacha reward type 2 checks room for GachaPlayCount items, so for example a 10-pull
			// needs 10 free slots.
			if (bussinessData.GachaRewardType == 2)
			{
				return Singleton<AccountManager>.Instance.IsOverMaxInven(bussinessData.GachaPlayCount);
			}
		}
		else if (store_data.StoreType == 5)
		{
			BaseStore_Honor honorStore = MonoSingleton<XtsDataManager>.Instance.GetHonorStoreID(store_data.StoreValue);

			if (honorStore == null)
			{
				return false;
			}

			// Honor item type 6 checks room for HonorItemCount items.
			if (honorStore.HonorItemType == 6)
			{
				return Singleton<AccountManager>.Instance.IsOverMaxInven(honorStore.HonorItemCount);
			}
		}
		
		return false;
	}

	
	/// <summary>
	/// All three callbacks are set before the start request so each stage of the handshake comes
	/// back here: server start, then EventStoreMoneyBuyStart opens the market, the market receipt
	/// goes to EventPurchConsume, and the server's end reply reaches EventStoreMoneyBuyEnd.
	/// </summary>
	void CashStoreBuyOK(int storeId)
	{
		MonoSingleton<RWebSocketClientManager>.Instance.eventBuyStart	= EventStoreMoneyBuyStart;
		InAppManager.Instance.eventconsumePurchase = EventPurchConsume;
		MonoSingleton<RWebSocketClientManager>.Instance.eventBuyEnd		= EventStoreMoneyBuyEnd;

		MonoSingleton<RWebSocketClientManager>.Instance.StoreMoneyBuyStart(m_baseStore.StoreID);
	}

	/// <summary>
	/// Called from the not-enough-money box, it switches to the tab that sells the missing
	/// currency: Cash to Cash, Honor to Honor and Gold to GameMoney. Any other price type leaves
	/// the tab unchanged.
	/// </summary>
	void GoShop()
	{
		CommonDefine.MoneyType originType = (CommonDefine.MoneyType) m_baseStore.StorePriceType;
		switch (originType)
		{
		case CommonDefine.MoneyType.Cash:
			EventTapFunction(CommonDefine.StoreMenuType.Cash);
			break;
		case CommonDefine.MoneyType.Honor:
			EventTapFunction(CommonDefine.StoreMenuType.Honor);
			break;
		case CommonDefine.MoneyType.Gold:
			EventTapFunction(CommonDefine.StoreMenuType.GameMoney);
			break;
		}
	}

	void OnClickFunction(GameObject go)
	{
		if (go == btnClose)
		{
			Out();
		}
	}

	/// <summary>
	/// Write-only; set it before the popup opens so OnIn fills that tab and chooses the matching
	/// tutorial step.
	/// </summary>
	public CommonDefine.StoreMenuType SetStoreType
	{
		set
		{
			m_SetStoreType = value;
		}
	}
}
