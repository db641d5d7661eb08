/*
 * Shows one equipment item of the selected character in a detail popup and offers the actions that
 * fit who is wearing it. OnIn loads the shared selectedItem and its table row into fields, draws
 * them, and subscribes to slot-selection events and to the server's equip, unequip and sale
 * notices. Button clicks send requests through RWebSocketClientManager. Successful responses play
 * a sound and redraw the panel, return to the previous view, or close it. Mix and enchant are
 * locked by user levels read from the game config, and they open other views through
 * eventChangeView.
 */
using System;
using System.Collections.Generic;
using BaseCommon;
using static CommonDefine;
using RCommon;
using UnityEngine;

public class PanelPopupCharSubEquip : PanelPopupCharSub
{
	[SerializeField]
	private UILabel labelItemName;

	[SerializeField]
	private UIObjectItem scriptItem;

	[SerializeField]
	private UIObjectItemStatDiff scriptItemStat;

	[SerializeField]
	private UITexture texEquipedChar;

	[SerializeField]
	private GameObject objCharRoot;

	[SerializeField]
	private UIObjectOnOffUserLock scriptMix;

	[SerializeField]
	private UIObjectOnOffUserLock scriptEnchant;

	[SerializeField]
	private GameObject btnSell;

	[SerializeField]
	private GameObject btnUnEquip;

	[SerializeField]
	private GameObject btnEquip;

	[SerializeField]
	private GameObject btnUnEquipAndEquip;

	[SerializeField]
	private AudioClip audioEquip;

	[SerializeField]
	private AudioClip audioUnEquip;

	[SerializeField]
	private AudioClip audioItemSell;

	/// <summary>
	/// The account item being shown. SetData sets it and Clear nulls it, so UpdateData and the
	/// click handlers depend on OnIn having run first.
	/// </summary>
	private ItemInfo m_target_item;

	/// <summary>
	/// Table row for m_target_item's ItemKey. It supplies the name, equip slot, enchant cap and
	/// sell cost.
	/// </summary>
	private BaseEquip_List m_target_item_info;

	/// <summary>
	/// All six buttons share OnClickFunction, which tells them apart by comparing the clicked
	/// GameObject. The mix and enchant locks take their unlock levels from the game config.
	/// </summary>
	protected override void OnAwaken()
	{
		UIEventListener.Get(scriptMix.gameObject).onClick = OnClickFunction;
		UIEventListener.Get(scriptEnchant.gameObject).onClick = OnClickFunction;
		UIEventListener.Get(btnSell).onClick = OnClickFunction;
		UIEventListener.Get(btnUnEquip).onClick = OnClickFunction;
		UIEventListener.Get(btnEquip).onClick = OnClickFunction;
		UIEventListener.Get(btnUnEquipAndEquip).onClick = OnClickFunction;
		scriptMix.SetData(XtsDataManager.Instance.GetGameConfigValueInt("EquipMixLevel"));
		scriptEnchant.SetData(XtsDataManager.Instance.GetGameConfigValueInt("EquipEnchantLevel"));
	}

	protected override void OnUpdateData(AccountGameCharacter data)
	{
		base.OnUpdateData(data);
	}

