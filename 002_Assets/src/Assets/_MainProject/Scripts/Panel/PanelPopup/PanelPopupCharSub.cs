/*
 * Base for the character popup's sub-views. Static fields hold the state every sub-view shares
 * (selected character, team slot, swap and equip callbacks, selected equipment item, active view
 * type and three inventory sort keys), so one panel can set them and another can read them. When a
 * sub-view comes in, it renders the selected character through OnUpdateData and subscribes to
 * PanelPopupCharacter.eventUpdateCharData; it unsubscribes on the way out. The back button asks
 * PanelPopupCharacter to change to the previous view. The subclasses are a detail view that routes
 * equipment slot clicks, a top-bar view and a costume view.
 */
using UnityEngine;

public class PanelPopupCharSub : UIPopupPanel
{
	[SerializeField]
	private UnityEngine.GameObject btnBack;
	
	public static System.Action<long> eventEquip;

	protected static AccountGameCharacter selectedCharacter;
	protected static byte teamIndex;
	protected static bool isChangePos;
    protected static RCommon.ItemInfo selectedItem;
	
	public static PanelPopupCharacter.eViewType activatedViewType;
    public static System.Action<long> eventSwap = null;
	protected static int invenSortType1;
	protected static int invenSortType2;
	protected static int invenSortType3;

	public static void SaveInvenSortType(int sort1, int sort2, int sort3)
	{
		invenSortType1 = sort1;
		invenSortType2 = sort2;
		invenSortType3 = sort3;
	}

	public static void LoadInvenSortType(out int sort1, out int sort2, out int sort3)
	{
		sort1 = invenSortType1;
		sort2 = invenSortType2;
		sort3 = invenSortType3;
	}

	public static void SetPopupViewState(PanelPopupCharacter.eViewType view_type)
	{
		activatedViewType = view_type;
	}

	/// <summary>
	/// Compared by reference. Because selectedCharacter starts as null, passing null before any
	/// selection also returns false.
	/// </summary>
	public static bool SetGameCharacter(AccountGameCharacter data)
	{
		if (data == selectedCharacter)
		{
			return false; // 이전의 캐릭터 데이터와 동일
		}

		selectedCharacter = data;
		return true;
	}

	protected static void SetSelectEquipSlot(RCommon.ItemInfo item_info)
	{
		selectedItem = item_info;
	}

	public static RCommon.ItemInfo GetSelectItem()
	{
		return selectedItem;
    }

	/// <summary>
	/// Stores the team slot, the two callbacks and the position flag together; ClearData undoes
	/// only some of these.
	/// </summary>
	public static void SetData(byte team_index, System.Action<long> event_swap, System.Action<long> event_equip, bool is_change_pos)
	{
		teamIndex = team_index;
		eventSwap = event_swap;
		eventEquip = event_equip;
		isChangePos = is_change_pos;
	}

	/// <summary>
	/// Resets the callbacks and the selected character, and sets teamIndex to byte.MaxValue.
	/// selectedItem, isChangePos, activatedViewType and the sort keys keep their values.
	/// </summary>
	public static void ClearData()
	{
		eventSwap = null;
		eventEquip = null;
		selectedCharacter = null;
		teamIndex = byte.MaxValue;
	}

	/// <summary>
	/// btnBack is optional. Because this Awake is private, OnAwaken is the hook where subclasses
	/// add their own setup.
	/// </summary>
	private void Awake()
	{
		if (btnBack != null)
		{
			UIEventListener.Get(btnBack).onClick = OnClickFunction;
		}

		OnAwaken();
	}
	
	protected virtual void OnAwaken() {}

	protected override void OnIn(bool isFisrtCall)
	{
 		base.OnIn(isFisrtCall);
		// Renders the current shared selection first, then listens for later updates. OnOut
		// removes the same handler, so a sub-view that has gone out no longer redraws.
		OnUpdateData(selectedCharacter);
		PanelPopupCharacter.eventUpdateCharData += OnUpdateData;
	}
	
	protected override void OnOut()
	{
		base.OnOut();
		PanelPopupCharacter.eventUpdateCharData -= OnUpdateData;
		
	}

	protected virtual void OnUpdateData(AccountGameCharacter data)
	{
	}

	private void OnClickFunction(GameObject obj)
	{
		if (obj == btnBack)
		{
			OnClickBack();
		}
	}

	protected virtual void OnClickBack()
	{
		Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.Prev);
	}
}

