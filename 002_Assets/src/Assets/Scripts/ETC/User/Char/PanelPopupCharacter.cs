/*
 * Hosts the character popup and swaps its sub-panels by view type. Each view name maps to an
 * ordered list of sub-panel prefab names, which are shown together with this panel as parent.
 * Sub-panels talk back through the static events: eventChangeView moves forward, or back with
 * Prev, through a stack of earlier views, and eventUpdateCharData spreads the current character.
 * The left and right arrows cycle through team members or all active characters, and the character
 * state is shared through PanelPopupCharSub's static calls. Show must be called to set the
 * character and the first view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupCharacter : UIPopupPanel
{
    public enum eViewType
    {
        Prev = -1,
        CharDefault,
        CharDetail,
        CharInven,
        CharEquipDetailnWithInven,
        CharEquipDetail,
        Costume,
        EquipEnchant,
        EquipMix,
    }

    public enum eCharSelectType
    {
        None,
        OnlyTeam,
        All,
    }

    [SerializeField] UIObjectCharacter scriptChar = null;
    [SerializeField] GameObject btnLeft = null;
    [SerializeField] GameObject btnRight = null;
    [SerializeField] GameObject objUpgradeStarPointEff = null;

    /// <summary>
    /// Guards Awaken so the view table and button hooks are set up once, whether Show or Awake runs
    /// first.
    /// </summary>
    bool m_isAwaken = false;
    AccountGameCharacter m_targetChar = null;

    eViewType m_currViewType = eViewType.Prev;
    /// <summary>
    /// Stack of earlier views. Prev pops the last one, and an empty stack closes the popup.
    /// </summary>
    List<eViewType> m_listActivated = new List<eViewType>();

    /// <summary>
    /// Key is the eViewType name. The value lists the sub-panel names shown for that view, in
    /// order.
    /// </summary>
    Dictionary<string, List<string>> m_dicViewTypeSubPanels = new Dictionary<string, List<string>>();
    eCharSelectType m_charSelectType = eCharSelectType.None;
    byte m_teamIndex = 0;

    #region
    /// <summary>
    /// Static, so sub-panels can raise or hear these events without holding a reference to this
    /// panel.
    /// </summary>
    [HideInInspector]
    public static Action<AccountGameCharacter> eventUpdateCharData = null;

    [HideInInspector]
    public static Action<eViewType> eventChangeView = null;

    [HideInInspector]
    public static Action<CommonDefine.ItemType, RCommon.ItemInfo> eventEquipSlotSelected = null;

    [HideInInspector]
    public static Action eventChangeCharacter = null;

    [HideInInspector]
    public static Action<bool> eventStarPointUpgrade = null; 
    #endregion


    void Awake()
    {
        Awaken();
    }

    void Awaken()
    {
        if (m_isAwaken)
        {
            return;
        }
        m_isAwaken = true;

        // Every view starts with PanelPopupCharacterBar, followed by the panels for that view.
        RegisterViewData(eViewType.CharDefault.ToString(),           "PanelPopupCharacterBar", "PanelPopupCharacterInfo");
        RegisterViewData(eViewType.CharDetail.ToString(),           "PanelPopupCharacterBar", "PanelPopupCharacterEquipSlot", "PanelPopupCharacterDetail");
        RegisterViewData(eViewType.CharInven.ToString(),            "PanelPopupCharacterBar", "PanelPopupCharacterEquipSlot", "PanelPopupCharacterEquip");
        RegisterViewData(eViewType.CharEquipDetailnWithInven.ToString(),               "PanelPopupCharacterBar", "PanelPopupCharacterEquipSlot", "PanelPopupCharacterEquip", "PanelPopupCharacterEquipInfo");
        RegisterViewData(eViewType.CharEquipDetail.ToString(),      "PanelPopupCharacterBar", "PanelPopupCharacterEquipSlot", "PanelPopupCharacterEquipInfo");
        RegisterViewData(eViewType.Costume.ToString(),           "PanelPopupCharacterBar", "PanelPopupCharacterCostume");
        RegisterViewData(eViewType.EquipEnchant.ToString(), "PanelPopupCharacterBar", "PanelPopupCharacterEquipEnchant", "PanelPopupCharacterEquip");
        RegisterViewData(eViewType.EquipMix.ToString(),     "PanelPopupCharacterBar", "PanelPopupCharacterEquipGradeUp", "PanelPopupCharacterEquip");

        
        UIEventListener.Get(btnLeft).onClick = OnClickFunction;
        UIEventListener.Get(btnRight).onClick = OnClickFunction;
    }

    void OnEnable()
    {
        // Handlers are attached only while enabled and removed in OnDisable, so a disabled panel
        // ignores the events.
        eventUpdateCharData += OnEventUpdateData;

        eventChangeView += OnEventChangeView;
        eventStarPointUpgrade += OnEventStarPointUpgrade;
    }

    void OnDisable()
    {
        eventUpdateCharData -= OnEventUpdateData;

        eventChangeView -= OnEventChangeView;
        eventStarPointUpgrade -= OnEventStarPointUpgrade;
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        objUpgradeStarPointEff.SetActive(false);
        // Called directly so the character display refreshes even when SetCharacter saw no change.
        OnEventUpdateData(m_targetChar);
    }

    protected override void OnFocus()
    {
        base.OnFocus();

        if (m_targetChar != null)
        {
            // Re-broadcasts the current character so every subscribed sub-panel refreshes when
            // focus returns.
            Utility.SafeInvoke<AccountGameCharacter>(eventUpdateCharData, m_targetChar);
        }
    }
    protected override void OnOut()
    {
        base.OnOut();
    }

    public void Show(eViewType type, long char_srl, bool enable_change_pos,
        eCharSelectType select_type, byte team_index,
        Action<long> event_swap = null, Action<long> event_equip = null)
    {
        // Show can arrive before Awake, so the view table is built here if it is still empty.
        Awaken();

        m_teamIndex = team_index;
        m_charSelectType = select_type;

        // Team, callbacks and the position-change flag go into PanelPopupCharSub's shared state
        // before the character is set.
        PanelPopupCharSub.SetData(team_index, event_swap, event_equip, enable_change_pos);

        SetCharacter(char_srl);

        // Sub-panels are first told Prev, then the requested view through SetView.
        m_currViewType = eViewType.Prev;
        PanelPopupCharSub.SetPopupViewState(m_currViewType);

        SetView(type, false);
    }

    void Clear()
    {
        m_targetChar = null;
        PanelPopupCharSub.ClearData();
    }
    void SetCharacter(long char_srl)
    {
        // m_targetChar is filled through the out parameter. Listeners are told only when
        // PanelPopupCharSub reports a different character.
        Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(char_srl, out m_targetChar);
        var isChanged = PanelPopupCharSub.SetGameCharacter(m_targetChar);
        if (isChanged)
        {
            Utility.SafeInvoke<AccountGameCharacter>(eventUpdateCharData, m_targetChar);
        }
    }

    UIPopupPanel[] GetShowPopupList(string key, bool add_main)
    {
        if (!m_dicViewTypeSubPanels.ContainsKey(key))
        {
            // Unregistered keys give null instead of an array.
            return null;
        }

        int count = m_dicViewTypeSubPanels[key].Count;
        // With add_main, this panel is appended last, e.g. 3 sub-panels give an array of 4 with
        // this at index 3.
        UIPopupPanel[] values = new UIPopupPanel[add_main == false ? count : count + 1];
        for (int i = 0; i < count; i++)
        {
            var panel = MonoSingleton<PopupUI>.Instance.GetPanel(m_dicViewTypeSubPanels[key][i]);
            values[i] = panel;
        }

        if (add_main)
        {
            values[count] = this;
        }

        return values;
    }

    void SetView(eViewType type, bool move_back_state)
    {
        m_currViewType = type;

        // The left and right arrows appear only in CharDefault, CharDetail and CharInven.
        switch (type)
        {
            case eViewType.CharDefault:
            case eViewType.CharDetail:
            case eViewType.CharInven:
                btnLeft.SetActive(true);
                btnRight.SetActive(true);
                break;
            default:
                {
                    btnLeft.SetActive(false);
                    btnRight.SetActive(false);
                }
                break;
        }

        PanelPopupCharSub.SetPopupViewState(type);

        ShowViewTypePopups(move_back_state);
    }
    void ShowViewTypePopups(bool move_back_state)
    {
        string key = m_currViewType.ToString();

        if (!m_dicViewTypeSubPanels.ContainsKey(key))
        {
            return;
        }

        if (m_dicViewTypeSubPanels[key].Count > 0)
        {
            // Moving forward opens the view's sub-panels under this panel. Moving back calls
            // Play(null) instead.
            if (!move_back_state)
            {
                var values = GetShowPopupList(key, false);
                UIPopupPanelManager.PlayPopup(this, values);
            }
            else
            {
                UIPopupPanelManager.Play(null);
            }
        }
        else
        {
            if (!move_back_state)
            {
                UIPopupPanelManager.PlayPopup(this);
            }
            else
            {
                UIPopupPanelManager.Play(null);
            }
        }
    }

    void RegisterViewData(string key, params string[] data)
    {
        // Registering a key again replaces its earlier list.
        if (m_dicViewTypeSubPanels.ContainsKey(key))
        {
            m_dicViewTypeSubPanels.Remove(key);
        }
        m_dicViewTypeSubPanels.Add(key, new List<string>(data));
    }

    void ChangeCharacter(bool is_left)
    {
        objUpgradeStarPointEff.SetActive(false);
        Utility.SafeInvoke(eventChangeCharacter);

        // If the current character is not in the team, newIndex stays 0 and the first member is
        // picked. With 3 members, going left from index 0 gives −1, which wraps to 2.
        if (m_charSelectType == eCharSelectType.OnlyTeam)
        {
            int newIndex = 0;
            var targetChars = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(m_teamIndex);
            for (int i = 0, n = targetChars.Length; i < n; i++)
            {
                if (targetChars[i] == m_targetChar)
                {
                    newIndex = is_left ? i - 1 : i + 1;
                    break;
                }
            }

            if (newIndex < 0)
            {
                newIndex = targetChars.Length - 1;
            }
            else if (newIndex >= targetChars.Length)
            {
                newIndex = 0;
            }

            SetCharacter(targetChars[newIndex].CharacterSrl);
        }
        else
        {
            // Used for both All and None. Active characters are sorted by ascending GradeLevel,
            // and nothing changes if the current character is not among them.
            List<AccountGameCharacter> targetChars = Singleton<AccountGameCharacterManager>.Instance.GetGameCharacters().FindAll(delegate (AccountGameCharacter r) { return r.IsActive == true; });
            if (targetChars.Contains(m_targetChar))
            {
                targetChars.Sort(delegate (AccountGameCharacter left, AccountGameCharacter right) { return left.GradeLevel.CompareTo(right.GradeLevel); });
                var newIndex = targetChars.IndexOf(m_targetChar);
                newIndex = is_left ? newIndex - 1 : newIndex + 1;
                if (newIndex < 0)
                {
                    newIndex = targetChars.Count - 1;
                }
                else if (newIndex >= targetChars.Count)
                {
                    newIndex = 0;
                }

                SetCharacter(targetChars[newIndex].CharacterSrl);
            }
        }
    }

    void OnClickFunction(GameObject obj)
    {
        if (obj == btnLeft)
        {
            ChangeCharacter(true);
        }
        else if (obj == btnRight)
        {
            ChangeCharacter(false);
        }
    }

    void OnEventUpdateData(AccountGameCharacter target)
    {
        scriptChar.SetData(target);
    }

    void OnEventStarPointUpgrade(bool is_upgraded)
    {
        if (is_upgraded)
        {
            // Turned off and on again so the effect restarts even if it is already showing.
            objUpgradeStarPointEff.SetActive(false);
            objUpgradeStarPointEff.SetActive(true);
        }
        else
        {
            objUpgradeStarPointEff.SetActive(false);
        }
    }

    void OnEventChangeView(eViewType type)
    {
        if (type == eViewType.Prev)
        {
            // Pops the last view, closes the current level with that view's panels plus this one,
            // and goes back without pushing.
            if (m_listActivated.Count > 0)
            {
                int lastIndex = m_listActivated.Count - 1;
                eViewType viewType = m_listActivated[lastIndex];
                m_listActivated.RemoveAt(lastIndex);

                UIPopupPanelManager.CloseCurrLevel(GetShowPopupList(viewType.ToString(), true));
                SetView(viewType, true);
            }
            else
            {
                // No earlier view is left, so the whole level is closed and the character is
                // cleared.
                UIPopupPanelManager.CloseCurrLevel(null);
                Clear();
            }
        }
        else
        {
            // A request for the view already shown is ignored, so the stack gets no duplicate
            // entry.
            if (m_currViewType == type)
            { 
                return;
            }

            // The current view is pushed before switching, so Prev can come back to it.
            m_listActivated.Add(m_currViewType);
            SetView(type, false);
        }
    }
}