	/// <summary>
	/// The order matters here: the shared selectedItem must be cached in the fields before
	/// UpdateData reads them.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		SetData(PanelPopupCharSub.selectedItem);
		UpdateData();
		PanelPopupCharacter.eventEquipSlotSelected += OnEquipSlotSelected;
		ActionHandlerObject.AddEvent_ItemEquip(OnResItemEquip);
		ActionHandlerObject.AddEvent_ItemUnEquip(OnResItemUnEquip);
		ActionHandlerObject.AddEvent_ItemSale(OnResItemSale);
	}

	/// <summary>
	/// Redraws on regaining focus, so changes made while another panel had focus are shown.
	/// </summary>
	protected override void OnFocus()
	{
		UpdateData();
	}

	/// <summary>
	/// Only the slot-selection handler is removed here. The cached item and its table row are then
	/// dropped.
	/// </summary>
	protected override void OnOut()
	{
		base.OnOut();
		PanelPopupCharacter.eventEquipSlotSelected -= OnEquipSlotSelected;
		Clear();
	}

	/// <summary>
	/// data must not be null, because its ItemKey is read to find the table row.
	/// </summary>
	private void SetData(ItemInfo data)
	{
		m_target_item = data;
		XtsDataManager.Instance.TryGetItem(data.ItemKey, out m_target_item_info);
	}

	private void UpdateData()
	{
		scriptItem.SetData(m_target_item, m_target_item_info);
		scriptItemStat.SetData(PanelPopupCharSub.selectedCharacter, m_target_item_info.Id, m_target_item.Enchant);
		labelItemName.text = m_target_item_info.EquipName;
		AccountGameCharacter base_data;
		AccountGameCharacterManager.Instance.TryGetGameCharacterFromCharSrl(m_target_item.EquipCharacterSrl, out base_data);
		// The wearer row is shown whenever the item has a wearer serial above zero. The thumbnail
		// is replaced only when that serial resolves to a loaded character; otherwise the earlier
		// texture stays.
		if (m_target_item.EquipCharacterSrl > 0)
		{
			objCharRoot.SetActive(true);
			if (base_data != null)
			{
				texEquipedChar.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(base_data.BaseCharacterData.Icon);
			}
		}
		else
		{
			objCharRoot.SetActive(false);
		}
		CheckBtnState();
	}

	/// <summary>
	/// All four buttons are hidden first, then one case reveals its set. If nobody wears the item,
	/// sell and equip are shown. If the selected character does not wear it but the wearer serial
	/// is nonzero, unequip-and-equip is shown. If the selected character wears it, unequip is
	/// shown.
	/// </summary>
	private void CheckBtnState()
	{
		btnSell.SetActive(false);
		btnEquip.SetActive(false);
		btnUnEquipAndEquip.SetActive(false);
		btnUnEquip.SetActive(false);
		AccountGameCharacterItem equiped_item = PanelPopupCharSub.selectedCharacter.GetEquipedItem(m_target_item.ItemSrl);
		if (equiped_item == null && m_target_item.EquipCharacterSrl == 0)
		{
			btnSell.SetActive(true);
			btnEquip.SetActive(true);
		}
		else if (equiped_item == null)
		{
			btnUnEquipAndEquip.SetActive(true);
		}
		else
		{
			btnUnEquip.SetActive(true);
		}
	}

	private void Clear()
	{
		scriptItem.Clear();
		texEquipedChar.mainTexture = null;
		m_target_item = null;
		m_target_item_info = null;
	}

	/// <summary>
	/// Reacts to slot clicks only while focused. A different filled slot swaps the shown item, and
	/// the same item changes nothing. A null item closes this panel and switches the character
	/// popup to the inventory view.
	/// </summary>
	private void OnEquipSlotSelected(ItemType type, ItemInfo item_data)
	{
		if (!base.IsFocus)
		{
			return;
		}
		if (item_data != null)
		{
			if (item_data.ItemSrl != m_target_item.ItemSrl)
			{
				SetData(item_data);
				UpdateData();
			}
		}
		else
		{
			OnClickBack();
			Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharInven);
		}
	}

	private void OnClickFunction(GameObject obj)
	{
		// Mix checks run in order: level lock, already worn, grade at max_equip_grade, then
		// IsMixable. Only when all of them pass does the view change to EquipMix; otherwise a
		// two-second notice reports the first check that failed.
		if ((UnityEngine.Object)scriptMix.gameObject == (UnityEngine.Object)obj)
		{
			if (scriptMix.IsActivated)
			{
				if (Singleton<AccountItemManager>.Instance.IsEquiped(m_target_item.ItemSrl))
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MixEquipedError"), 2f);
				}
				else if (m_target_item.Grade >= (int)CommonDefine.max_equip_grade)
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MixItemMax"), 2f);
				}
				else if (Singleton<AccountItemManager>.Instance.IsMixable(m_target_item.ItemSrl, false))
				{
					Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.EquipMix);
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MixConditionError"), 2f);
				}
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("UserLevelLock", scriptMix.UnlockLevel), 2f);
			}
		}
		else if ((UnityEngine.Object)scriptEnchant.gameObject == (UnityEngine.Object)obj)
		{
			if (scriptEnchant.IsActivated)
			{
				// Enchanting is refused once Enchant reaches the table's EquipEnchantMax; for
				// example, 10 of 10 is blocked and 9 of 10 is allowed.
				if (m_target_item.Enchant >= m_target_item_info.EquipEnchantMax)
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MaxEnchantError"), 2f);
				}
				else
				{
					Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.EquipEnchant);
				}
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("UserLevelLock", scriptEnchant.UnlockLevel), 2f);
			}
		}
		else if (btnSell == obj)
		{
			// Selling asks for confirmation first. The request itself is sent only from
			// OnMsgSellOk.
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("SellEquipTitle"), Localization.Get("SkillEquip",m_target_item_info.SellCostValue), PanelPopupMsgBox.BtnType.OkCancel, OnMsgSellOk, null);
		}
		else if (btnUnEquip == obj)
		{
			// Unequip is addressed by equip slot on the selected character, not by item serial.
			MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemUnEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, m_target_item_info.EquipSlot);
		}
		else if (btnEquip == obj)
		{
			// An occupied slot (nonzero ItemId) is first emptied, then the item is equipped. Both
			// requests are sent back to back without waiting for a response.
			AccountGameCharacterItem item = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem((ItemType)m_target_item_info.EquipSlot);
			if (item.ItemId == 0)
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, m_target_item.ItemSrl, m_target_item_info.EquipSlot);
			}
			else
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemUnEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, m_target_item_info.EquipSlot);
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, m_target_item.ItemSrl, m_target_item_info.EquipSlot);
			}
		}
		else if ((bool)(btnUnEquipAndEquip = obj))
		{
			// Removes the item from its current wearer, empties the selected character's slot if
			// it holds an item, then equips the item on the selected character.
			MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemUnEquip(m_target_item.EquipCharacterSrl, m_target_item_info.EquipSlot);
			AccountGameCharacterItem item2 = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem((ItemType)m_target_item_info.EquipSlot);
			if (item2.ItemSrl > 0)
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemUnEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, m_target_item_info.EquipSlot);
			}
			MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemEquip(PanelPopupCharSub.selectedCharacter.CharacterSrl, m_target_item.ItemSrl, m_target_item_info.EquipSlot);
		}
	}

	private void OnMsgSellOk()
	{
		// Request_ItemSale takes a list of serials; here the list holds only this item.
		List<long> array = new List<long>();
		array.Add(m_target_item.ItemSrl);
		MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemSale(array);
	}

	/// <summary>
	/// After a successful equip, the panel redraws and then asks the character popup to return to
	/// its previous view.
	/// </summary>
	private void OnResItemEquip(ItemEquipNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioEquip);
			UpdateData();
			Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.Prev);
		}
	}

	/// <summary>
	/// A successful unequip only redraws, so CheckBtnState swaps in the button set for the item's
	/// new state.
	/// </summary>
	private void OnResItemUnEquip(ItemUnEquipNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioUnEquip);
			UpdateData();
		}
	}

	/// <summary>
	/// The sold item no longer exists, so the panel closes instead of redrawing.
	/// </summary>
	private void OnResItemSale(ItemSaleNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioItemSell);
			OnClickBack();
		}
	}
}
