/*
 * Runs one store tab. Its button selects the tab through eventTap. TapPlay fills the shared slot
 * list either with table rows of this tab's menu type, sorted by view order, or with server honor
 * items, and it relays every slot's purchase events through EventBuy to eventBuy. While enabled,
 * the tab listens to the timer and redraws free-gacha buttons or time-sale covers on each tick.
 * TapClear sets the tab button back to idle, and the honor refresh button asks the server to
 * reshuffle the honor store once the player confirms the cost.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BaseCommon;
using RCommon;

public class PanelPopupStoreTap : MonoBehaviour
{
	public PanelPopupStoreMenu panelShopMenu;
	public GameObject btnShop;
	public GameObject btnActive;
	public GameObject btnRefreshHonor;
	public GameObject btnHonorGuide;
	public CommonDefine.StoreMenuType storeType;

	public UILabel	labelHonorBottom;
	public UILabel labelEventStore;
	public Action<BaseStore, RCommon.eStoreGachaUseType, StoreHonorItemInfo> eventBuy;

	public Action<CommonDefine.StoreMenuType> eventTap;

	private void Awake()
	{
		UIEventListener.Get(btnShop).onClick = OnClickFunction;

		if(null != btnRefreshHonor)
		{
			UIEventListener.Get(btnRefreshHonor).onClick = OnClickFunction;
		}

		if(null != btnHonorGuide)
		{
			UIEventListener.Get(btnHonorGuide).onClick = OnClickFunction;
		}
	}

	/// <summary>
	/// Subscribed only while enabled and removed in OnDisable, so a hidden tab gets no ticks.
	/// </summary>
	void OnEnable()
	{
		Timer.eventUpdateTime+=UpdateTime;
	}

	void OnDisable()
	{
		Timer.eventUpdateTime-=UpdateTime;
	}

	void UpdateTime()
	{
		// Gacha tabs refresh only active slots; event tabs update every slot, and slots without a
		// time sale return at once.
		if(storeType == CommonDefine.StoreMenuType.Gacha)
		{
			for (int i = 0; i < panelShopMenu.listShopSlot.Count; i++) 
			{
				if(panelShopMenu.listShopSlot[i].gameObject.activeSelf)
				{
					panelShopMenu.listShopSlot[i].RefreshFreeGacha();
				}
			}
		}
		else if(storeType == CommonDefine.StoreMenuType.Event)
		{
			for(int i=0; i<panelShopMenu.listShopSlot.Count; i++)
			{
				panelShopMenu.listShopSlot[i].OnUpdateTimeSale();
			}
		}
	}

	#region UI 준비 
	public void TapPlay()
	{
		MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen(string.Format("SHOP_{0}", storeType.ToString()));

		btnShop.gameObject.SetActive(false);
		btnActive.gameObject.SetActive(true);

		panelShopMenu.SetChadSlot();
		panelShopMenu.listActiveClear();

		//설정된 스토어 타입에 존재하는 정보만 Active 해서 보여지게 한다.

		List<BaseStore> storeInfoList = MonoSingleton<XtsDataManager>.Instance.GetStoreInfo().FindAll(delegate(BaseStore listStore)
		{
			return listStore.StoreMenuType == (int)storeType;
		});

		storeInfoList.Sort(delegate(BaseStore x, BaseStore y)
	    {
			return x.StoreViewSortForAOS.CompareTo(y.StoreViewSortForAOS);
	  	});

		// Takes the smaller of the row count and the slot count, so rows beyond the available
		// slots are not shown.
		int storeMaxCount = 0;
		if(storeInfoList.Count> panelShopMenu.listShopSlot.Count)
		{
			storeMaxCount = panelShopMenu.listShopSlot.Count;
		}
		else
		{
			storeMaxCount = storeInfoList.Count;
		}


		for(int i=0; i<storeMaxCount; i++)
		{
			panelShopMenu.listShopSlot[i].SetData(storeInfoList[i]);
			panelShopMenu.listShopSlot[i].eventBuy = EventBuy;
		}


		// The no-event text stays only if none of the filled slots is still active after SetData's
		// visibility rules.
		if(null != labelEventStore)
		{
			labelEventStore.gameObject.SetActive(true);
			labelEventStore.text = Localization.Get("PanelStore_None_Event");

			for(int i=0; i<storeMaxCount; i++)
			{
				if(panelShopMenu.listShopSlot[i].gameObject.activeSelf)
				{
					labelEventStore.gameObject.SetActive(false);
				}
			}
		}

		// Lays out the grid and scroll view again after slots change visibility.
		panelShopMenu.gridStore.Reposition();
		panelShopMenu.scrollviewStore.ResetPosition();
	}

	public void TapPlay(List<StoreHonorItemInfo> storeHonorItemInfo, List<int> HonorBoughts)
	{
		btnShop.gameObject.SetActive(false);
		btnActive.gameObject.SetActive(true);

		labelHonorBottom.text = Localization.Get("PanelPopupStore_Honor_Guide_Text");

		panelShopMenu.listActiveClear();

		//서버에서 받아온 정보만 Active 해서 보여지게 한다.

		int storeMaxCount = 0;
		if(storeHonorItemInfo.Count > panelShopMenu.listShopSlot.Count)
		{
			storeMaxCount = panelShopMenu.listShopSlot.Count;
		}
		else
		{
			storeMaxCount = storeHonorItemInfo.Count;
		}

		for(int i=0; i<storeMaxCount; i++)
		{
			panelShopMenu.listShopSlot[i].SetData(storeHonorItemInfo[i], HonorBoughts);
			panelShopMenu.listShopSlot[i].eventBuy = EventBuy;
		}

		panelShopMenu.gridStore.Reposition();
		panelShopMenu.scrollviewStore.ResetPosition();
	}
	#endregion	//UI 준비 


	//서버에 재요청 후 새로운 정보로 받아서 뿌려준다
	private void HonorStoreNewSort()
	{
		// Called only from the OK button of the confirm box opened in OnClickFunction.
		MonoSingleton<RWebSocketClientManager>.Instance.StoreHonorRefresh(RCommon.eHonorRefreshType.Cash);

	}



	public void TapClear()
	{
		btnShop.gameObject.SetActive(true);
		btnActive.gameObject.SetActive(false);
	}


	public void EventBuy(BaseStore store, RCommon.eStoreGachaUseType gachaType, StoreHonorItemInfo info)
	{
		Utility.SafeInvoke<BaseStore, eStoreGachaUseType, StoreHonorItemInfo>(eventBuy, store, gachaType, info);
	}

	public CommonDefine.StoreMenuType GetStoreType
	{
		get
		{
			return  storeType;
		}
	}



	private void OnClickFunction(GameObject go)
	{
		if(go == btnShop)
		{
			Utility.SafeInvoke(eventTap, storeType);
		}
		else if(go == btnRefreshHonor)
		{
			// The reset cost's amount and currency come from game config; the confirm box opens
			// only if the account can afford it, and otherwise a two-second notice appears.
			int GetCashCount = MonoSingleton<XtsDataManager>.Instance.GetGameConfigHonorResetCashCout();
			int GetCashType = MonoSingleton<XtsDataManager>.Instance.GetGameConfigHonorResetCashType();
			int nowMoelyValue =  Singleton<AccountManager>.Instance.GetMoneyValue((CommonDefine.UseType)GetCashType);
			if(Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.MoneyType)GetCashType, GetCashCount ))
			{
				
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupStore_Honor_New_Sort_Head"), Localization.Get("PanelPopupStore_Honor_New_Sort_Text_2",Localization.Get("Cashtype_"+GetCashType) , GetCashCount),CommonDefine.USE_MONEY_TYPE[GetCashType],nowMoelyValue.ToString(), PanelPopupMsgBox.BtnType.OkCancel, HonorStoreNewSort, null);
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_I_have_No_Money"),2.0f);
			}
		}
		else if(go == btnHonorGuide)
		{
			PanelPopupHonor popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupHonor>("PanelPopupHonor");
			UIPopupPanelManager.PlayPopup(popup);
		}
	}
}
