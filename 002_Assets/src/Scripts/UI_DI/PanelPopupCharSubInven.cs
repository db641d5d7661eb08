/*
 * Inventory panel of the character popup that lists the account's items in a reusable grid and
 * serves three views, picked by PanelPopupCharSub.activatedViewType: normal equip, enchant
 * material picking and mix material picking. SetEnvironment reads the view type, registers the
 * server response handlers that view needs and builds the grid through SortData or SortMixData.
 * Those two filter the item list by tab and attribute, turn it into ItemCellData rows and sort
 * them with one of four comparers. Cell clicks go through OnClickItemSlot, which selects
 * materials, totals a sell price, opens the buy-slot prompt or hands the item to the detail view.
 * Buttons send equip, unequip, sale and slot purchase requests, and the OnRes handlers refresh the
 * grid when the server answers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RCommon;

public class PanelPopupCharSubInven : PanelPopupCharSub
{
	/// <summary>
	/// Tab order; the values are used as indexes into objTabBtn and objTabNormalBtn and, in
	/// GetItemList, compared with an item's EquipSlot number, while All skips that slot filter.
	/// </summary>
	private enum SortMainType
	{
		All,
		Mike,
		Belongings,
		Accessary,
		Food,
	}

	/// <summary>
	/// Order of the sort cycle driven by OnClickSort; Max marks that no sort is chosen yet, and the
	/// switch in SortData and SortMixData sorts nothing for it.
	/// </summary>
	private enum SortSubType
	{
		Score,
		Attrib,
		Grade,
		Gain,
		Max,
	}

	/// <summary>
	/// Row data for one grid cell; a row with null item_data is the sentinel used for the extra
	/// buy-slot cell.
	/// </summary>
	public class ItemCellData : IReuseCellData
	{
		public int m_Index;
		public RCommon.ItemInfo item_data;
		public bool is_selected;

		/// <summary>
		/// Static, so every cell shares one character; it is set in OnUpdateData and cleared by
		/// Clear(true).
		/// </summary>
		public static AccountGameCharacter char_data;
		/// <summary>
		/// Static sell-mode flag shared by all cells; in this class only SetSellMode and Clear
		/// write it.
		/// </summary>
		public static bool is_sell_mode;

		/// <summary>
		/// Index required by IReuseCellData; MakeList sets it to the item's position in the
		/// unsorted source list, so it does not follow later sorting.
		/// </summary>
		public int Index
		{
			get { return m_Index; }
			set { m_Index = value; }
		}
	}

	[SerializeField] private UILabel labelInvenCount;

	[SerializeField] private UIReuseGrid gridItem;

	[SerializeField] private UIObjectOnOff scriptSell;
	[SerializeField] private UIObjectOnOff scriptAutoEquip;
	[SerializeField] private UIObjectOnOff scriptAutoEquipAttr;
	[SerializeField] private UIObjectOnOff scriptUnequipAll;

	[SerializeField] private UIObjectSimpleCharStat scriptCharStat;

	[SerializeField] private GameObject btnFilter;
	[SerializeField] private UILabel labelFilter;
	[SerializeField] private UISprite sprAttFilter;
	[SerializeField] private UILabel labelFilterAll;

	[SerializeField] private GameObject[] btnsSort;

	[SerializeField] private GameObject objRootSellMode;
	[SerializeField] private GameObject objRootNormalMode;
	[SerializeField] private GameObject btnSellAll;
	[SerializeField] private UILabel labelSellPrice;

	[SerializeField] private GameObject objDefaultStatus;
	[SerializeField] private GameObject objSellStatus;

	[SerializeField] private GameObject btnItemShop;

	[SerializeField] private GameObject[] objTabBtn;
	[SerializeField] private GameObject[] objTabNormalBtn;

	[SerializeField] private GameObject objNoItems;

	[SerializeField] private AudioClip audioItemAllSell;
	[SerializeField] private AudioClip audioItemEquip;
	[SerializeField] private AudioClip audioItemUnEquip;

	[SerializeField] private Animation aniEquipEffect;

	/// <summary>
	/// Starts at Max so the first SortData or SortMixData call sees a change and updates the sort
	/// buttons; Clear puts it back to Max for the same reason.
	/// </summary>
	private SortSubType m_subSortType = SortSubType.Max;

	/// <summary>
	/// Sum of SellCostValue over the items selected in sell mode, kept only through SetSellPrice.
	/// </summary>
	private int m_totalSellPrice;
	private SortMainType m_mainSortType;
	private CommonDefine.AddEquipType m_filterType;

	/// <summary>
	/// One shared sentinel row with null item_data. It is appended at the grid end as the buy-slot
	/// cell and removed before every sort, so the comparers never see it.
	/// </summary>
	private ItemCellData m_emptyCellData;

	/// <summary>
	/// Last cell highlighted in mix view, kept so that choosing another cell can deselect it.
	/// </summary>
	private UIObjectInvenItem m_mixSelectedItem;


	void OnEnable()
	{
		PanelPopupCharacter.eventChangeCharacter += OnChangeCharacter;
	}

	void OnDisable()
	{
		PanelPopupCharacter.eventChangeCharacter -= OnChangeCharacter;
	}

	/// <summary>
	/// When another character is chosen, the default clip of the equip effect is started and then
	/// set to speed -1 at time 0.
	/// </summary>
	void OnChangeCharacter()
	{
		aniEquipEffect.Play();
		aniEquipEffect[aniEquipEffect.clip.name].speed = -1;
		aniEquipEffect[aniEquipEffect.clip.name].time = 0;
	}

	/// <summary>
	/// Wires every function button to the shared OnClickFunction, the tabs to OnClickMainTab and
	/// the sort buttons to OnClickSort, then creates the sentinel cell once for the panel's life.
	/// </summary>
	protected override void OnAwaken()
	{
		UIEventListener.Get(scriptSell.gameObject).onClick = OnClickFunction;
		UIEventListener.Get(scriptAutoEquip.gameObject).onClick = OnClickFunction;
		UIEventListener.Get(scriptAutoEquipAttr.gameObject).onClick = OnClickFunction;
		UIEventListener.Get(scriptUnequipAll.gameObject).onClick = OnClickFunction;
		UIEventListener.Get(btnSellAll).onClick = OnClickFunction;
		UIEventListener.Get(btnItemShop).onClick = OnClickFunction;
		UIEventListener.Get(btnFilter).onClick = OnClickFunction;

		for (int i = 0, max = objTabNormalBtn.Length; i < max; ++i)
			UIEventListener.Get(objTabNormalBtn[i]).onClick = OnClickMainTab;

		gridItem.InitData(null);

		for (int i = 0, max = btnsSort.Length; i < max; ++i)
			UIEventListener.Get(btnsSort[i]).onClick = OnClickSort;

		m_emptyCellData = new ItemCellData();
	}

	/// <summary>
	/// On regaining focus, ReleaseHandler runs and Clear(false) resets grid and sort state before
	/// SetEnvironment rebuilds them for the current view; the shared character and the cell click
	/// handler are kept.
	/// </summary>
	protected override void OnFocus()
	{
		base.OnFocus();

		ReleaseHandler();
		Clear(false);
		SetEnvironment();
	}

	/// <summary>
	/// The static cell click handler is set before the grid is built, and star point changes are
	/// followed until OnOut.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);

		UIObjectInvenItem.eventClicked = OnClickItemSlot;
		SetEnvironment();

		PanelPopupCharacter.eventStarPointUpgrade += OnEventStarPointUpgrade;
	}

	/// <summary>
	/// Clear(true) also drops the shared character and the static click handler that OnIn set.
	/// </summary>
	protected override void OnOut()
	{
		base.OnOut();

		Clear(true);

		PanelPopupCharacter.eventStarPointUpgrade -= OnEventStarPointUpgrade;
	}

	/// <summary>
	/// The shared character is updated in every view, but the unequip-all button only in normal
	/// view; enchant and mix keep it disabled as SetEnvironment left it.
	/// </summary>
	protected override void OnUpdateData(AccountGameCharacter data)
	{
		scriptCharStat.SetData(data);

		ItemCellData.char_data = data;

		if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipEnchant ||
			PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
			return;

		scriptUnequipAll.SetEnable(HaveItemEquips());
	}

	/// <summary>
	/// The first back press only leaves sell mode; a second one closes the panel.
	/// </summary>
	protected override void OnClickBack()
	{
		if (ItemCellData.is_sell_mode) {
			SetSellMode(false);
			return;
		}

		base.OnClickBack();
	}

	/// <summary>
	/// Sell mode is turned off first. Tabs from index 1 are shown for enchant and normal view and
	/// hidden for mix, so mix offers only the All tab. Enchant and mix start at All, Score and no
	/// filter with a full rebuild, while normal view restores the saved triple from
	/// LoadInvenSortType, cast straight to the enums. Each branch registers only the responses its
	/// view needs, and only normal view subscribes to eventEquipSlotSelected, which Clear removes
	/// again.
	/// </summary>
	void SetEnvironment()
	{
		SetSellMode(false);

		if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipEnchant)
		{
			for (int i = 1, max = objTabNormalBtn.Length; i < max; i++)
				objTabNormalBtn[i].SetActive(true);

			SortData(SortMainType.All, SortSubType.Score, CommonDefine.AddEquipType.None, true);

			scriptSell.SetEnable(false);
			scriptAutoEquip.SetEnable(false);
			scriptAutoEquipAttr.SetEnable(false);
			scriptUnequipAll.SetEnable(false);

			ActionHandlerObject.AddEvent_ItemEnchant(OnResItemEnchant);
		}
		else if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
		{
			for (int i = 1, max = objTabNormalBtn.Length; i < max; i++)
				objTabNormalBtn[i].SetActive(false);

			SortMixData(SortMainType.All, SortSubType.Score, CommonDefine.AddEquipType.None, true);

			scriptSell.SetEnable(false);
			scriptAutoEquip.SetEnable(false);
			scriptAutoEquipAttr.SetEnable(false);
			scriptUnequipAll.SetEnable(false);

			ActionHandlerObject.AddEvent_ItemCombine(OnResItemCombine);
		}
		else
		{
			for (int i = 1, max = objTabNormalBtn.Length; i < max; i++)
				objTabNormalBtn[i].SetActive(true);

			int index1, index2, index3;
			PanelPopupCharSub.LoadInvenSortType(out index1, out index2, out index3);
			SortData((SortMainType)index1, (SortSubType)index2, (CommonDefine.AddEquipType)index3, true);

			scriptSell.SetEnable(true);
			scriptAutoEquip.SetEnable(true);
			scriptAutoEquipAttr.SetEnable(true);
			scriptUnequipAll.SetEnable(HaveItemEquips());

			ActionHandlerObject.AddEvent_BuyItemSlot(OnResBuyItemSlot);
			ActionHandlerObject.AddEvent_ItemEquip(OnResItemEquip);
			ActionHandlerObject.AddEvent_ItemUnEquip(OnResItemUnEquip);
			ActionHandlerObject.AddEvent_ItemSale(OnResItemSale);
			ActionHandlerObject.AddEvent_ItemEnchant(OnResItemEnchant);

			PanelPopupCharacter.eventEquipSlotSelected += OnEquipSlotSelected;
		}
	}

	/// <summary>
	/// Rebuilds the rows from _list in list order, one new ItemCellData per item, and refreshes all
	/// cells once at the end instead of after each add.
	/// </summary>
	void MakeList(List<RCommon.ItemInfo> _list)
	{
		gridItem.ClearItem(false);

		for (int i = 0, max = _list.Count; i < max; ++i)
		{
			RCommon.ItemInfo data = _list[i];
			ItemCellData cellData = new ItemCellData();

			cellData.Index = i;
			cellData.item_data = data;

			gridItem.AddItem(cellData, false);
		}
		gridItem.UpdateAllCellData();
	}

	/// <summary>
	/// For a tab other than All, every item whose EquipSlot differs from the tab value is removed;
	/// items the data manager cannot find are kept. After each removal the enumerator is recreated,
	/// since a List enumerator cannot continue over a changed list, so the scan restarts from the
	/// front. A filter other than None then removes items through PredicateAttrib, which reads
	/// m_filterType rather than filter_type, so callers set the field first.
	/// </summary>
	List<RCommon.ItemInfo> GetItemList(SortMainType sort_type, CommonDefine.AddEquipType filter_type)
	{
		List<RCommon.ItemInfo> list = Singleton<AccountItemManager>.GetInstance().GetItemList();

		// 무기, 방어구, 장신구, 간식을 구분지어서 보여준다.
		if (sort_type != SortMainType.All)
		{
			for (var itr = list.GetEnumerator(); itr.MoveNext();)
			{
				BaseCommon.BaseEquip_List item;
				if (!MonoSingleton<XtsDataManager>.Instance.TryGetItem(itr.Current.ItemKey, out item))
					continue;

				if (item.EquipSlot == (int)sort_type)
					continue;

				list.Remove(itr.Current);
				itr = list.GetEnumerator();
			}
		}

		// 필터
		if (filter_type != CommonDefine.AddEquipType.None)
			list.RemoveAll(PredicateAttrib);

		return list;
	}

	/// <summary>
	/// Returns true, meaning remove, when the added value and percent for m_filterType plus those
	/// for the generic Attrib type are both zero or less. Example: a filter bonus of 0 flat and 0
	/// percent with an Attrib bonus of 5 flat gives 5, so the item stays; all zeros removes it.
	/// </summary>
	bool PredicateAttrib(RCommon.ItemInfo info)
	{
		int addValue1, addPer1; addValue1 = addPer1 = 0;
		AccountGameCharacterItem.GetAddedStat(m_filterType, info.ItemKey, info.Enchant, ref addValue1, ref addPer1);

		int addValue2, addPer2; addValue2 = addPer2 = 0;
		AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Attrib, info.ItemKey, info.Enchant, ref addValue2, ref addPer2);

		addValue1 += addValue2;
		addPer1 += addPer2;

		if (addValue1 > 0 || addPer1 > 0)
			return false;

		return true;
	}

	/// <summary>
	/// Mix candidates are the current tab and filter list with PredicateMixable applied on top.
	/// </summary>
	List<RCommon.ItemInfo> GetMixItemList()
	{
		List<RCommon.ItemInfo> list = GetItemList(m_mainSortType, m_filterType);
		list.RemoveAll(PredicateMixable);
		return list;
	}

	/// <summary>
	/// Returns false, meaning keep, only for an item at its EquipEnchantMax whose EquipGrade equals
	/// the grade of PanelPopupCharSub.selectedItem; every other item is removed.
	/// </summary>
	static bool PredicateMixable(RCommon.ItemInfo info)
	{
		BaseCommon.BaseEquip_List data;
		MonoSingleton<XtsDataManager>.Instance.TryGetItem(info.ItemKey, out data);

		// 최대 강화 상태이고 현재 선택된 아이템과 등급이 같다면
		if (info.Enchant == data.EquipEnchantMax && PanelPopupCharSub.selectedItem.Grade == data.EquipGrade)
			return false;

		return true;
	}

	/// <summary>
	/// Current item count and the account's slot limit go into one localized label.
	/// </summary>
	void UpdateInvenCount()
	{
		int maxCount = Singleton<AccountManager>.GetInstance().GetMaxInvenCount();
		int curCount = Singleton<AccountItemManager>.GetInstance().GetTotalItemCount();
		labelInvenCount.text = Localization.Get("PanelPopupEquipCraftItemCraftSlot_Count", curCount, maxCount);
	}

	/// <summary>
	/// Resets grid, sell total, selection and sort state, but m_mainSortType is kept, so the last
	/// tab survives a refresh. Removing the eventEquipSlotSelected handler does nothing when it was
	/// not added.
	/// </summary>
	void Clear(bool clear_all)
	{
		gridItem.ClearItem(true);

		m_totalSellPrice = 0;

		scriptCharStat.StopAni();

		ItemCellData.is_sell_mode = false;

		m_mixSelectedItem = null;
		m_subSortType = SortSubType.Max;
		m_filterType = CommonDefine.AddEquipType.None;

		PanelPopupCharacter.eventEquipSlotSelected -= OnEquipSlotSelected;

		if (clear_all) {
			ItemCellData.char_data = null;
			UIObjectInvenItem.eventClicked = null;
		}
	}

	/// <summary>
	/// Swaps the normal and sell button roots, zeroes the total and clears is_selected on every
	/// row, so entering or leaving sell mode always starts with nothing picked.
	/// </summary>
	void SetSellMode(bool enable)
	{
		objRootNormalMode.SetActive(!enable);
		objRootSellMode.SetActive(enable);
		SetSellPrice(0);

		ItemCellData.is_sell_mode = enable;
		if (!enable)
		{
			List<IReuseCellData> list = gridItem.GetDataList;
			for (int i = 0, max = list.Count; i < max; ++i)
				((ItemCellData)list[i]).is_selected = false;

			gridItem.UpdateAllCellData();
		}
		else
		{
			List<IReuseCellData> list = gridItem.GetDataList;
			for (int i = 0, max = list.Count; i < max; ++i)
				((ItemCellData)list[i]).is_selected = false;

			gridItem.UpdateAllCellData();
		}
	}

	/// <summary>
	/// Zero shows the default status object and any other value the sell status object with the
	/// price; the two are always opposite.
	/// </summary>
	void SetSellPrice(int cost)
	{
		m_totalSellPrice = cost;

		objDefaultStatus.SetActive(cost == 0);
		objSellStatus.SetActive(!objDefaultStatus.activeSelf);

		labelSellPrice.text = Localization.Get("Number", cost);
	}

	/// <summary>
	/// True when the buy-slot cell should show: not in enchant view, on the All tab, and the
	/// account has not reached its maximum item slots.
	/// </summary>
	bool IsMaxSlotDataApplied()
	{
		bool isApplied = false;

		if (PanelPopupCharSub.activatedViewType != PanelPopupCharacter.eViewType.EquipEnchant)
		{
			if (m_mainSortType == SortMainType.All && !Singleton<AccountManager>.GetInstance().IsMaxItemSlot) {
				isApplied = true;
			}
		}

		return isApplied;
	}

	/// <summary>
	/// Checks the four equip slots in order and stops at the first one holding an equip.
	/// </summary>
	bool HaveItemEquips()
	{
		AccountGameCharacterItem item = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(CommonDefine.ItemType.Mike);
		if (item.BaseEquip != null) return true;

		item = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(CommonDefine.ItemType.Belongings);
		if (item.BaseEquip != null) return true;

		item = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(CommonDefine.ItemType.Accessory);
		if (item.BaseEquip != null) return true;

		item = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(CommonDefine.ItemType.Food);
		if (item.BaseEquip != null) return true;

		return false;
	}

	/// <summary>
	/// Sends an unequip request only when the slot holds something; nothing waits for the reply,
	/// which arrives in OnResItemUnEquip.
	/// </summary>
	void CheckUnEquip(CommonDefine.ItemType type)
	{
		AccountGameCharacterItem item_data = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(type);
		if (item_data.BaseEquip == null)
			return;

		MonoSingleton<RWebSocketClientManager>.GetInstance().Request_ItemUnEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, (int)type);
	}

	/// <summary>
	/// True when at least one item is held by no character, counting an EquipCharacterSrl of zero
	/// or less as free.
	/// </summary>
	bool IsExistEquipableItem()
	{
		List<RCommon.ItemInfo> list = GetItemList(SortMainType.All, CommonDefine.AddEquipType.None);
		list.RemoveAll((RCommon.ItemInfo item) => item.EquipCharacterSrl > 0);

		return (list.Count > 0);
	}

	/// <summary>
	/// Ranks the free items of one slot by star point for the selected character, highest first and
	/// by name on ties, so list[0] is the candidate. If the slot already holds an item with an
	/// equal or higher point nothing is sent; otherwise an unequip request goes out before the
	/// equip request, neither waiting for a reply. Example: equipped point 40 against best free
	/// point 55 sends both; 55 against 55 sends nothing.
	/// </summary>
	void CheckAutoEquip(SortMainType sort_type, CommonDefine.ItemType type)
	{
		List<RCommon.ItemInfo> list = GetItemList(sort_type, CommonDefine.AddEquipType.None);
		list.RemoveAll((RCommon.ItemInfo item) => item.EquipCharacterSrl > 0);

		if (list.Count == 0)
			return;

		list.Sort((RCommon.ItemInfo left, RCommon.ItemInfo right) => {
			int left_point = AccountGameCharacterItem.GetStarPoint(PanelPopupCharSub.selectedCharacter, left.ItemKey, left.Enchant);
			int right_point = AccountGameCharacterItem.GetStarPoint(PanelPopupCharSub.selectedCharacter, right.ItemKey, right.Enchant);
			if (left_point == right_point)
				return left.Name.CompareTo(right.Name);
			return right_point.CompareTo(left_point);
		});

		AccountGameCharacterItem data = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(type);
		if (data.BaseEquip != null) {
			int point1 = AccountGameCharacterItem.GetStarPoint(PanelPopupCharSub.selectedCharacter, data.ItemId, data.Enchant);
			int point2 = AccountGameCharacterItem.GetStarPoint(PanelPopupCharSub.selectedCharacter, list[0].ItemKey, list[0].Enchant);

			if (point1 >= point2)
				return;

			MonoSingleton<RWebSocketClientManager>.GetInstance().Request_ItemUnEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, (int)type);
		}

		MonoSingleton<RWebSocketClientManager>.GetInstance().Request_ItemEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, list[0].ItemSrl, (int)type);
	}

	/// <summary>
	/// Same flow as CheckAutoEquip, but items are ranked by GetAttributePoint for the Attrib type
	/// instead of star point.
	/// </summary>
	void CheckAutoEquipAttr(SortMainType sort_type, CommonDefine.ItemType type)
	{
		List<RCommon.ItemInfo> list = GetItemList(sort_type, CommonDefine.AddEquipType.None);
		list.RemoveAll((RCommon.ItemInfo item) => item.EquipCharacterSrl > 0);

		if (list.Count == 0)
			return;

		list.Sort((RCommon.ItemInfo left, RCommon.ItemInfo right) => {
			int left_point = AccountGameCharacterItem.GetAttributePoint(PanelPopupCharSub.selectedCharacter, left.ItemKey, left.Enchant, CommonDefine.AddEquipType.Attrib);
			int right_point = AccountGameCharacterItem.GetAttributePoint(PanelPopupCharSub.selectedCharacter, right.ItemKey, right.Enchant, CommonDefine.AddEquipType.Attrib);
			if (left_point == right_point)
				return left.Name.CompareTo(right.Name);
			return right_point.CompareTo(left_point);
		});

		AccountGameCharacterItem data = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(type);
		if (data.BaseEquip != null) {
			int point1 = AccountGameCharacterItem.GetAttributePoint(PanelPopupCharSub.selectedCharacter, data.ItemId, data.Enchant, CommonDefine.AddEquipType.Attrib);
			int point2 = AccountGameCharacterItem.GetAttributePoint(PanelPopupCharSub.selectedCharacter, list[0].ItemKey, list[0].Enchant, CommonDefine.AddEquipType.Attrib);

			if (point1 >= point2)
				return;

			MonoSingleton<RWebSocketClientManager>.GetInstance().Request_ItemUnEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, (int)type);
		}

		MonoSingleton<RWebSocketClientManager>.GetInstance().Request_ItemEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, list[0].ItemSrl, (int)type);
	}

	/// <summary>
	/// Mix view version of SortData: the choice is not saved, the tab buttons and the no-items
	/// marker are not updated, and the buy-slot cell is removed but never added back. A change of
	/// tab or filter forces a rebuild from GetMixItemList.
	/// </summary>
	void SortMixData(SortMainType sort1, SortSubType sort2, CommonDefine.AddEquipType filter, bool reset)
	{
		if (m_mainSortType != sort1)
		{
			m_mainSortType = sort1;
			reset = true;
		}

		if (m_filterType != filter)
		{
			m_filterType = filter;
			reset = true;
		}

		if (m_subSortType != sort2)
		{
			m_subSortType = sort2;
			UpdateSubSortUI();
		}

		if (reset)
		{
			UpdateFilterUI();

			MakeList(GetMixItemList());

			UpdateInvenCount();
		}

		// Taken out before sorting because its null item_data would fail inside the comparers.
		gridItem.RemoveItem(m_emptyCellData, false);

		List<IReuseCellData> list = gridItem.GetDataList;
		switch (m_subSortType)
		{
			case SortSubType.Score: list.Sort(SortBySing); break;
			case SortSubType.Attrib: list.Sort(SortByAttrib); break;
			case SortSubType.Grade: list.Sort(SortByGrade); break;
			case SortSubType.Gain: list.Sort(SortByGain); break;
		}

		gridItem.UpdateAllCellData();
	}

	/// <summary>
	/// Central rebuild for normal and enchant views. The chosen triple is saved except in enchant,
	/// and a change of tab or filter forces a reset. On reset the tab and filter buttons are
	/// redrawn, enchant picks are cleared in the enchant panel, rows are rebuilt and the sell total
	/// is zeroed. Sorting always runs, so a sub-sort change alone just reorders the existing rows.
	/// </summary>
	void SortData(SortMainType sort1, SortSubType sort2, CommonDefine.AddEquipType filter, bool reset)
	{
		if (PanelPopupCharSub.activatedViewType != PanelPopupCharacter.eViewType.EquipEnchant)
			PanelPopupCharSub.SaveInvenSortType((int)sort1, (int)sort2, (int)filter);

		gridItem.RemoveItem(m_emptyCellData, false);

		if (m_mainSortType != sort1)
		{
			m_mainSortType = sort1;
			reset = true;
		}

		if (m_filterType != filter)
		{
			m_filterType = filter;
			reset = true;
		}

		if (m_subSortType != sort2)
		{
			m_subSortType = sort2;
			UpdateSubSortUI();
		}

		if (reset)
		{
			UpdateMainSortUI();
			UpdateFilterUI();

			if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipEnchant)
			{
				PanelPopupCharSubEnchant script = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCharSubEnchant>("PanelPopupCharacterEquipEnchant");
				script.ClearSelected();
			}

			MakeList(GetItemList(m_mainSortType, m_filterType));

			UpdateInvenCount();
			SetSellPrice(0);
		}

		// Counted before the sentinel cell is appended, so a grid holding only the buy-slot cell
		// still shows the no-items marker.
		objNoItems.SetActive(gridItem.GetDataList.Count == 0);

		List<IReuseCellData> list = gridItem.GetDataList;
		switch (m_subSortType)
		{
			case SortSubType.Score: list.Sort(SortBySing); break;
			case SortSubType.Attrib: list.Sort(SortByAttrib); break;
			case SortSubType.Grade: list.Sort(SortByGrade); break;
			case SortSubType.Gain: list.Sort(SortByGain); break;
		}

		//++ 인벤토리 슬롯 +1
		if (IsMaxSlotDataApplied()) {
			gridItem.AddItem(m_emptyCellData, false);
		}

		gridItem.UpdateAllCellData();
	}

	/// <summary>
	/// Only the tab for m_mainSortType shows its active button; every other tab shows its normal
	/// button.
	/// </summary>
	void UpdateMainSortUI()
	{
		for (int i = 0, max = objTabBtn.Length; i < max; ++i) objTabBtn[i].SetActive(false);
		for (int i = 0, max = objTabBtn.Length; i < max; ++i) objTabNormalBtn[i].SetActive(true);

		objTabBtn[(int)m_mainSortType].SetActive(true);
		objTabNormalBtn[(int)m_mainSortType].SetActive(false);
	}

	/// <summary>
	/// Only the button for the current sub-sort stays visible, which lets OnClickSort read the
	/// current sort from the clicked index.
	/// </summary>
	void UpdateSubSortUI()
	{
		for (int i = 0, max = btnsSort.Length; i < max; ++i)
			btnsSort[i].SetActive(i == (int)m_subSortType);
	}

	/// <summary>
	/// None shows the all-attributes label; any other filter shows its name and small icon, both
	/// looked up with the same image index.
	/// </summary>
	void UpdateFilterUI()
	{
		if (m_filterType == CommonDefine.AddEquipType.None)
		{
			labelFilterAll.gameObject.SetActive(true);
			labelFilterAll.text = Localization.Get("GameCharacterAttributeAll");

			labelFilter.gameObject.SetActive(false);
		}
		else
		{
			labelFilterAll.gameObject.SetActive(false);
			labelFilter.gameObject.SetActive(true);

			int image_index = CommonDefine.GetAttributeImageIndex(m_filterType);
			labelFilter.text = Localization.Get(CommonDefine.ATTRIB_NAME[image_index]);
			sprAttFilter.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[image_index];
		}
	}

	/// <summary>
	/// Ranks by the selected character's Sing after the item bonus, highest first, ItemKey
	/// ascending on ties. The base is grade Sing plus level Sing, and the score is base +
	/// floor(base * percent / 100) + flat value. Example: base 200 with 15 percent and 30 flat
	/// gives 200 + 30 + 30 = 260.
	/// </summary>
	int SortBySing(IReuseCellData left, IReuseCellData right)
	{
		ItemCellData left_data = (ItemCellData)left;
		ItemCellData right_data = (ItemCellData)right;

		int fix1 = PanelPopupCharSub.selectedCharacter.BaseGradeEffectData.Sing;
		fix1 += PanelPopupCharSub.selectedCharacter.BaseLevelEffectData.Sing;

		// left build
		int addValue, addPer;
		addValue = addPer = 0;
		AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Sing, left_data.item_data.ItemKey, left_data.item_data.Enchant, ref addValue, ref addPer);
		int result_left = fix1 + Mathf.FloorToInt(fix1 * addPer * 0.01f) + addValue;

		// right build
		addValue = addPer = 0;
		AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Sing, right_data.item_data.ItemKey, right_data.item_data.Enchant, ref addValue, ref addPer);
		int result_right = fix1 + Mathf.FloorToInt(fix1 * addPer * 0.01f) + addValue;

		if (result_left != result_right)
			return result_right.CompareTo(result_left);

		return left_data.item_data.ItemKey.CompareTo(right_data.item_data.ItemKey);
	}

	/// <summary>
	/// For each of the types 6 to 9 the item's flat bonus for that type and for Attrib are added to
	/// the grade AttrValue; only the type equal to the character's Attribute also gets the combined
	/// percent of AttrValue. The highest total, never below 0, is the score, sorted highest first
	/// with ItemKey ascending on ties. Example: AttrValue 100, Attrib bonus 10 flat and 20 percent,
	/// matching type 5 flat gives 100 + 15 + 20 = 135.
	/// </summary>
	int SortByAttrib(IReuseCellData left, IReuseCellData right)
	{
		ItemCellData left_data = (ItemCellData)left;
		ItemCellData right_data = (ItemCellData)right;
		
		int fix1 = PanelPopupCharSub.selectedCharacter.BaseGradeEffectData.AttrValue;
		CommonDefine.AddEquipType char_attribute = PanelPopupCharSub.selectedCharacter.Attribute;

		int addValue, addPer;
		addValue = addPer = 0;
		int result_left, result_right;
		result_left = result_right = 0;
		
		// left build
		for (int type = 6; type < 10; ++type)
		{
			addValue = addPer = 0;
			AccountGameCharacterItem.GetAddedStat((CommonDefine.AddEquipType)type, left_data.item_data.ItemKey, left_data.item_data.Enchant, ref addValue, ref addPer);

			int addValue2, addPer2;
			addValue2 = addPer2 = 0;
			AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Attrib, left_data.item_data.ItemKey, left_data.item_data.Enchant, ref addValue2, ref addPer2);

			addValue += addValue2;
			int calc_build = fix1 + addValue;
			if (type == (int)char_attribute)
			{
				addPer += addPer2;
				calc_build += Mathf.FloorToInt(fix1 * addPer * 0.01f);
			}

			if (calc_build > result_left)
				result_left = calc_build;
		}

		// right build
		for (int type = 6; type < 10; ++type)
		{
			addValue = addPer = 0;
			AccountGameCharacterItem.GetAddedStat((CommonDefine.AddEquipType)type, right_data.item_data.ItemKey, right_data.item_data.Enchant, ref addValue, ref addPer);

			int addValue2, addPer2;
			addValue2 = addPer2 = 0;
			AccountGameCharacterItem.GetAddedStat(CommonDefine.AddEquipType.Attrib, right_data.item_data.ItemKey, right_data.item_data.Enchant, ref addValue2, ref addPer2);

			addValue += addValue2;
			int calc_build = fix1 + addValue;
			if (type == (int)char_attribute)
			{
				addPer += addPer2;
				calc_build = fix1 + Mathf.FloorToInt(fix1 * addPer * 0.01f) + addValue;
			}

			if (calc_build > result_right)
				result_right = calc_build;
		}

		if (result_left != result_right)
			return result_right.CompareTo(result_left);

		return left_data.item_data.ItemKey.CompareTo(right_data.item_data.ItemKey);
	}

	/// <summary>
	/// Higher Grade first, ItemKey ascending on ties.
	/// </summary>
	int SortByGrade(IReuseCellData left, IReuseCellData right)
	{
		ItemCellData left_data = (ItemCellData)left;
		ItemCellData right_data = (ItemCellData)right;

		if (left_data.item_data.Grade != right_data.item_data.Grade)
			return right_data.item_data.Grade.CompareTo(left_data.item_data.Grade);

		return (left_data.item_data.ItemKey.CompareTo(right_data.item_data.ItemKey));
	}
	
	/// <summary>
	/// Larger RegDate first, ItemKey ascending on ties.
	/// </summary>
	int SortByGain(IReuseCellData left, IReuseCellData right)
	{
		ItemCellData left_data = (ItemCellData)left;
		ItemCellData right_data = (ItemCellData)right;

		if (left_data.item_data.RegDate != right_data.item_data.RegDate)
			return right_data.item_data.RegDate.CompareTo(left_data.item_data.RegDate);

		return (left_data.item_data.ItemKey.CompareTo(right_data.item_data.ItemKey));
	}

	/// <summary>
	/// Cycles the attribute filter: None goes to Vocal, Entertainment wraps back to None, and any
	/// other value moves to the next enum value, so the order follows the integer values of
	/// AddEquipType from Vocal to Entertainment. The view type decides between SortMixData and
	/// SortData.
	/// </summary>
	void SetNextFilter()
	{
		if (m_filterType == CommonDefine.AddEquipType.None)
			if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
				SortMixData(m_mainSortType, m_subSortType, CommonDefine.AddEquipType.Vocal, false);
			else
				SortData(m_mainSortType, m_subSortType, CommonDefine.AddEquipType.Vocal, false);
		else if (m_filterType == CommonDefine.AddEquipType.Entertainment)
			if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
				SortMixData(m_mainSortType, m_subSortType, CommonDefine.AddEquipType.None, false);
			else
				SortData(m_mainSortType, m_subSortType, CommonDefine.AddEquipType.None, false);
		else
			if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
				SortMixData(m_mainSortType, m_subSortType, (CommonDefine.AddEquipType)((int)m_filterType + 1), false);
			else
				SortData(m_mainSortType, m_subSortType, (CommonDefine.AddEquipType)((int)m_filterType + 1), false);
	}

	#region Event
	/// <summary>
	/// The clip is restarted from its start only when it is not already playing, so repeated events
	/// during the animation do not restart it.
	/// </summary>
	void OnEventStarPointUpgrade(bool is_upgraded)
	{
		string aniKey = is_upgraded ? "CharacterEquip_StatUp" : "CharacterEquip_StatDown";
		if (!aniEquipEffect.IsPlaying(aniKey))
		{
			aniEquipEffect[aniKey].normalizedTime = 0;
			aniEquipEffect[aniKey].time = 0;
			aniEquipEffect[aniKey].speed = 1;
			aniEquipEffect.Play(aniKey);
		}
	}

	/// <summary>
	/// Ignored without focus or for the None type, which is what OnClickItemSlot sends, so its own
	/// clicks do not come back here. An empty slot switches to the tab whose value equals the slot
	/// type's integer value; a filled slot opens the detail view.
	/// </summary>
	void OnEquipSlotSelected(CommonDefine.ItemType type, RCommon.ItemInfo item_data)
	{
		if (!IsFocus || type == CommonDefine.ItemType.None)
			return;

		AccountGameCharacterItem item = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem(type);
		if (item == null || !item.IsEquip)
		{
			SortData((SortMainType)type, m_subSortType, m_filterType, false);
		}
		else
		{
			Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharEquipDetailnWithInven);
		}
	}

	#region OnClick
	/// <summary>
	/// The sentinel cell opens the slot purchase prompt, except in sell mode where it does nothing.
	/// For item cells the view decides: enchant and mix add or remove the item as material, sell
	/// mode toggles it into the sale, and normal view selects it and opens the detail view. Outside
	/// normal view, items with a non-zero EquipCharacterSrl are ignored.
	/// </summary>
	void OnClickItemSlot(UIObjectInvenItem item)
	{
		ItemCellData data = item.GetItemData;
		if (data.item_data == null)
		{
			if (!ItemCellData.is_sell_mode)
			{
				int nextSlotIncreaseValue = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("InventorySlotIncrease");
				int cost = Singleton<AccountManager>.GetInstance().GetNextInvenSlotCost();
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(
					Localization.Get("ButItemSlotTitle"), Localization.Get("BuyItemSlotText", nextSlotIncreaseValue, cost),
					PanelPopupMsgBox.BtnType.OkCancel, OnMsgBuyOk);
			}

			return;
		}

		// 강화창
		if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipEnchant)
		{
			BaseCommon.BaseEquip_List Data;
			MonoSingleton<XtsDataManager>.Instance.TryGetItem(data.item_data.ItemKey, out Data);

			// 재료 선택
			if (data.item_data.EquipCharacterSrl == 0)
			{
				PanelPopupCharSubEnchant script = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCharSubEnchant>("PanelPopupCharacterEquipEnchant");

				// 재료 슬롯에 자동으로 추가함
				int message = script.AddEnchantMaterial(data.item_data, !data.is_selected);
				// Zero means the enchant panel accepted the change; codes 3 and 4 show the
				// MaxEnchantNotify text and other codes show nothing.
				if (message == 0)
					item.SetSelected(!data.is_selected);
				else
				{
					switch (message)
					{
						case 3:
						case 4:
							MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MaxEnchantNotify"), 2.0f);
							break;
					}
				}
			}
		}
		// 믹스창
		else if(PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
		{
			BaseCommon.BaseEquip_List Data;
			MonoSingleton<XtsDataManager>.Instance.TryGetItem(data.item_data.ItemKey, out Data);

			// 재료 선택
			if (data.item_data.EquipCharacterSrl == 0)
			{
				PanelPopupCharSubMix script = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCharSubMix>("PanelPopupCharacterEquipGradeUp");

				// 재료 슬롯에 자동으로 추가함
				if (script.AddItemData(data.item_data, !data.is_selected))
				{
					item.SetSelected(!data.is_selected);

					// Keeps a single highlight: the previously highlighted cell is cleared before
					// the new one is stored.
					if (m_mixSelectedItem != null) m_mixSelectedItem.SetSelected(false);
					m_mixSelectedItem = item;
				}
			}
		}
		// 판매 모드
		else if (ItemCellData.is_sell_mode)
		{
			BaseCommon.BaseEquip_List Data;
			MonoSingleton<XtsDataManager>.Instance.TryGetItem(data.item_data.ItemKey, out Data);

			if (data.item_data.EquipCharacterSrl == 0)
			{
				// Uses the selection state from before the toggle below. Example: a total of 500
				// and an unselected item worth 120 gives 620; clicking it again gives 500.
				if (data.is_selected)
					SetSellPrice(m_totalSellPrice - Data.SellCostValue);
				else
					SetSellPrice(m_totalSellPrice + Data.SellCostValue);

				item.SetSelected(!data.is_selected);
			}
		}
		else
		{
			PanelPopupCharSub.SetSelectEquipSlot(data.item_data);

			// 이벤트
			Utility.SafeInvoke(PanelPopupCharacter.eventEquipSlotSelected, CommonDefine.ItemType.None, data.item_data);

			// 이벤트
			Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharEquipDetailnWithInven);
		}
	}

	/// <summary>
	/// The tab's array index is taken as the SortMainType value, so objTabNormalBtn must stay in
	/// enum order.
	/// </summary>
	void OnClickMainTab(GameObject obj)
	{
		for (int i = 0, max = objTabNormalBtn.Length; i < max; ++i)
		{
			if (objTabNormalBtn[i] == obj)
			{
				if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
					SortMixData((SortMainType)i, m_subSortType, m_filterType, false);
				else
					SortData((SortMainType)i, m_subSortType, m_filterType, false);

				break;
			}
		}
	}

	/// <summary>
	/// The clicked button is the one for the current sort, so the next sort is i + 1, wrapping from
	/// 3 back to 0: Score, Attrib, Grade, Gain, then Score again.
	/// </summary>
	void OnClickSort(GameObject go)
	{
		for (int i = 0; i < btnsSort.Length; i++)
		{
			if (btnsSort[i] == go)
			{
				// 강화 또는 쪼기의 경우 3번 보이지 않으므로 0으로 돌린다.
				if (i == 3)
					i = 0;
				else
					i++;

				if (PanelPopupCharSub.activatedViewType == PanelPopupCharacter.eViewType.EquipMix)
					SortMixData(m_mainSortType, (SortSubType)i, m_filterType, false);
				else
					SortData(m_mainSortType, (SortSubType)i, m_filterType, false);

				break;
			}
		}
	}

	/// <summary>
	/// Auto equip walks all four slots whatever the tab; auto equip by attribute and unequip all
	/// act on the current tab only, or on all four slots for All.
	/// </summary>
	void OnClickFunction(GameObject obj)
	{
		if (scriptAutoEquip.gameObject == obj)
		{
			if (IsExistEquipableItem())
			{
				CheckAutoEquip(SortMainType.Mike, CommonDefine.ItemType.Mike);
				CheckAutoEquip(SortMainType.Belongings, CommonDefine.ItemType.Belongings);
				CheckAutoEquip(SortMainType.Accessary, CommonDefine.ItemType.Accessory);
				CheckAutoEquip(SortMainType.Food, CommonDefine.ItemType.Food);
			}
			else
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("AutoEquipError"), 2.0f);
		}
		else if (scriptAutoEquipAttr.gameObject == obj)
		{
			if (IsExistEquipableItem())
			{
				switch (m_mainSortType)
				{
					case SortMainType.All:
						CheckAutoEquipAttr(SortMainType.Mike, CommonDefine.ItemType.Mike);
						CheckAutoEquipAttr(SortMainType.Belongings, CommonDefine.ItemType.Belongings);
						CheckAutoEquipAttr(SortMainType.Accessary, CommonDefine.ItemType.Accessory);
						CheckAutoEquipAttr(SortMainType.Food, CommonDefine.ItemType.Food);
						break;
					case SortMainType.Mike:
						CheckAutoEquipAttr(SortMainType.Mike, CommonDefine.ItemType.Mike);
						break;
					case SortMainType.Belongings:
						CheckAutoEquipAttr(SortMainType.Belongings, CommonDefine.ItemType.Belongings);
						break;
					case SortMainType.Accessary:
						CheckAutoEquipAttr(SortMainType.Accessary, CommonDefine.ItemType.Accessory);
						break;
					case SortMainType.Food:
						CheckAutoEquipAttr(SortMainType.Food, CommonDefine.ItemType.Food);
						break;
				}
			}
			else
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("AutoEquipError"), 2.0f);
		}
		else if (obj == btnItemShop)
		{
			OpenShop(CommonDefine.StoreMenuType.Gacha);
		}
		else if (scriptSell.gameObject == obj)
		{
			// The chosen equip slot is cleared before sell mode starts.
			PanelPopupCharSub.SetSelectEquipSlot(null);
			SetSellMode(true);
		}
		else if (scriptUnequipAll.gameObject == obj)
		{
			switch (m_mainSortType)
			{
				case SortMainType.All:
					CheckUnEquip(CommonDefine.ItemType.Mike);
					CheckUnEquip(CommonDefine.ItemType.Belongings);
					CheckUnEquip(CommonDefine.ItemType.Accessory);
					CheckUnEquip(CommonDefine.ItemType.Food);
					break;
				case SortMainType.Mike:
					CheckUnEquip(CommonDefine.ItemType.Mike);
					break;
				case SortMainType.Belongings:
					CheckUnEquip(CommonDefine.ItemType.Belongings);
					break;
				case SortMainType.Accessary:
					CheckUnEquip(CommonDefine.ItemType.Accessory);
					break;
				case SortMainType.Food:
					CheckUnEquip(CommonDefine.ItemType.Food);
					break;
			}
		}
		else if (btnSellAll == obj)
		{
			// With nothing selected the sell button just leaves sell mode.
			if (m_totalSellPrice == 0)
				SetSellMode(false);
			else
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("SellEquipTitle"), Localization.Get("SkillEquip", m_totalSellPrice),
					PanelPopupMsgBox.BtnType.OkCancel, OnMsgSellOk);
		}
		else if (btnFilter == obj)
		{
			SetNextFilter();
		}
	}

	/// <summary>
	/// Sets the store menu and hands the store panel to UIPopupPanelManager, as OnEventGoShop does
	/// for the cash menu, but with an OutNow call first.
	/// </summary>
	void OpenShop(CommonDefine.StoreMenuType storeType)
	{
		PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
		panel.SetStoreType = storeType;
		panel.OutNow();
		UIPopupPanelManager.PlayPopup(panel);
	}

	/// <summary>
	/// Gathers the serial of every selected row into one sale request and leaves sell mode at once;
	/// the list is rebuilt only when OnResItemSale reports success.
	/// </summary>
	void OnMsgSellOk()
	{
		List<long> itemSrlList = new List<long>();

		List<IReuseCellData> list = gridItem.GetDataList;
		for (int i = 0, max = list.Count; i < max; ++i)
		{
			ItemCellData data = (ItemCellData)list[i];
			if (!data.is_selected)
				continue;

			itemSrlList.Add(data.item_data.ItemSrl);
		}

		MonoSingleton<RWebSocketClientManager>.GetInstance().Request_ItemSale(itemSrlList);
		SetSellMode(false);
	}

	/// <summary>
	/// The slot cost is read again and checked against cash before buying; without enough cash the
	/// message box offers the cash store through OnEventGoShop.
	/// </summary>
	void OnMsgBuyOk()
	{
		int nextSlotCost = Singleton<AccountManager>.GetInstance().GetNextInvenSlotCost();
		if (Singleton<AccountManager>.GetInstance().IsBuyPossible(CommonDefine.MoneyType.Cash, nextSlotCost))
		{
			MonoSingleton<RWebSocketClientManager>.GetInstance().Request_BuyItemSlot();
		}
		else
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, OnEventGoShop);
		}
	}

	void OnEventGoShop()
	{
		PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
		panel.SetStoreType = CommonDefine.StoreMenuType.Cash;

		UIPopupPanelManager.PlayPopup(panel);
	}

	#endregion // OnClick


	#region OnResponse
	/// <summary>
	/// After a successful purchase the sentinel cell is removed once the account reaches its slot
	/// limit or the tab is not All; otherwise it stays for the next purchase.
	/// </summary>
	void OnResBuyItemSlot(RCommon.BuyItemSlotNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			if (!IsMaxSlotDataApplied())
				gridItem.RemoveItem(m_emptyCellData, true);

			UpdateInvenCount();
		}
	}

	/// <summary>
	/// Result 1 of SetStarStatAni raises eventStarPointUpgrade with true and result 2 with false;
	/// other results raise nothing. Cells are then redrawn and the unequip-all button follows the
	/// new equip state.
	/// </summary>
	void OnResItemEquip(RCommon.ItemEquipNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			int result = scriptCharStat.SetStarStatAni(PanelPopupCharSub.selectedCharacter);
			if (result == 1)
				Utility.SafeInvoke(PanelPopupCharacter.eventStarPointUpgrade, true);
			else if (result == 2)
				Utility.SafeInvoke(PanelPopupCharacter.eventStarPointUpgrade, false);

			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioItemEquip);

			gridItem.UpdateAllCellData();
			scriptUnequipAll.SetEnable(HaveItemEquips());
		}
	}

	void OnResItemUnEquip(RCommon.ItemUnEquipNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			int result = scriptCharStat.SetStarStatAni(PanelPopupCharSub.selectedCharacter);
			if (result == 1)
				Utility.SafeInvoke(PanelPopupCharacter.eventStarPointUpgrade, true);
			else if (result == 2)
				Utility.SafeInvoke(PanelPopupCharacter.eventStarPointUpgrade, false);

			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioItemUnEquip);
			gridItem.UpdateAllCellData();
			scriptUnequipAll.SetEnable(HaveItemEquips());
		}
	}

	/// <summary>
	/// A successful sale rebuilds the list with reset, so sold items leave the grid.
	/// </summary>
	void OnResItemSale(RCommon.ItemSaleNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioItemAllSell);
			SortData(m_mainSortType, m_subSortType, m_filterType, true);
		}
	}

	/// <summary>
	/// Rebuilds the list and reruns OnUpdateData, so the stats and the unequip-all state follow the
	/// enchant result.
	/// </summary>
	void OnResItemEnchant(RCommon.ItemEnchantNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			SortData(m_mainSortType, m_subSortType, m_filterType, true);
			OnUpdateData(PanelPopupCharSub.selectedCharacter);
		}
	}

	/// <summary>
	/// A combine result clears only the tracked mix highlight; the grid itself is not rebuilt here.
	/// </summary>
	void OnResItemCombine(RCommon.ItemCombineNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			m_mixSelectedItem = null;
		}
	}
	#endregion // OnResponse
	#endregion // Event
}
