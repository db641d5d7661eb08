/*
 * Draws the selected character's equipment slots and turns a slot click into a shared selection
 * event. Entry i of the serialized slots array stands for ItemType i+1, for the first
 * max_equip_slot entries. A click looks up the item worn in that slot, stores it with
 * SetSelectEquipSlot and raises eventEquipSlotSelected for listening panels. Successful equip and
 * unequip notices redraw every slot from selectedCharacter.
 */
using static CommonDefine;
using RCommon;
using UnityEngine;

public class PanelPopupCharSubEquipSlot : PanelPopupCharSub
{
	[SerializeField]
	private UIObjectSlotEquip[] slots;

	[SerializeField]
	private AudioClip audioClick;

	/// <summary>
	/// The slots array must hold at least max_equip_slot entries, or the indexing here fails.
	/// </summary>
	protected override void OnAwaken()
	{
		for (int i = 0; i < (int)CommonDefine.max_equip_slot; i++)
		{
			UIEventListener.Get(slots[i].gameObject).onClick = OnClickFunction;
		}
	}

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		ActionHandlerObject.AddEvent_ItemEquip(OnResItemEquip);
		ActionHandlerObject.AddEvent_ItemUnEquip(OnResItemUnEquip);
	}

	/// <summary>
	/// Stops any slot effects left running when the panel leaves.
	/// </summary>
	protected override void OnOut()
	{
		base.OnOut();
		for (int i = 0; i < (int)CommonDefine.max_equip_slot; i++)
		{
			slots[i].ClearEff();
		}
	}

	protected override void OnUpdateData(AccountGameCharacter data)
	{
		base.OnUpdateData(data);
		for (int i = 0; i < (int)CommonDefine.max_equip_slot; i++)
		{
			slots[i].SetData(data, (ItemType)(i + 1));
		}
	}

	private void OnClickFunction(GameObject obj)
	{
		for (int i = 0; i < (int)CommonDefine.max_equip_slot; i++)
		{
			// The loop ends at the first slot whose GameObject matches the click, so only one
			// selection event is raised per click.
			if (!(obj != slots[i].gameObject))
			{
				AccountGameCharacterItem accountGameCharacterItem = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem((ItemType)(i + 1));
				ItemInfo item_data;
				Singleton<AccountItemManager>.Instance.TryGetItemInfo(accountGameCharacterItem.ItemSrl, out item_data);
				PanelPopupCharSub.SetSelectEquipSlot(item_data);
				Utility.SafeInvoke(PanelPopupCharacter.eventEquipSlotSelected, (ItemType)(i + 1), item_data);
				MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioClick);
				break;
			}
		}
	}

	private void OnResItemEquip(ItemEquipNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			// Each slot receives the serial now worn in it before the redraw, so PlayEquipEffect
			// can compare it with its current state.
			for (int i = 0; i < (int)CommonDefine.max_equip_slot; i++)
			{
				AccountGameCharacterItem accountGameCharacterItem = PanelPopupCharSub.selectedCharacter.GetAccountGameCharacterItem((ItemType)(i + 1));
				slots[i].PlayEquipEffect(accountGameCharacterItem.ItemSrl);
			}
			OnUpdateData(PanelPopupCharSub.selectedCharacter);
		}
	}

	private void OnResItemUnEquip(ItemUnEquipNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			OnUpdateData(PanelPopupCharSub.selectedCharacter);
		}
	}
}
