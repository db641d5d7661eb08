/*
 * Fills one store slot widget from either a store table row or a server-supplied honor item, shows
 * the right character, soul, item or cash sub-view and one of the buy, free-gacha or free-ticket
 * buttons, and forwards clicks to the eventBuy delegate. The BaseStore overload of SetData keeps
 * the gacha row, event row and sale window in fields, so RefreshFreeGacha and OnUpdateTimeSale can
 * be called again later to redraw countdowns and the sold-out cover. The honor overload keeps the
 * honor item, so a buy click can pass it on. Awake wires the buttons and must run before clicks
 * are expected.
 */
using UnityEngine;
using System;
using BaseCommon;
using RCommon;
using System.Collections.Generic;
public class PanelPopupStoreSlot : MonoBehaviour 
{
	public UITexture textureShopImage;

	public UISprite spriteDeal;

	public UILabel labelHeadName;
	public UILabel labelCashPrice;
	public UISprite spriteMoneyIcon;
	public UILabel labelGachResponeTime;

	public GameObject objCharacter;
	public UITexture textureCharacterImage;
	public UISprite spriteAttr;

	public UISprite spriteCharacterGrade;
	public UISprite spriteCharacterShadowGrade;

	public GameObject objCharSoul;
	public UISprite spriteCharacterSoulGrade;
	public UISprite spriteCharacterSoulShadowGrade;
	public UITexture textureCharacterSoulImage;
	public UILabel labelSoulNum;

	public GameObject objItem;
	public UITexture textureItemImage;
	public UISprite spriteGrade;

	public GameObject objCash;
	public UISprite spriteCash;
	public UILabel labelCash;

	public GameObject btnBuy;
	public GameObject btnFreeGacha;
	public UILabel labelbtnFreeGach;
	public GameObject btnFreeTicket;
	public UILabel labelFreeTicket;


	public GameObject objSoldOut;

	/// <summary>
	/// Raised on a button click with the slot's store row, the payment kind (Cash or None from Buy,
	/// Free or Ticket from the free buttons) and the honor item, which is null for the free buttons
	/// and for slots filled from a BaseStore.
	/// </summary>
	public Action<BaseStore, RCommon.eStoreGachaUseType, StoreHonorItemInfo> eventBuy;

	private BaseStore	m_baseStore;
	/// <summary>
	/// Set by the gacha branch of the BaseStore overload of SetData; RefreshFreeGacha returns at
	/// once while it is null.
	/// </summary>
	private BaseStore_Gacha m_baseStoreGacha;
	/// <summary>
	/// Set only by the TimeSales branch; OnUpdateTimeSale returns early while it is null, so other
	/// slots ignore timer ticks.
	/// </summary>
	private BaseStore_Event m_storeEvent;

	/// <summary>
	/// Today's sale window, built from the event row's start and end hours; both keep the date of
	/// the SetData call that built them.
	/// </summary>
	private DateTime m_SaleEndTime;
	private DateTime m_SaleStartTime;

	bool IsSaleActive = false;

	/// <summary>
	/// Free gacha caps shown as the second number in the button and countdown texts: the table
	/// maximum plus the account's extra free count.
	/// </summary>
	private int m_FreeNormalGachaMaxCount = 0;
	private int m_FreeSpecialGachaMaxCount = 0; 
	/// <summary>
	/// Selects which one of the three buttons ActivateButton leaves visible.
	/// </summary>
	enum BtnType
	{
		FreeGacha,
		FreeTicket,
		Buy,
	}
	/// <summary>
	/// Matches the numeric GachaType of a gacha row: 1 is Normal, 2 is Special, and any value above
	/// 1 gets the high-grade head text.
	/// </summary>
	enum GachaType
	{
		None,
		Normal,
		Special
	}

	/// <summary>
	/// Null for slots filled from a BaseStore; for honor slots, the item that is checked for its
	/// reward type on Buy and passed to eventBuy.
	/// </summary>
	private StoreHonorItemInfo m_activatedHonorItemInfo;







	public void Awake()
	{
		// All three buttons share one handler that tells them apart by the clicked GameObject; the
		// free buttons are optional, hence the null checks.
		UIEventListener.Get(btnBuy).onClick = OnClickFunction;
		if(btnFreeGacha != null)
		{
			UIEventListener.Get(btnFreeGacha).onClick = OnClickFunction;
		}

		if(btnFreeTicket != null)
		{
			UIEventListener.Get(btnFreeTicket).onClick = OnClickFunction;
		}
	}

