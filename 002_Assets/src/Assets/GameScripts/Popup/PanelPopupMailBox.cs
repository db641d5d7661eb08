/*
 * Shows the player's gifts and mail in two tabs over one looping list, and claims them through
 * server requests. On entry it subscribes to gift and storage receive notifications and loads both
 * lists from AccountGiftManager. Tab clicks and focus changes re-bind the active list. Clicking a
 * row sends a claim for that serial unless a stamina cap blocks it. A success notification hands
 * the first reward to ReceiveItem, which shows an info popup first or goes straight to a reward
 * scene. The lists are reloaded here only when no reward scene opens.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RCommon;

public class PanelPopupMailBox : UIPopupPanel
{
	#region UI Functions

	/// <summary>
	/// Wires close, get-all and every tab to OnClickFunction. It also collects the UIObjectMailItem
	/// rows under the wrap content into m_listItems so RefreshData and Clear can reset them all.
	/// Children without that component are skipped.
	/// </summary>
	private void Awake()
	{
		UIEventListener.Get(btnClose).onClick = OnClickFunction;
		UIEventListener.Get(btnGetAll).onClick = OnClickFunction;
		
		for(int index = 0, count = tabMenu.Length; index < count; ++index)
		{
			UIEventListener.Get(tabMenu[index].gameObject).onClick = OnClickFunction;
		}
		
		// The wrap content calls OnUpdateItem each time a row must be bound to a data index.
		wrapContent.onInitializeItem = OnUpdateItem;
		
		Transform trans = wrapContent.transform;
		int childCount = trans.childCount;
		
		for(int index = 0; index < childCount; ++index)
		{
			UIObjectMailItem component = (trans.GetChild(index)).GetComponent<UIObjectMailItem>();
			
			if(component == null)
			{
				continue;
			}
			
			m_listItems.Add(component);
		}
	}

	protected override void OnIn( bool isFirstCall )
	{
		base.OnIn(isFirstCall);

		ActionHandlerObject.AddEvent_GiftRecive(OnGiftReceive);
		ActionHandlerObject.AddEvent_StorageReceive(OnStorageReceive);
		
		// m_ActivatedType starts as Max and Clear resets it to Max, so this first UpdateTab counts
		// as a tab change: tab visuals are set and the list position is reset.
		UpdateData(eBoxType.MailBox);
	}

	protected override void OnOut()
	{
		base.OnOut();
		
		Clear();
	}
	
	protected override void OnFocus()
	{
		// The type is unchanged here, so UpdateTab returns false and the list keeps its scroll
		// position while showing fresh data.
		UpdateData(m_ActivatedType);
	}
	
	void UpdateData(eBoxType type)
	{
		// Both lists must be fetched before UpdateBadgeInfo and UpdateTab, since both read them.
		// The argument true gives the gift tab's list and false the mailbox's.
		m_listGift = AccountGiftManager.Instance.GetGiftList(true);
		m_listMailBox = AccountGiftManager.Instance.GetGiftList(false);
		
		UpdateBadgeInfo();
		
		bool isTabChanged = UpdateTab(type);
		RefreshData(isTabChanged);
	}
	
	void UpdateBadgeInfo()
	{
		// Each badge shows its list's count and is hidden when the list is empty.
		if(m_listGift.Count > 0)
		{
			labelNewGiftCount.gameObject.SetActive(true);
			labelNewGiftCount.text = m_listGift.Count.ToString();
		}
		else
		{
			labelNewGiftCount.gameObject.SetActive(false);
		}
		
		if(m_listMailBox.Count > 0)
		{
			labelNewMailCount.gameObject.SetActive(true);
			labelNewMailCount.text = m_listMailBox.Count.ToString();
		}
		else
		{
			labelNewMailCount.gameObject.SetActive(false);
		}
	}
	
	bool UpdateTab(eBoxType type)
	{
		// This is reassigned even when the tab is unchanged, so it always points at the freshly
		// fetched list.
		m_listActivated = type == eBoxType.Gift ? m_listGift : m_listMailBox;
		
		if(m_ActivatedType == type)
		{
			return false;
		}
		
		m_ActivatedType = type;
		
		// The tab is found by enum value (Gift 0, MailBox 1), so tabMenu must follow the same
		// order.
		GameObject objCheck = tabMenu[(int)m_ActivatedType].gameObject;
		
		for(int index = 0, count = tabMenu.Length; index < count; ++index)
		{
			tabMenu[index].SetClicked(objCheck);
		}
		
		bool isGift = m_ActivatedType == eBoxType.Gift;
		
		for(int index = 0, count = objGift.Length; index < count; ++index)
		{
			// These objects are visible only on the Gift tab.
			objGift[index].SetActive(isGift);
		}
		
		btnGetAll.SetActive(false);
		
		// Returns true only when the tab actually switched; the caller uses it to decide whether
		// to reset the scroll position.
		return true;
	}
	
	void RefreshData(bool is_pos_reset)
	{
		bool isGift = m_ActivatedType == eBoxType.Gift;
		
		if(isGift)
		{
			// Shows the active count over CommonDefine.max_gift_count, for example "3/N", and only
			// on the gift tab.
			labelGiftCount.text = String.Format("{0}/{1}", m_listActivated.Count, CommonDefine.max_gift_count);
		}
		
		objNotExist.SetActive(m_listActivated.Count == 0);
		
		for(int index = 0, count = m_listItems.Count; index < count; ++index)
		{
			// Every pooled row is cleared before the wrap content rebinds, so no stale entry
			// remains when the list shrinks.
			m_listItems[index].Clear();
		}
		
		if(is_pos_reset)
		{
			// A tab change resets the contents. Otherwise RefreshContents rebinds rows for the new
			// count.
			wrapContent.ResetContents(m_listActivated.Count);
		}
		else
		{
			wrapContent.RefreshContents(m_listActivated.Count);
		}
	}

	void Clear()
	{
		// Runs on OnOut. Nulling m_listActivated makes OnClickItem ignore late clicks, and
		// resetting the type to Max makes the next OnIn count as a tab change.
		m_listActivated = null;
		m_listGift = null;
		m_listMailBox = null;
		m_ActivatedType = eBoxType.Max;
		m_ActivatedData = null;
		m_ActivatedReward = null;
		
		for(int index = 0, count = m_listItems.Count; index < count; ++index)
		{
			m_listItems[index].Clear();
		}
	}

	/// <summary>
	/// Returns true and shows a message box when a User reward of campaign or ranking stamina is
	/// claimed while current stamina is already at or above its max. Example: max 5 and current 5
	/// blocks the claim. Other reward types, and missing stamina data, return false.
	/// </summary>
	bool CheckException(GiftInfo data)
	{
		bool isException = false;
		
		if(data.RewardType == eGiftRewardType.User)
		{
			// For User rewards, RewardValue is cast to the sub-type that selects which stamina to
			// check.
			eGiftRewardSubUserType nType = (RCommon.eGiftRewardSubUserType)data.RewardValue;
			
			switch(nType)
			{
			case eGiftRewardSubUserType.CampaignSta:
			{
				Timer.STAMINA_DATA CampaignStaminaData = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA);

				if(CampaignStaminaData != null)
				{
					if(AccountManager.Instance.GetMaxSingleStaminaCount <= CampaignStaminaData.currentCount)
					{
						isException = true;
						MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("StaminaOver"), Localization.Get("StaminaOverText"), PanelPopupMsgBox.BtnType.Ok);
					}
				}
			}
				break;
				
			case eGiftRewardSubUserType.SingleRankingSta:
			{
				Timer.STAMINA_DATA RankingStaminaData = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.RANKING_STA);
				
				if(RankingStaminaData != null)
				{
					if(AccountManager.Instance.GetMaxRankigStaminaCount <= RankingStaminaData.currentCount)
					{
						isException = true;
						MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("StaminaOver"), Localization.Get("StaminaOverText"), PanelPopupMsgBox.BtnType.Ok);
					}
				}
			}
				break;
			}
		}
		
		return isException;
	}
	
	/// <summary>
	/// 연출대상인지 체크한다.
	/// //골드 ,캐쉬,명예포인트,아이템,영입, 정령 
	/// </summary>
	bool CheckCSForItem(GiftItemReward target_item)
	{
		//보상 아이템이 없으면 연출없음
		if(target_item == null)
		{
			return false;
		}
		
		// Each handled case opens a result popup with OnCSEnd as its callback and returns true. An
		// unhandled type returns false, and so does a character type whose base data can't be
		// found for target_item.Value.
		bool bCS = false;
		
		switch(target_item.Type)
		{
			//캐릭터 육성재료
			case eRewardType.CharacterSoul:
			{
				// The soul panel is fetched before the lookup, but it is played only when the
				// lookup succeeds.
				PanelPopupSoulScene getSoulPanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSoulScene>("PanelPopupSoulScene");
				BaseCommon.BaseCharacter buffer;
				if(!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(target_item.Value, out buffer))
					return false;
				getSoulPanel.SetData(buffer, target_item.Count);
				getSoulPanel.eventResult = OnCSEnd;
				UIPopupPanelManager.PlayPopup(getSoulPanel, true);
				bCS = true;
			}
			break;
				
			//흰색,노랑색 캐릭터 획득
			case eRewardType.Character:
			{
				BaseCommon.BaseCharacter buffer;
				if(!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(target_item.Value, out buffer))
					return false;
				PanelPopupScoutScene getCharPanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScoutScene>("PanelPopupScoutScene");
				getCharPanel.RewardSetData(buffer, target_item.Count);
				getCharPanel.eventResult = OnCSEnd;
				UIPopupPanelManager.PlayPopup(getCharPanel, true);
				bCS = true;
			}
			break;
				
			//캐쉬 획득
			case eRewardType.Cash:
			{
				// Cash, Gold, HonorPoint and Item copy count, type and value into a
				// StoreItemReward. That reward is shown by the one-item gacha result panel with
				// only an OK button.
				StoreItemReward target = new StoreItemReward();
				
				target.Count = target_item.Count;
				target.Type = eRewardType.Cash;
				target.Value = target_item.Value;
				
				PanelPopupGachaResulstOne panelPopupGachaResulstOne = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulstOne>("PanelPopupGachaResulstOne");
				panelPopupGachaResulstOne.labelItemTitle.text = Localization.Get("GiftboxTitle");
				panelPopupGachaResulstOne.SetStoreItemReward = target;
				panelPopupGachaResulstOne.eventReBuy = OnCSEnd;
				panelPopupGachaResulstOne.SetReBuyState = PanelPopupGachaResulstOne.btnType.OK;
				
				UIPopupPanelManager.PlayPopup(panelPopupGachaResulstOne);
				bCS = true;
			}
			break;
				
			//골드 획득
			case eRewardType.Gold:
			{
				StoreItemReward target = new StoreItemReward();
				
				target.Count = target_item.Count;
				target.Type = eRewardType.Gold;
				target.Value = target_item.Value;
				
				PanelPopupGachaResulstOne panelPopupGachaResulstOne = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulstOne>("PanelPopupGachaResulstOne");
				panelPopupGachaResulstOne.labelItemTitle.text = Localization.Get("GiftboxTitle");
				panelPopupGachaResulstOne.SetStoreItemReward = target;
				panelPopupGachaResulstOne.eventReBuy = OnCSEnd;
				panelPopupGachaResulstOne.SetReBuyState = PanelPopupGachaResulstOne.btnType.OK;
				
				UIPopupPanelManager.PlayPopup(panelPopupGachaResulstOne);
				bCS = true;
			}
			break;
				
			//명예포인트 획득
			case eRewardType.HonorPoint:
			{
				StoreItemReward target = new StoreItemReward();
				
				target.Count = target_item.Count;
				target.Type = eRewardType.HonorPoint;
				target.Value = target_item.Value;
				
				PanelPopupGachaResulstOne panelPopupGachaResulstOne = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulstOne>("PanelPopupGachaResulstOne");
				panelPopupGachaResulstOne.labelItemTitle.text = Localization.Get("GiftboxTitle");
				panelPopupGachaResulstOne.SetStoreItemReward = target;
				panelPopupGachaResulstOne.eventReBuy = OnCSEnd;
				panelPopupGachaResulstOne.SetReBuyState = PanelPopupGachaResulstOne.btnType.OK;
				
				UIPopupPanelManager.PlayPopup(panelPopupGachaResulstOne);
				bCS = true;
			}
			break;
				
			//아이템 획득
			case eRewardType.Item:
			{
				StoreItemReward target = new StoreItemReward();
				
				target.Count = target_item.Count;
				target.Type = eRewardType.Item;
				target.Value = target_item.Value;
				
				PanelPopupGachaResulstOne panelPopupGachaResulstOne = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGachaResulstOne>("PanelPopupGachaResulstOne");
				panelPopupGachaResulstOne.labelItemTitle.text = Localization.Get("GiftboxTitle");
				panelPopupGachaResulstOne.SetStoreItemReward = target;
				panelPopupGachaResulstOne.eventReBuy = OnCSEnd;
				panelPopupGachaResulstOne.SetReBuyState = PanelPopupGachaResulstOne.btnType.OK;
				
				UIPopupPanelManager.PlayPopup(panelPopupGachaResulstOne);
				bCS = true;
			}
			break;
		}
		
		return bCS;
	}

	void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		// The wrap content loops, so realIndex can be negative or past the end. It is folded onto
		// the active list by modulo.
		UIObjectMailItem item = go.GetComponent<UIObjectMailItem>();
		
		if(item != null)
		{
			item.Clear();
			
			int nPos;
			
			if(realIndex < 0)
			{
				// An empty list returns after clearing the row, which also keeps the modulo from
				// dividing by zero.
				if(m_listActivated.Count == 0)
				{
					return;
				}
				
				nPos = (-realIndex) % m_listActivated.Count;
				// Example with 3 entries: realIndex -1 gives 1, then (3-1)%3 = 2. realIndex -3
				// gives 0, then (3-0)%3 = 0.
				nPos = ((m_listActivated.Count) - nPos) % m_listActivated.Count; // 음수인경우 양수로 처리
			}
			else
			{
				if(m_listActivated.Count == 0)
				{
					return;
				}
				
				// Example with 3 entries: realIndex 4 maps to 1.
				nPos = realIndex % m_listActivated.Count;
			}
			
			item.eventClicked = OnClickItem;
			item.Activate(m_listActivated[nPos]);
		}
	}
	
	/// <summary>
	/// Ignored after Clear. The data is re-fetched by serial from the manager and kept in
	/// m_ActivatedData so ReceiveItem can choose the popup once the server answers.
	/// </summary>
	void OnClickItem(long serial)
	{
		if(m_listActivated == null)
		{
			return;
		}
		
		RCommon.GiftInfo data = AccountGiftManager.Instance.GetGiftData(serial);
		bool isException = CheckException(data);
		
		if(isException == false)
		{
			m_ActivatedData = data;
			
			// Temporary-storage entries use the storage receive request; every other category uses
			// the gift request.
			if(m_ActivatedData.CategoryType == RCommon.eGiftCategoryType.TemporaryStorage)
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ReceiveStorage(RCommon.eGiftReciveType.ReciveOne, m_ActivatedData.GiftSrl);
			}
			else
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_RecieveGift(RCommon.eGiftReciveType.ReciveOne, m_ActivatedData.GiftSrl);
			}
		}
	}
	
	void OnClickFunction(GameObject obj)
	{
		if(obj == btnClose)
		{
			Out();
		}
		else if(obj == btnGetAll)
		{
			// Only acts when the active list has entries. If that many items would overflow the
			// inventory, a 2-second notice is shown instead. Otherwise a receive-all request is
			// sent with serial 0.
			if(m_listActivated.Count > 0)
			{
				btnGetAll.GetComponent<UIPlaySound>().Play();
				
				//인벤 오바 체크
				if(AccountManager.Instance.IsOverMaxInven(m_listActivated.Count))
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_InvenOver"), 2f);
				}
				else
				{
					MonoSingleton<RWebSocketClientManager>.Instance.Request_RecieveGift(RCommon.eGiftReciveType.FriendAll, 0);
				}
			}
		}
		else
		{
			// Compares the clicked object with each tab up to Max, so tabMenu needs at least that
			// many entries. The scroll position resets only when UpdateTab reports a change.
			for(int i = 0; i < (int)eBoxType.Max; ++i)
			{
				if(tabMenu[i].gameObject == obj)
				{
					RefreshData(UpdateTab((eBoxType)i));
					break;
				}
			}
		}
	}
	
	#endregion
	
	#region Functions
	
	/// <summary>
	/// m_ActivatedData is cleared first. m_ActivatedReward is consumed (read, then nulled) so a
	/// later notification can't replay it. The lists are reloaded only when no reward scene opened.
	/// </summary>
	void OnStartCS()
	{
		m_ActivatedData = null;
		
		bool b_cs = CheckCSForItem(m_ActivatedReward);
		
		m_ActivatedReward = null;
		
		if(b_cs == false)
		{	
			UpdateData(m_ActivatedType);
		}
	}
	
	void OnCSEnd()
	{
	}
	
	void ReceiveItem( List<RCommon.GiftItemReward> list )
	{
		// Only the first reward is kept, on the assumption that a reward scene follows a single
		// claim.
		if( list != null && list.Count > 0 )
		{
			//개별 받기시에만 연출이므로 하나만 받는다고 가정한다.
			m_ActivatedReward = list[0];
		}
		else
		{
			m_ActivatedReward = null;
		}
		
		// m_ActivatedData is set only by a single claim from OnClickItem. Without it, as in a
		// receive-all, the reward step runs immediately.
		if(m_ActivatedData != null)
		{
			switch(m_ActivatedData.CategoryType)
			{
				// Friend gifts and storage items skip the info popup. Other categories show
				// PanelPopupMsgGiftInfo, and closing it starts the reward step.
				case RCommon.eGiftCategoryType.FriendGift:
				case RCommon.eGiftCategoryType.TemporaryStorage:
						OnStartCS();
				break;
				default:
				{
					//info 팝업창 연출
					PanelPopupMsgGiftInfo infoPanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgGiftInfo>("PanelPopupMsgGiftInfo");
					infoPanel.SetData(m_ActivatedData);
					infoPanel.eventClose = OnStartCS;

					UIPopupPanelManager.PlayPopup(infoPanel);
				}
				break;
			}
		}
		else
		{
			OnStartCS();
		}
	}

	#endregion

	#region Notify Functions

	void OnGiftReceive( GiftReciveNotify notify )
	{
		// Only successful notifications, as judged by IsSuccessNotify, reach ReceiveItem.
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
		{
			ReceiveItem( notify.Rewards );
		}
	}
	
	void OnStorageReceive( StorageReceiveNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
		{
			ReceiveItem( notify.Rewards );
		}
	}

	#endregion
	
	public UIObjectTab[] tabMenu;

	public CustomUIWrapContent wrapContent;

	public GameObject objNotExist;

	public GameObject[] objGift;
	
	public GameObject btnClose;

	public GameObject btnGetAll;
	
	public UILabel labelGiftCount;
	public UILabel labelNewGiftCount;
	public UILabel labelNewMailCount;
	
	/// <summary>
	/// Gift and MailBox double as tabMenu indexes. Max means no tab is selected and also bounds the
	/// tab loop.
	/// </summary>
	private enum eBoxType
	{
		Gift,
		MailBox,
		
		Max,
	}

	private List<RCommon.GiftInfo> m_listGift = null;
	private List<RCommon.GiftInfo> m_listMailBox = null;
	
	private List<RCommon.GiftInfo> m_listActivated = null;
	
	private RCommon.GiftInfo m_ActivatedData = null;
	private RCommon.GiftItemReward m_ActivatedReward = null;
	
	private eBoxType m_ActivatedType = eBoxType.Max;
	/// <summary>
	/// Filled once in Awake with the wrap content's pooled rows.
	/// </summary>
	private List<UIObjectMailItem> m_listItems = new List<UIObjectMailItem>();
}
