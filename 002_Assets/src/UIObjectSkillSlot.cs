/*
 * Drives one skill row in a character's skill panel. SetData stores the skill and character level,
 * then RefreshData fills the info widget, the gold cost of the next grade and the skill-point
 * label. While enabled, each Timer tick redraws the point count and recharge countdown. It also
 * swaps between the upgrade button, shown when points remain, and the charge button, shown at zero
 * points. Clicks are checked here against lock state, grade-up rules and cash balance. They are
 * only passed outward through eventUpgradeSkill or eventBuySkillPoint, so the upgrade or purchase
 * itself is left to the subscriber.
 */
using System;
using UnityEngine;

public class UIObjectSkillSlot : MonoBehaviour
{
	[SerializeField]
	private UIObjectSkillInfo scriptSkillInfo;

	[SerializeField]
	private UILabel labelPoint;

	[SerializeField]
	private GameObject objSkillPointAlram;

	[SerializeField]
	private UIObjectOnOffUserLock scriptUpgrade;

	[SerializeField]
	private UILabel labelMoney;

	[SerializeField]
	private UIObjectOnOffUserLock scriptChargePoint;

	[SerializeField]
	private GameObject objUpgradeEff;

	[SerializeField]
	private UIObjectMoney scriptMoney;

	private AccountGameCharacterSkill m_targetSkill;

	private int m_characterLevel;

	public Action eventUpgradeSkill;

	public Action eventBuySkillPoint;

	private void Awake()
	{
		// Both buttons share one handler, which tells them apart by comparing the clicked object
		// with each BtnObj.
		UIEventListener.Get(scriptUpgrade.BtnObj).onClick = OnClickFunction;
		UIEventListener.Get(scriptChargePoint.BtnObj).onClick = OnClickFunction;
		// The same config value is handed to both lock wrappers, so the two buttons share one
		// unlock threshold.
		int gameConfigValueInt = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("CharSkillLevelUpLevel");
		scriptUpgrade.SetData(gameConfigValueInt);
		scriptChargePoint.SetData(gameConfigValueInt);
	}

	private void OnEnable()
	{
		// Paired with the unsubscribe in OnDisable, so a hidden slot stops redrawing and is not
		// left attached to the static event.
		Timer.eventUpdateTime += OnUpdateTime;
	}

	private void OnDisable()
	{
		Timer.eventUpdateTime -= OnUpdateTime;
	}

	public void SetData(int characterLevel, AccountGameCharacterSkill data)
	{
		m_targetSkill = data;
		m_characterLevel = characterLevel;
		// Hides any upgrade effect left from the previously shown skill before redrawing.
		SetSkillUpgradeEff(false);
		RefreshData();
	}

	public void Clear()
	{
		m_targetSkill = null;
		m_characterLevel = 0;
	}

	public void RefreshData()
	{
		scriptSkillInfo.SetData(m_targetSkill);
		scriptChargePoint.Refresh();
		scriptUpgrade.Refresh();
		int value;
		// Cost is looked up for the next grade, SkillGrade + 1. If no entry exists, the money
		// widget keeps its previous value. This call requires m_targetSkill to be set, so it must
		// not run after Clear.
		bool flag = MonoSingleton<XtsDataManager>.Instance.TryGetSkillLevelupCost(m_targetSkill.SkillGrade + 1, out value);
		if (flag)
		{
			scriptMoney.SetData(CommonDefine.MoneyType.Gold, value);
		}
		// Runs the tick handler once right away, so the label and buttons are correct without
		// waiting for the next timer update.
		OnUpdateTime();
	}

	private void OnUpdateTime()
	{
		Timer.STAMINA_DATA staminaData = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.SKILL_POINT);
		// At full stock only the count is shown; otherwise the countdown to the next point is
		// appended in MS format.
		if (staminaData.currentCount == staminaData.maxCount)
		{
			labelPoint.text = Localization.Get("PanelPopupSkillPoint", staminaData.currentCount);
		}
		else
		{
			labelPoint.text = $"{Localization.Get("PanelPopupSkillPoint", staminaData.currentCount)} {MonoSingleton<Timer>.Instance.ConvertTime(Localization.Get("PanelPopupSkillPoint_Time"), Timer.TIME_TYPE.SKILL_POINT, Timer.TIME_FORMAT_TYPE.MS)}";
		}
		RefreshBtnState();
	}

	private void RefreshBtnState()
	{
		// Exactly one of the two buttons is visible: upgrade when at least one point remains,
		// charge when points are at 0.
		bool flag = Singleton<AccountManager>.Instance.SkillPoint > 0;
		scriptUpgrade.SetActive(flag);
		scriptChargePoint.SetActive(!flag);
		if (flag)
		{
			// The upgrade button stays visible but disabled when the skill cannot grade up at the
			// stored character level.
			bool flag2 = m_targetSkill.IsGradeUpPossible(m_characterLevel);
			objSkillPointAlram.SetActive(false);
			scriptUpgrade.SetEnable(flag2);
		}
	}

	public void SetSkillUpgradeEff(bool enable)
	{
		objUpgradeEff.SetActive(enable);
	}

	private void OnClickFunction(GameObject obj)
	{
		object param_obj = null;
		if (obj == scriptUpgrade.BtnObj)
		{
			// IsActivated false means the button is level-locked, so a notice with its UnlockLevel
			// is shown instead.
			if (scriptUpgrade.IsActivated)
			{
				if (m_targetSkill.IsGradeUpPossible(m_characterLevel))
				{
					// The effect is hidden before the event is raised, so a subscriber can turn it
					// back on through SetSkillUpgradeEff.
					SetSkillUpgradeEff(false);
					Utility.SafeInvoke(eventUpgradeSkill);
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("SkillUpgradeError"), 2f);
				}
			}
			else
			{
				param_obj = scriptUpgrade.UnlockLevel;
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("UserLevelLock", param_obj), 2f);
			}
		}
		else if (obj == scriptChargePoint.BtnObj)
		{
			if (scriptChargePoint.IsActivated)
			{
				int gameConfigValueInt = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SkillPointMoneyValue");
				int gameConfigValueInt2 = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SkillPointValue");
				// The price is SkillPointMoneyValue in cash for SkillPointValue points, and both
				// numbers go into the confirmation text. Without enough cash, the dialog offers a
				// move to the shop instead.
				bool flag = Singleton<AccountManager>.Instance.IsBuyPossible(CommonDefine.MoneyType.Cash, gameConfigValueInt);
				if (flag)
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("BuySkillPointTitle"), Localization.Get("BuySkillPoint", gameConfigValueInt, gameConfigValueInt2), PanelPopupMsgBox.BtnType.OkCancel, OnBuyPoint, null);
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, OnEventGoShop, null);
				}
			}
			else
			{
				param_obj = scriptChargePoint.UnlockLevel;
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("UserLevelLock", param_obj), 2f);
			}
		}
	}

	private void OnBuyPoint()
	{
		Utility.SafeInvoke(eventBuySkillPoint);
	}

	private void OnEventGoShop()
	{
		// Opens the store popup preset to the cash menu.
		PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
		panel.SetStoreType = CommonDefine.StoreMenuType.Cash;
		UIPopupPanelManager.PlayPopup(panel);
	}
}