	/// <summary>
	/// Fills the slot from a store table row and decides whether it is visible. It is shown for
	/// MarketType 0 or 1 and hidden otherwise. After that, steps can only hide it: when
	/// StoreIsDisplay is below 1, when an event row was already bought, or when a day sale is
	/// outside its dates. Clearing the honor item first keeps a reused slot from passing old honor
	/// data to eventBuy.
	/// </summary>
	public void SetData(BaseStore store)
	{
		m_activatedHonorItemInfo = null;

		if(store.MarketType == 0)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(1==store.MarketType);
		}
			
		m_baseStore = store;
		textureShopImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetStore(m_baseStore.StoreAsset);
		labelHeadName.text = m_baseStore.StorePackageTitle;
		// Both branches format the retail price the same way; price type 99 takes entry 5 of
		// STORE_MONEY, and any other type is used directly as the index.
		if(m_baseStore.StorePriceType == 99)
		{
			labelCashPrice.text = Localization.Get("Number",m_baseStore.StoreRetailPrice);
			spriteMoneyIcon.spriteName = CommonDefine.STORE_MONEY[5];
		}
		else
		{
			labelCashPrice.text = Localization.Get("Number",m_baseStore.StoreRetailPrice);
			spriteMoneyIcon.spriteName = CommonDefine.STORE_MONEY[m_baseStore.StorePriceType];
		}

		// StoreIsDeal is used directly as the index into STORE_DEAL.
		spriteDeal.spriteName = CommonDefine.STORE_DEAL[m_baseStore.StoreIsDeal];

		if (m_baseStore.StoreIsDisplay < 1)
		{
			gameObject.SetActive(false);
		}

