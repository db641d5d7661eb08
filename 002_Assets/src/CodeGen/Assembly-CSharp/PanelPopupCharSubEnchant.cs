/*
 * Runs the popup where the selected equipment item is enchanted by feeding it material items. The
 * totals (m_nTotalExp, m_nCost) change as materials are added or removed, and a coroutine animates
 * m_fCurrExp toward the new total. Each animation step recomputes the predicted enchant level and
 * refreshes the next-stat preview. Pressing the enchant button sends the target and material
 * serials to the server. A successful reply clears the materials, reloads everything from the
 * selected item and plays the enchant animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BaseCommon;
using static CommonDefine;
using RCommon;
using UnityEngine;

public class PanelPopupCharSubEnchant : PanelPopupCharSub
{
	[SerializeField]
	private UILabel labelTargetName;

	[SerializeField]
	private UILabel labelSubTargetName;

	[SerializeField]
	private GameObject objEnchantMax;

	[SerializeField]
	private UIObjectItem scriptItem;

	[SerializeField]
	private UIObjectItem scriptSubItem;

	[SerializeField]
	private UIObjectItemStat scriptOrigin;

	[SerializeField]
	private UIObjectItemStat scriptSubOrigin;

	[SerializeField]
	private UIObjectItemStat scriptNext;

	[SerializeField]
	private UISprite sprOriginGauge;

	[SerializeField]
	private UISprite sprNextGauge;

	[SerializeField]
	private UILabel labelCost;

	[SerializeField]
	private UIObjectOnOffUserLock scriptEnchant;

	[SerializeField]
	private GameObject objEnchantEffect;

	[SerializeField]
	private UILabel labelExp;

	[SerializeField]
	private GameObject equipNone;

	[SerializeField]
	private GameObject equipItemSub;

	[SerializeField]
	private Animation aniEnchant;

	[SerializeField]
	private AudioClip audioEnchant;

	private BaseEquip_List m_target_item;

	private List<ItemInfo> m_listSelected = new List<ItemInfo>();

	private int m_nTotalExp;

	private int m_nMaxTotalExp;

	/// <summary>
	/// Exp value currently shown by the gauge; it trails m_nTotalExp while UpdateGauge runs.
	/// </summary>
	private float m_fCurrExp;

	private int m_nCost;

	/// <summary>
	/// Enchant level predicted from the shown exp; it is compared against EquipEnchantMax when
	/// materials are added.
	/// </summary>
	private int m_nEnchantLevel;

	protected override void OnAwaken()
	{
		UIEventListener.Get(scriptEnchant.BtnObj).onClick = OnClickFunction;
		// The button is configured with the game config value "EquipEnchantLevel"; OnClickFunction
		// later reads its IsActivated state and UnlockLevel.
		scriptEnchant.SetData(XtsDataManager.Instance.GetGameConfigValueInt("EquipEnchantLevel"));
	}

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		UpdateData();
		objEnchantEffect.SetActive(false);
		// The success handler is registered here, on every entry into the panel.
		ActionHandlerObject.AddEvent_ItemEnchant(OnResItemEnchant);
	}

	protected override void OnOut()
	{
		base.OnOut();
		m_target_item = null;
		m_nCost = 0;
		m_nTotalExp = 0;
		m_nEnchantLevel = 0;
		objEnchantEffect.SetActive(false);
		m_listSelected.Clear();
		aniEnchant.Stop();
		// Stopping by name works because CalcItemCost starts the coroutine with the same string.
		StopCoroutine("UpdateGauge");
	}

	public void ClearSelected()
	{
		m_listSelected.Clear();
		UpdateData();
	}

	/// <summary>
	/// Returns 0 on success. It returns 1 when the item has no exp/cost entry, 2 when the material
	/// is the target itself, 3 when the predicted level has reached the item's max, and 4 when exp
	/// is already at the cap. Removal skips checks 2 to 4.
	/// </summary>
	public int AddEnchantMaterial(ItemInfo item_data, bool is_add)
	{
		int exp;
		int cost;
		bool item_cost = AccountItemManager.Instance.GetItemCost(item_data.ItemSrl, out exp, out cost);
		if (!item_cost)
		{
			return 1;
		}
		if (is_add)
		{
			if (item_data == PanelPopupCharSub.selectedItem)
			{
				return 2;
			}
			if (m_target_item.EquipEnchantMax <= m_nEnchantLevel)
			{
				return 3;
			}
			if (m_nTotalExp >= m_nMaxTotalExp)
			{
				return 4;
			}
			CalcItemCost(item_data, is_add, exp, cost);
			m_listSelected.Add(item_data);
		}
		else
		{
			CalcItemCost(item_data, is_add, exp, cost);
			m_listSelected.Remove(item_data);
		}
		// The sub slot always previews the most recently selected material.
		if (m_listSelected.Count > 0)
		{
			equipItemSub.SetActive(true);
			equipNone.SetActive(false);
			labelSubTargetName.text = m_listSelected[m_listSelected.Count - 1].Name;
			BaseEquip_List base_data;
			XtsDataManager.Instance.TryGetItem(m_listSelected[m_listSelected.Count - 1].ItemKey, out base_data);
			scriptSubItem.SetData(m_listSelected[m_listSelected.Count - 1], base_data);
			scriptSubOrigin.SetData(m_listSelected[m_listSelected.Count - 1].ItemKey, Convert.ToInt32(m_listSelected[m_listSelected.Count - 1].Enchant));
		}
		else
		{
			equipItemSub.SetActive(false);
			equipNone.SetActive(true);
			labelSubTargetName.text = string.Empty;
		}
		return 0;
	}

	private void UpdateData()
	{
		equipItemSub.SetActive(false);
		equipNone.SetActive(true);
		// Exp restarts from the target's stored exp, so previously selected materials are not
		// counted.
		m_nTotalExp = PanelPopupCharSub.selectedItem.Exp;
		m_fCurrExp = m_nTotalExp;
		m_nCost = 0;
		XtsDataManager.Instance.TryGetItem(PanelPopupCharSub.selectedItem.ItemKey, out m_target_item);
		m_nMaxTotalExp = AccountItemManager.Instance.GetMaxTotalExp(m_target_item);
		labelTargetName.text = m_target_item.EquipName;
		scriptItem.SetData(PanelPopupCharSub.selectedItem, m_target_item);
		scriptOrigin.SetData(PanelPopupCharSub.selectedItem.ItemKey, PanelPopupCharSub.selectedItem.Enchant);
		if (m_target_item.EquipEnchantMax <= PanelPopupCharSub.selectedItem.Enchant)
		{
			objEnchantMax.SetActive(true);
			scriptEnchant.SetActive(false);
		}
		else
		{
			objEnchantMax.SetActive(false);
			scriptEnchant.SetActive(true);
		}
		scriptEnchant.Refresh();
		int next_exp;
		float curr_exp;
		AccountItemManager.Instance.GetExpValues(m_target_item, m_nTotalExp, out curr_exp, out next_exp);
		// When the max total exp is 0, the gauge is set empty without dividing.
		if (m_nMaxTotalExp > 0)
		{
			sprOriginGauge.fillAmount = curr_exp / (float)next_exp;
		}
		else
		{
			sprOriginGauge.fillAmount = 0f;
		}
		// Setting the level to -1 makes UpdateExpUI see a change and call UpdateStat, unless
		// GetExpValues itself returns -1.
		m_nEnchantLevel = -1;
		UpdateExpUI(m_nTotalExp);
		UpdateCost();
	}

	private void CalcItemCost(ItemInfo item, bool add, int exp, int cost)
	{
		if (add)
		{
			m_nCost += cost;
			// The total may pass the max by up to one material's exp. For example, with max 1000,
			// total 900 and exp 300, the total becomes min(1300, 1200) = 1200.
			m_nTotalExp = Mathf.Min(m_nMaxTotalExp + exp, m_nTotalExp + exp);
		}
		else
		{
			m_nCost -= cost;
			// Removal clamps at 0 instead of going negative.
			m_nTotalExp = Mathf.Max(0, m_nTotalExp - exp);
		}
		UpdateCost();
		StopCoroutine("UpdateGauge");
		// Restarting the animation makes it run from the currently shown exp to the new total.
		StartCoroutine("UpdateGauge");
	}

	private void UpdateCost()
	{
		labelCost.text = Localization.Get("Number", m_nCost);
	}

	private void UpdateStat()
	{
		scriptNext.SetData(PanelPopupCharSub.selectedItem.ItemKey, m_nEnchantLevel);
		// The original gauge is visible only while the prediction equals the current enchant
		// level.
		sprOriginGauge.gameObject.SetActive(m_nEnchantLevel == PanelPopupCharSub.selectedItem.Enchant);
	}

	private void UpdateExpUI(float curr_exp)
	{
		int next_exp;
		float base_curr_exp;
		// GetExpValues returns the level that the given exp reaches, plus the exp within that
		// level and the exp that level needs.
		int num = AccountItemManager.Instance.GetExpValues(m_target_item, curr_exp, out base_curr_exp, out next_exp);
		if (m_nEnchantLevel != num)
		{
			m_nEnchantLevel = num;
			UpdateStat();
		}
		scriptItem.SetEnchant((byte)num);
		labelExp.text = Localization.Get("NumberCurMax", base_curr_exp, next_exp);
		if (next_exp > 0)
		{
			sprNextGauge.fillAmount = base_curr_exp / (float)next_exp;
		}
		else
		{
			sprNextGauge.fillAmount = 0f;
		}
	}

	/// <summary>
	/// The gauge is interpolated over 0.5 seconds in roughly 0.03 second steps. For example, going
	/// from 100 to 400, at 0.25 s the rate is 0.5, so the gauge shows 250.
	/// </summary>
	private IEnumerator UpdateGauge()
	{
		float start_time = Time.time;
		float _start_exp = m_fCurrExp;
		while (true)
		{
			float _rate = (Time.time - start_time) / 0.5f;
			if (_rate >= 1f)
			{
				break;
			}
			m_fCurrExp = Mathf.Lerp(_start_exp, m_nTotalExp, _rate);
			UpdateExpUI(m_fCurrExp);
			yield return new WaitForSeconds(0.03f);
		}
		// The final value is set exactly, because the loop exits before the rate reaches 1.
		m_fCurrExp = m_nTotalExp;
		UpdateExpUI(m_nTotalExp);
	}

	private void OnClickFunction(GameObject obj)
	{
		if (obj == scriptEnchant.BtnObj)
		{
			if (scriptEnchant.IsActivated)
			{
				// Clicks are ignored while the success animation plays.
				if (aniEnchant.isPlaying)
				{
					return;
				}
				MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioEnchant);
				// The gold check comes before the material check, so a player without enough gold
				// sees the shop prompt even with nothing selected.
				if (!Singleton<AccountManager>.Instance.IsBuyPossible(MoneyType.Gold, m_nCost))
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, OnEventGoShop, null);
				}
				else if (m_listSelected.Count > 0)
				{
					long[] array = new long[m_listSelected.Count];
					for (int i = 0; i < array.Length; i++)
					{
						array[i] = m_listSelected[i].ItemSrl;
					}
					MonoSingleton<RWebSocketClientManager>.Instance.Request_ItemEnchant(PanelPopupCharSub.selectedItem.ItemSrl, array);
					objEnchantEffect.SetActive(true);
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_Text_Enchant_NoItem"), 2f);
				}
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("UserLevelLock", scriptEnchant.UnlockLevel), 2f);
			}
		}
	}

	protected override void OnClickBack()
	{
		// The panel cannot be closed while the enchant animation is playing.
		if (!aniEnchant.isPlaying)
		{
			base.OnClickBack();
		}
	}

	private void OnEventGoShop()
	{
		PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
		panel.SetStoreType = StoreMenuType.GameMoney;
		UIPopupPanelManager.PlayPopup(panel);
	}

	private void OnResItemEnchant(ItemEnchantNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			m_listSelected.Clear();
			// The target is reloaded from selectedItem, which resets exp, cost and the predicted
			// level.
			UpdateData();
			objEnchantEffect.SetActive(false);
			aniEnchant.Stop();
			aniEnchant.Play();
		}
	}
}
