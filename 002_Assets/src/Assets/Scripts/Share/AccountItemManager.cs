/*
 * Holds the account's equipment items in a dictionary keyed by item serial. Login rebuilds it, and
 * RefreshItemInfo and RemoveItem(s) patch it. The query methods combine these per-item records
 * (enchant, exp, grade, equipping character) with equipment table rows from XtsDataManager. From
 * them they work out upgrade availability, level progress, mix eligibility and material cost.
 */
using RCommon;
using System.Collections.Generic;

public class AccountItemManager : Singleton<AccountItemManager> {
	private Dictionary<long, ItemInfo> m_dictItemInfo = new Dictionary<long, ItemInfo>();

	private void Clear() {
		this.m_dictItemInfo.Clear();
	}

	/// <summary>
	/// Uses Dictionary.Add, so two entries in vItemInfo with the same ItemSrl throw and leave the
	/// dictionary partly filled.
	/// </summary>
	public void Login(List<ItemInfo> vItemInfo) {
		this.Clear();

		for (int i = 0, max = vItemInfo.Count; i < max; ++i) {
			this.m_dictItemInfo.Add(vItemInfo[i].ItemSrl, vItemInfo[i]);
		}
	}

	public void RefreshItemInfo(ItemInfo item_info) {
		if (item_info == null) {
			return;
		}

		// An existing entry is updated in place rather than replaced, so references held elsewhere
		// see the new grade, enchant, exp and equipping character. Its other fields keep their
		// earlier values.
		if (this.m_dictItemInfo.ContainsKey(item_info.ItemSrl) == false) {
			this.m_dictItemInfo.Add(item_info.ItemSrl, item_info);
		} else {
			ItemInfo origin = this.m_dictItemInfo[item_info.ItemSrl];
			origin.Grade = item_info.Grade;
			origin.Enchant = item_info.Enchant;
			origin.Exp = item_info.Exp;
			origin.EquipCharacterSrl = item_info.EquipCharacterSrl;
		}
	}

	public bool TryGetItemInfo(long equipSrl, out ItemInfo itemInfo) {
		return this.m_dictItemInfo.TryGetValue(equipSrl, out itemInfo);
	}

	public void RemoveItems(List<long> target_srl) {
		for (int i = 0, max = target_srl.Count; i < max; ++i) {
			this.RemoveItem(target_srl[i]);
		}
	}

	public void RemoveItem(long item_srl) {
		if (this.m_dictItemInfo.ContainsKey(item_srl) == false) {
			return;
		}

		this.m_dictItemInfo.Remove(item_srl);
	}

	/// <summary>
	/// Scans only unequipped items that have table data in the given slot. Returns true when one
	/// gives a higher star point than the equipped item, or an equal star point from a different
	/// base equip (or when nothing is equipped).
	/// </summary>
	public bool IsExistEquipableItem(AccountGameCharacter char_data, CommonDefine.ItemType type, AccountGameCharacterItem equiped_data) {
		int curr_star = equiped_data.StarPoint;
		foreach (var info in this.m_dictItemInfo) {
			ItemInfo item_info = info.Value;
			if (item_info.EquipCharacterSrl > 0) {
				continue;
			}

			BaseCommon.BaseEquip_List item_data;
			MonoSingleton<XtsDataManager>.Instance.TryGetItem(item_info.ItemKey, out item_data);
			if (item_data == null) {
				continue;
			}

			if (item_data.EquipSlot == (int) type) {
				int target_star = AccountGameCharacterItem.GetStarPoint(char_data, item_data.Id, item_info.Enchant);
				if (curr_star < target_star) {
					return true;
				} else if (curr_star == target_star) {
					if (equiped_data.BaseEquip != null && equiped_data.BaseEquip.Id == item_data.Id) {
						continue;
					}

					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Walks enchant levels from 0 and stops at the first level whose cumulative EquipExpSum
	/// exceeds total_exp. Example: level EquipExp 100 and 200 give sums 100 and 300. A total of 150
	/// skips level 0, then sets curr_max_exp to 200 and curr_exp to 150-(300-200)=50, and returns
	/// 1. If total_exp reaches every sum, it returns EquipEnchantMax and both outs stay 0.
	/// </summary>
	public int GetExpValues(BaseCommon.BaseEquip_List item_data, float total_exp, out float curr_exp, out int curr_max_exp) {
		curr_exp = curr_max_exp = 0;
		int grade = item_data.EquipEnchantMax;

		{
			BaseCommon.BaseEquip_Effect effect_data;
			for (int i = 0; i < item_data.EquipEnchantMax; ++i) {
				if (MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(item_data.EquipEnchantKey, i, out effect_data) == false) {
					continue;
				}

				if (total_exp >= effect_data.EquipExpSum) {
					continue;
				}

				curr_max_exp = effect_data.EquipExp;
				curr_exp = total_exp - (effect_data.EquipExpSum - effect_data.EquipExp);
				grade = i;
				break;
			}
		}

		return grade;
	}

	public int GetMaxTotalExp(BaseCommon.BaseEquip_List item_data) {
		BaseCommon.BaseEquip_Effect effect_data;
		if (MonoSingleton<XtsDataManager>.Instance.TryGetItemEffect(item_data.EquipEnchantKey, item_data.EquipEnchantMax - 1, out effect_data) == false) {
			return 0;
		}

		return effect_data.EquipExpSum;
	}

	public bool IsMixable(long srl, bool check_grade) {
		if (this.m_dictItemInfo.ContainsKey(srl) == false) {
			return false;
		}

		ItemInfo info = this.m_dictItemInfo[srl];
		BaseCommon.BaseEquip_List item_data;
		bool result = MonoSingleton<XtsDataManager>.Instance.TryGetItem(info.ItemKey, out item_data);
		if (result == false) {
			return false;
		}
		if (info.Enchant != item_data.EquipEnchantMax) {
			return false;
		}
		if (check_grade && (int) CommonDefine.max_equip_grade == info.Grade) {
			return false;
		}
		return true;
	}

	public bool GetItemCost(long material_srl, out int enchant_value, out int cost) {
		enchant_value = 0;
		cost = 0;

		if (this.m_dictItemInfo.ContainsKey(material_srl) == false) {
			return false;
		}

		ItemInfo info = this.m_dictItemInfo[material_srl];
		BaseCommon.BaseEquip_List item_data;
		bool result = MonoSingleton<XtsDataManager>.Instance.TryGetItem(info.ItemKey, out item_data);
		if (result == false) {
			return false;
		}

		// Only CostType 2 yields a cost. Example: EquipExp 50 and Exp 100 give 50+80=130.
		// CostValue 1000, CostRate 1 and Enchant 2 give 1000*1.4=1400. Both results are truncated
		// to int.
		if (item_data.CostType == 2) {
			enchant_value = (int) (item_data.EquipExp + info.Exp * 0.8f);
			cost = (int) (item_data.CostValue * (item_data.CostRate + info.Enchant * 0.2f));
			return true;
		}

		return false;
	}

	public int GetTotalItemCount() {
		return this.m_dictItemInfo.Count;
	}

	public List<ItemInfo> GetItemList() {
		return new List<ItemInfo>(this.m_dictItemInfo.Values);
	}

	public bool IsEquiped(long serial) {
		ItemInfo found = GetItemList().Find((ItemInfo r) => { return r.ItemSrl == serial; });
		return (found != null && found.EquipCharacterSrl != 0);
	}

	public bool GetTutorialItemEquip() {
		return (GetItemList().Find((ItemInfo r) => { return r.EquipCharacterSrl == 0; }) != null);
	}
}