		switch((CommonDefine.StoreMenuType)m_baseStore.StoreMenuType)
		{
		case CommonDefine.StoreMenuType.Gacha:
			{
				//Gacha 정보를 읽어 온다! 가차 정보를 받아 온다!!
				BaseStore_Gacha baseStoreGacha;
				// Picks the high or normal head format by gacha type; if the lookup fails, the
				// plain title set above stays.
				if(MonoSingleton<XtsDataManager>.Instance.GetGachaID(m_baseStore.StoreValue, out baseStoreGacha))
				{
					if(baseStoreGacha.GachaType > (int)GachaType.Normal)
						labelHeadName.text =Localization.Get("PanelPopupStore_Gacha_Head_high", m_baseStore.StorePackageTitle, m_baseStore.StorePackageDesc);
					else
						labelHeadName.text =Localization.Get("PanelPopupStore_Gacha_Head_Normal", m_baseStore.StorePackageTitle, m_baseStore.StorePackageDesc);
				}
				// Stores whatever the lookup produced; RefreshFreeGacha returns at once if that is
				// null.
				m_baseStoreGacha = baseStoreGacha;
				// Example: a table maximum of 3 plus 1 extra free use on the account gives 4,
				// shown as the denominator in the free texts.
				m_FreeNormalGachaMaxCount = MonoSingleton<XtsDataManager>.Instance.GetMaxNormalGachaMaxCount() + Singleton<AccountManager>.Instance.GetGaChaFreeNormalCount; 
				m_FreeSpecialGachaMaxCount = MonoSingleton<XtsDataManager>.Instance.GetMaxSpecialGachaMaxCount() + Singleton<AccountManager>.Instance.GetGachaFreeSpecialCount;
				// Draws the buttons right away; later redraws come from the tab's timer handler.
				RefreshFreeGacha();
				break;
			}

		case CommonDefine.StoreMenuType.Event:
			{
				BaseStore_Event storeEvent = MonoSingleton<XtsDataManager>.Instance.GetEventStoreID(m_baseStore.StoreValue);
				// Without an event row, none of the sale handling below runs and the slot keeps
				// the state set above.
				if(storeEvent == null) return;
				List<int> List = Singleton<AccountManager>.Instance.GetEventStoreBoughts;
				// Hides the slot if its StoreID appears in the account's list of bought event
				// stores.
				if(List.Count > 0 )
				{
					for(int index =0 ; index < List.Count ; index++)
					{
						if(List[index] == m_baseStore.StoreID)
						{
							gameObject.SetActive(false);
						}
					}
				}
				switch( (CommonDefine.StoreSaleType)storeEvent.StoreSalesPolicy)
				{
				case CommonDefine.StoreSaleType.None:
					if(objSoldOut != null)
					{
						objSoldOut.SetActive(false);
					}
					if(labelGachResponeTime != null)
					{
						labelGachResponeTime.gameObject.SetActive(false);
					}	
					break;
				case CommonDefine.StoreSaleType.DaySales:
					if(objSoldOut != null)
					{
						objSoldOut.SetActive(false);
					}
					// DateTime.Parse throws a FormatException if either date string cannot be
					// parsed, which ends SetData here.
					DateTime  SaleStartTime = 	DateTime.Now;
					DateTime storeSaleStartTime =DateTime.Parse( storeEvent.StoreSalesStartDate);
					DateTime storeSaleEndTime = DateTime.Parse( storeEvent.StoreSalesEndDate);									
					// The two comparisons together mean now is at or after the start; the label
					// then shows the start and end month and day while now is before the end, and
					// the slot is hidden otherwise.
					if( DateTime.Compare(SaleStartTime, storeSaleStartTime ) > 0  || DateTime.Compare(SaleStartTime, storeSaleStartTime ) == 0)
					{
						if( DateTime.Compare(SaleStartTime,storeSaleEndTime) < 0 )
						{
							labelGachResponeTime.text = Localization.Get("PanelPopupsStore_EventDay", storeSaleStartTime.Month, storeSaleStartTime.Day, storeSaleEndTime.Month, storeSaleEndTime.Day);
						}
						else
						{
							gameObject.SetActive(false);
						}
					}
					else
					{
						gameObject.SetActive(false);
					}
					break;
				case CommonDefine.StoreSaleType.TimeSales:
					// Time sales show no date label; the sold-out cover follows an hourly window
					// instead.
					labelGachResponeTime.gameObject.SetActive(false);
					m_storeEvent = MonoSingleton<XtsDataManager>.Instance.GetEventStoreID(m_baseStore.StoreValue);
					// Uses today's date with the row's start and end hours, e.g. hours 12 and 14
					// give a window from 12:00 to 14:00; the DateTime constructor throws if an
					// hour is outside 0 to 23.
					m_SaleStartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, m_storeEvent.StoreSalesActivePeriodStart, 0, 0);
					m_SaleEndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, m_storeEvent.StoreSalesActivePeriodEnd, 0, 0);

					// Sets the cover once now; the tab's timer handler calls it again on each
					// tick.
					OnUpdateTimeSale();
					break;
				}
				break;
			}
		}

	}

	/// <summary>
	/// Fills the slot from a server honor item. It looks up the store row by StoreID, sets that
	/// row's price to the item's price, shows at most one sub-view chosen by reward type, and then
	/// shows the sold-out cover if StoreID is in listSoldOut. Unlike the other overload, it always
	/// activates the slot.
	/// </summary>
	public void SetData(StoreHonorItemInfo storeHonorItemInfo, List<int> listSoldOut)
	{
		m_activatedHonorItemInfo = storeHonorItemInfo;

		gameObject.SetActive(true);

		MonoSingleton<XtsDataManager>.Instance.GetStoreID(storeHonorItemInfo.StoreID, out m_baseStore);

		m_baseStore.StorePrice = storeHonorItemInfo.Price;

		// Hides every sub-view first, so a reused slot doesn't keep the previous reward's view;
		// objCash is optional here.
		objCharSoul.SetActive(false);
		objCharacter.SetActive(false);
		objItem.SetActive(false);
		if(objCash!=null)
		{
			objCash.SetActive(false);
		}

		switch((CommonDefine.RewardType)storeHonorItemInfo.Type)
		{
		// The three currency cases differ only in the head text; the icon index is the reward type
		// value and the label shows Count.
		case CommonDefine.RewardType.HonorPoint:
		{
			objCash.gameObject.SetActive(true);
			CommonDefine.RewardType type = (CommonDefine.RewardType)storeHonorItemInfo.Type;
			spriteCash.spriteName = CommonDefine.REWARD_ICON_NAME[(int)type];
			labelCash.text = Localization.Get("UiObjectSlotReward_GameCharacterCount",storeHonorItemInfo.Count);
			if (null != labelHeadName)
			{
				labelHeadName.text = Localization.Get("Cashtype_4");
			}
			break;
		}
		case CommonDefine.RewardType.Cash:
		{
			objCash.gameObject.SetActive(true);
			CommonDefine.RewardType type = (CommonDefine.RewardType)storeHonorItemInfo.Type;
			spriteCash.spriteName = CommonDefine.REWARD_ICON_NAME[(int)type];
			labelCash.text = Localization.Get("UiObjectSlotReward_GameCharacterCount",storeHonorItemInfo.Count);
			if (null != labelHeadName)
			{
				labelHeadName.text = Localization.Get("ActRewardCash");
			}
			break;
		}
		case CommonDefine.RewardType.Gold:
		{
			objCash.gameObject.SetActive(true);
			CommonDefine.RewardType type = (CommonDefine.RewardType)storeHonorItemInfo.Type;
			spriteCash.spriteName = CommonDefine.REWARD_ICON_NAME[(int)type];
			labelCash.text = Localization.Get("UiObjectSlotReward_GameCharacterCount",storeHonorItemInfo.Count);
			if (null != labelHeadName)
			{
				labelHeadName.text = Localization.Get("ActRewardGameMoney");
			}
			break;
		}
		case CommonDefine.RewardType.GameCharacter:
		{
			objCharacter.SetActive(true);
			BaseCharacter baseCharacter;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(storeHonorItemInfo.Value, out baseCharacter))
			{
				if (null != labelHeadName)
				{
					labelHeadName.text = baseCharacter.Name;
				}
				textureCharacterImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(baseCharacter.Icon);
				BaseCharacter_Grade_Effect baseCharacterGradeEffect;
				if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseGradeEffect(baseCharacter.GradeEffectKey, baseCharacter.GradeMin, out baseCharacterGradeEffect))
				{
					// The attribute icon shows only when a grade effect is found and its Id is at
					// least 1.
					if (1 <= baseCharacterGradeEffect.Id)
					{
						spriteAttr.gameObject.SetActive(true);
						spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)baseCharacterGradeEffect.AttrId)];
					}
					else
					{
						spriteAttr.gameObject.SetActive(false);
					}
				}
				else
				{
					spriteAttr.gameObject.SetActive(false);
				}

				// The filled grade sprite uses GradeMin and the shadow sprite uses GradeMax, so
				// together they show the starting grade against the maximum.
				if (null != spriteCharacterGrade)
				{
					spriteCharacterGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[baseCharacter.GradeMin];
					spriteCharacterGrade.MakePixelPerfect();
				}

				if (null != spriteCharacterShadowGrade)
				{
					spriteCharacterShadowGrade.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[baseCharacter.GradeMax];
					spriteCharacterShadowGrade.MakePixelPerfect();
				}
			}
			break;
		}
		case CommonDefine.RewardType.GameCharacterItem:
		{
			objItem.SetActive(true);
			BaseEquip_List baseCharacterItem;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetItem(storeHonorItemInfo.Value, out baseCharacterItem))
			{
				if (null != labelHeadName)
				{
					labelHeadName.text = baseCharacterItem.EquipName;
				}
				textureItemImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect(baseCharacterItem.EquipAsset);
				spriteGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[baseCharacterItem.EquipGrade];
				spriteGrade.MakePixelPerfect();
			}
			break;
		}
		case CommonDefine.RewardType.GameCharacterSoul:
		{
			// The soul count is set before the lookup, so it shows even if the character is not
			// found.
			labelSoulNum.text = Localization.Get("UiObjectSlotReward_GameCharacterCount",storeHonorItemInfo.Count);
			objCharSoul.SetActive(true);
			BaseCharacter baseCharacter;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(storeHonorItemInfo.Value, out baseCharacter))
			{
				textureCharacterSoulImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(baseCharacter.Icon);
				if (null != labelHeadName)
				{
					labelHeadName.text = baseCharacter.Name;
				}
				if (null != spriteCharacterSoulGrade)
				{
					spriteCharacterSoulGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[baseCharacter.GradeMin];
					spriteCharacterSoulGrade.MakePixelPerfect();
				}

				if (null != spriteCharacterSoulShadowGrade)
				{
					spriteCharacterSoulShadowGrade.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[baseCharacter.GradeMax];
					spriteCharacterSoulShadowGrade.MakePixelPerfect();
				}
			}
			break;
		}
		}

		// Uses the server price written into StorePrice above, where the other overload shows
		// StoreRetailPrice.
		labelCashPrice.text = Localization.Get("Number",m_baseStore.StorePrice);
		spriteDeal.spriteName = CommonDefine.STORE_DEAL[m_baseStore.StoreIsDeal];

		// Cleared first so a reused slot is not left marked as sold out.
		objSoldOut.SetActive(false);

		if(0 < listSoldOut.Count)
		{
			for(int i=0; i<listSoldOut.Count; i++)
			{
				if(storeHonorItemInfo.StoreID == listSoldOut[i])
				{
					objSoldOut.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Shows exactly one of the three buttons and hides the other two.
	/// </summary>
	private void ActivateButton(BtnType type)
	{
		btnFreeGacha.SetActive(type == BtnType.FreeGacha);
		btnFreeTicket.SetActive(type == BtnType.FreeTicket);
		btnBuy.SetActive(type == BtnType.Buy);
	}

	/// <summary>
	/// Picks the buttons and countdown label for a gacha slot. Only Special rows with ticket type 1
	/// and free type 2, or other rows with ticket type 1 and free type 1, can be free; all other
	/// rows get only Buy. A free-capable row shows the free button while its timer runs with a
	/// count above zero. Otherwise it shows the count or countdown text, then the ticket button if
	/// the account holds tickets, or Buy if it doesn't.
	/// </summary>
	public void RefreshFreeGacha()
	{
		if(m_baseStoreGacha == null) return;
		bool isFreeGacha = false;
		if(m_baseStoreGacha.GachaType == (int)GachaType.Special)
		{
			int GchaTickect = Singleton<AccountManager>.Instance.GachaSpecialTicketCurrentCount;
			// The free button and the countdown text both read the timer's currentCount.
			int ticketCount = MonoSingleton<Timer>.Instance.GetGachaData(Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN).currentCount;
			bool isTriggerActive = MonoSingleton<Timer>.Instance.IsTimeRemain(Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN);
			if(m_baseStoreGacha.GachaTicketType == 1 && m_baseStoreGacha.GachaFreeType == 2)
			{
				isFreeGacha = true;
				// Example: a running timer with 2 free uses left and a cap of 5 shows the free
				// button labelled with 2 and 5.
				if(isTriggerActive && ticketCount > 0)	
				{
					labelGachResponeTime.gameObject.SetActive(false);
					ActivateButton(BtnType.FreeGacha);
					
					labelbtnFreeGach.text = Localization.Get("PanelPopupStore_Gacha_BtnFree", ticketCount, m_FreeSpecialGachaMaxCount);
				}					
				else
				{
					labelGachResponeTime.gameObject.SetActive(true);	
					int time = MonoSingleton<Timer>.Instance.GetGachaData(Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN).currentCount;
					string timeText = MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.Gacha_SPECIAL_REMAIN);
					// With no free uses left, the label shows the count; otherwise the timer's
					// formatted remaining time comes before the time text.
					if(time <= 0)
					{
						labelGachResponeTime.text = Localization.Get("PanelPopupsStore_Gacha_FreeTicket_Count", time, m_FreeSpecialGachaMaxCount);
					}
					else
					{
						labelGachResponeTime.text  = string.Format(timeText+Localization.Get("PanelPopupsStore_Gacha_FreeTicket_Time", time ,m_FreeSpecialGachaMaxCount));
					}
					if(GchaTickect > 0)
					{
						ActivateButton(BtnType.FreeTicket);
						labelFreeTicket.text = Localization.Get("PanelPopupStore_Gacha_BtnFreeTicket", GchaTickect);
					}
					else
					{
						ActivateButton(BtnType.Buy);
					}
				}
			}
		}
		else
		{
			// Non-Special gacha uses the normal ticket count and timer, following the same steps
			// as the Special branch.
			int GchaTickect = Singleton<AccountManager>.Instance.GachaTicketCurrentCount;	
			int ticketCount = MonoSingleton<Timer>.Instance.GetGachaData(Timer.TIME_TYPE.Gacha_NORMAL_REMAIN).currentCount;
			bool isTriggerActive = MonoSingleton<Timer>.Instance.IsTimeRemain(Timer.TIME_TYPE.Gacha_NORMAL_REMAIN);
			if(m_baseStoreGacha.GachaTicketType == 1 && m_baseStoreGacha.GachaFreeType == 1)
			{
				isFreeGacha = true;
				if(isTriggerActive && ticketCount > 0)	
				{
					labelGachResponeTime.gameObject.SetActive(false);
					ActivateButton(BtnType.FreeGacha);
					labelbtnFreeGach.text = Localization.Get("PanelPopupStore_Gacha_BtnFree", ticketCount, m_FreeNormalGachaMaxCount);
				}					
				else
				{
					labelGachResponeTime.gameObject.SetActive(true);	
					int time = MonoSingleton<Timer>.Instance.GetGachaData(Timer.TIME_TYPE.Gacha_NORMAL_REMAIN).currentCount;
					string timeText = MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.Gacha_NORMAL_REMAIN);
					if(time <= 0)
					{
						labelGachResponeTime.text = Localization.Get("PanelPopupsStore_Gacha_FreeTicket_Count", time, m_FreeNormalGachaMaxCount);
					}
					else
					{
						labelGachResponeTime.text  = string.Format(timeText+Localization.Get("PanelPopupsStore_Gacha_FreeTicket_Time", time ,m_FreeNormalGachaMaxCount));
					}
					if(GchaTickect > 0)
					{
						ActivateButton(BtnType.FreeTicket);
						labelFreeTicket.text = Localization.Get("PanelPopupStore_Gacha_BtnFreeTicket", GchaTickect);
					}
					else
					{
						ActivateButton(BtnType.Buy);
					}
				}
			}
		}	



		// Rows that cannot be free hide the countdown and offer only Buy.
		if(!isFreeGacha)
		{

			labelGachResponeTime.gameObject.SetActive(false);
			ActivateButton(BtnType.Buy);		
		}

	}

	/// <summary>
	/// Shows the sold-out cover unless now is strictly after the window's start and before its end;
	/// e.g. with a 12 to 14 window, 13:00 shows the item, while exactly 12:00 or 14:00 shows sold
	/// out. The window is not moved to a new day here.
	/// </summary>
	public void OnUpdateTimeSale()
	{
		if(m_storeEvent == null) return;

		if(DateTime.Now.CompareTo(m_SaleStartTime) > 0 )
		{
			if(DateTime.Now.CompareTo(m_SaleEndTime) < 0)
			{
				objSoldOut.SetActive(false);
			}
			else
			{
				objSoldOut.SetActive(true);
			}		
		}
		else
		{
			objSoldOut.SetActive(true);
		}	

	}

	private void OnClickFunction(GameObject go)
	{
		if (go == btnBuy)
		{
			// For menu type 7, an Item reward is refused with a short notice when one more item
			// would go over the inventory limit.
			if (m_baseStore.StoreMenuType == 7)
			{
				if (m_activatedHonorItemInfo.Type == RCommon.eRewardType.Item)
				{
					if (true == Singleton<AccountManager>.Instance.IsOverMaxInven(1))
					{
						MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_InvenOver"), 2.0f);
						return;
					}
				}
			}

			// Gacha rows pay with Cash through Buy and all other rows use None; the honor item is
			// passed along, and it is null for table rows.
			Utility.SafeInvoke<BaseStore, eStoreGachaUseType, StoreHonorItemInfo>(eventBuy, m_baseStore, m_baseStore.StoreMenuType == (int)CommonDefine.StoreMenuType.Gacha ? RCommon.eStoreGachaUseType.Cash : RCommon.eStoreGachaUseType.None, m_activatedHonorItemInfo);
		}
		else if(go == btnFreeGacha)
		{
			// The free and ticket buttons never pass an honor item.
			Utility.SafeInvoke<BaseStore,eStoreGachaUseType, StoreHonorItemInfo>(eventBuy, m_baseStore, RCommon.eStoreGachaUseType.Free, null);
		}
		else if(go == btnFreeTicket)
		{
			Utility.SafeInvoke<BaseStore,eStoreGachaUseType, StoreHonorItemInfo>(eventBuy, m_baseStore, RCommon.eStoreGachaUseType.Ticket, null);
		}
	}
}