public class PanelPopupCharSubDetail : PanelPopupCharSub
{
	[SerializeField]
	private UIObjectSimpleCharStatWithEquip scriptCharStat;
	[SerializeField]
	private UILabel labelSchedule;
	[SerializeField]
	private UIObjectEquipStats scriptItemOptions;

	protected override void OnAwaken()
	{}

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		PanelPopupCharacter.eventEquipSlotSelected += OnEquipSlotSelected;
		// Each entry into the detail view resets all three shared inventory sort keys to 0.
		SaveInvenSortType(0, 0, 0);
	}

	protected override void OnOut()
	{
		base.OnOut();
		scriptItemOptions.Clear();
		PanelPopupCharacter.eventEquipSlotSelected -= OnEquipSlotSelected;
	}

	protected override void OnUpdateData(AccountGameCharacter target)
	{
		base.OnUpdateData(target);
		scriptCharStat.SetData(target);
		scriptItemOptions.SetData(target);

		System.Collections.Generic.List<string> types;
		MonoSingleton<XtsDataManager>.Instance.TryGetScheduleTypeText(target.GradeLevel, out types);

		// Example: types ["A","B","C"] builds "A,B,C". Each entry is appended, and a comma follows
		// only when another entry remains. The loop is reached only when Count > 0, so types[0]
		// exists.
		if (types.Count > 0)
		{
			System.Text.StringBuilder scheduleTypeString = new System.Text.StringBuilder();

			{
				int i = 0, cnt = types.Count;
				while (true)
				{
					scheduleTypeString.Append(types[i++]);
					if (i >= cnt) break;
					scheduleTypeString.Append(",");
				}
			}

			// The schedule reward for the character's GradeLevel fills the second argument of the
			// "ScheduleDetail" text, after the joined type list.
			int scheduleReward = MonoSingleton<XtsDataManager>.Instance.GetScheduleReward(target.GradeLevel);
			labelSchedule.text = Localization.Get("ScheduleDetail", scheduleTypeString.ToString(), scheduleReward);
		}
		else
		{
			labelSchedule.text = string.Empty;
		}
    }
	
	private void OnEquipSlotSelected(CommonDefine.ItemType type, RCommon.ItemInfo item_data)
	{
		// The equipment slot event is static, so a click is ignored unless this panel currently
		// has focus.
		if (!IsFocus) return;

		// Reads the shared selectedCharacter, so a character must be selected before a slot click
		// reaches here. An equipped item opens its detail view.
		AccountGameCharacterItem equipedItem = selectedCharacter.GetAccountGameCharacterItem(type);

		if (equipedItem == null || equipedItem.IsEquip == false) // 보유 하고 있는 아이탬 중 착용 가능한 아이탬 선택
		{
			Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharInven);
		}
		else
		{
			Utility.SafeInvoke(PanelPopupCharacter.eventChangeView, PanelPopupCharacter.eViewType.CharEquipDetail);
		}
	}

	private void OnClickFunction(GameObject obj)
	{
	}
}

public class PanelPopupCharSubBar : PanelPopupCharSub
{
    [SerializeField]
    private PanelBarTop panelBarTop;

    /// <summary>
    /// Does not call base.OnIn, so this view neither renders the selected character nor subscribes
    /// to eventUpdateCharData; it only starts the top bar.
    /// </summary>
    protected override void OnIn(bool isFirstCall)
    {
        panelBarTop.Play();
    }
}

/// <summary>
/// Declares serialized widget references only; all behavior comes from PanelPopupCharSub.
/// </summary>
public class PanelPopupCharSubCostume : PanelPopupCharSub
{
	[SerializeField]
	private GameObject btnBuyLock;
	[SerializeField]
	private UIObjectMoney scriptBuyLockCost;
	[SerializeField]
	private GameObject btnBuy;
	[SerializeField]
	private UIObjectMoney scriptBuyCost;
	[SerializeField]
	private GameObject btnEquip;
	[SerializeField]
	private GameObject objEquiped;

	[SerializeField]
	private CustomUIWrapContent wrapcontent;
	[SerializeField]
	private UIObjectStatStarPoint scriptStarPoint;
	[SerializeField]
	private UIObjectStat[] scriptTotalStats;
	[SerializeField]
	private UIObjectCostumeInfo scriptSelectdCostumeInfo;

	[SerializeField]
	private UILabel labelSelectedState;
}
