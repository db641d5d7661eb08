/*
 * Shows the reward effects of one VIP grade at a time, with next and previous buttons stepping the
 * grade between 1 and 15. SetData activates the view, starts at the account's VIP grade (or 1 when
 * it is 0) and calls RefreshViplist. RefreshViplist lays the grade's effects out two per slot in
 * gridSlot. Slots are cloned from a hidden template and kept in m_listSlot, so later refreshes
 * reuse them and add slots only when a grade needs more.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelPopupVIPRewardInfo : MonoBehaviour
{
    public UILabel labelHead;
    public UISprite spriteVIP;
    public GameObject btnNext;
    public GameObject btnPrev;
    public UIScrollView scrollViewHead;
    public UIGrid gridSlot;
    public UIObjectVIPInfoSlot uiobjectVipInfoSlot;

    int m_CurrentVipGrade;
    int m_maxVipGrade;
    int m_minVipGrade = 1;

    /// <summary>
    /// Slot instances created so far, in grid order; the list never shrinks, and surplus slots are
    /// deactivated instead.
    /// </summary>
    List<UIObjectVIPInfoSlot> m_listSlot = new List<UIObjectVIPInfoSlot>();
    void Awake()
    {
        UIEventListener.Get(btnNext).onClick = OnClickFunction;
        UIEventListener.Get(btnPrev).onClick = OnClickFunction;
    }

    public void SetData()
    {
        gameObject.SetActive(true);

        Init();

        BaseCommon.BaseVip baseVipData = MonoSingleton<XtsDataManager>.Instance.GetVipID(m_CurrentVipGrade);
        int effectCount = MonoSingleton<XtsDataManager>.Instance.GetVipRewardBuffMaxCount();
        RefreshViplist(m_CurrentVipGrade);
    }

    private void Init()
    {
        if (uiobjectVipInfoSlot.gameObject.activeSelf)
        {
            // The template is only cloned, never shown itself.
            uiobjectVipInfoSlot.gameObject.SetActive(false);
        }
        m_maxVipGrade = 15;
        labelHead.text = Localization.Get("PanelPopupVIPRewardInfo_VIP_HEAD");
        // Grade 0 maps to 1, so the page starts no lower than m_minVipGrade.
        m_CurrentVipGrade = Singleton<AccountManager>.Instance.GetVipGrade > 0 ? Singleton<AccountManager>.Instance.GetVipGrade : 1;
    }

    void RefreshViplist(int vipGrade)
    {
        spriteVIP.spriteName = CommonDefine.VIP_GRADE_TYPE[vipGrade];

        List<XtsDataManager.VipInfo> lst;
        // When no info exists for the grade, only the badge changes and the slots keep their
        // previous contents.
        if (MonoSingleton<XtsDataManager>.Instance.TryGetVipInfo(vipGrade, out lst))
        {
            if (m_listSlot.Count > 0)
            {
                int idx = 0;
                // Each slot takes two consecutive entries, so the loop advances i one extra step
                // after a pair. Example: five entries fill slots 0 to 2 with (0,1), (2,3) and 4
                // alone; any slot left at index 3 or above from an earlier grade is then
                // deactivated.
                for (int i = 0; i < lst.Count; i++)
                {
                    if (idx >= m_listSlot.Count)
                        m_listSlot.Add(CreateVIPInfoSlot(i));
                    m_listSlot[idx].gameObject.SetActive(true);
                    if (i + 1 < lst.Count)
                    {
                        m_listSlot[idx].SetData(
                            lst[i].effectDesc,
                            lst[i].effectCount,
                            lst[i + 1].effectDesc,
                            lst[i + 1].effectCount,
                            lst[i].effectType,
                            lst[i + 1].effectType);
                        idx++; i++;
                    }
                    else
                    {
                        // A lone last entry gets an empty second description, a zero count and its
                        // own effect type repeated.
                        m_listSlot[idx].SetData(
                            lst[i].effectDesc,
                            lst[i].effectCount,
                            string.Empty,
                            0,
                            lst[i].effectType,
                            lst[i].effectType);
                        idx++;
                    }
                }
                for (int j = idx; j < m_listSlot.Count; j++)
                    m_listSlot[j].gameObject.SetActive(false);
                gridSlot.Reposition();
            }
            else
            {
                // First fill: one new slot per pair of entries, named by the index of its first
                // entry.
                for (int i = 0; i < lst.Count; i++)
                {
                    UIObjectVIPInfoSlot objVipInfoslot = CreateVIPInfoSlot(i);
                    m_listSlot.Add(objVipInfoslot);
                    if (i + 1 < lst.Count)
                    {
                        objVipInfoslot.SetData(
                            lst[i].effectDesc,
                            lst[i].effectCount,
                            lst[i + 1].effectDesc,
                            lst[i + 1].effectCount,
                            lst[i].effectType,
                            lst[i + 1].effectType);
                        i++;
                    }
                    else
                    {
                        objVipInfoslot.SetData(
                            lst[i].effectDesc,
                            lst[i].effectCount,
                            string.Empty,
                            0,
                            lst[i].effectType,
                            lst[i].effectType);
                    }
                }
            }

        }
    }

    UIObjectVIPInfoSlot CreateVIPInfoSlot(int vipEffectID)
    {
        // NGUITools.AddChild parents the copy under the grid, so Reposition arranges it with the
        // others.
        GameObject gobj = NGUITools.AddChild(gridSlot.gameObject, uiobjectVipInfoSlot.gameObject);
        UIObjectVIPInfoSlot slot = gobj.GetComponent<UIObjectVIPInfoSlot>();
        slot.gameObject.name = vipEffectID.ToString();
        slot.gameObject.SetActive(true);
        return slot;
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnNext)
        {
            // Stepping stops at 15 going up and at m_minVipGrade going down; the grade changes
            // before the refresh reads it.
            if (m_CurrentVipGrade < m_maxVipGrade)
            {
                RefreshViplist(++m_CurrentVipGrade);
            }
        }
        else if (go == btnPrev)
        {
            if (m_CurrentVipGrade > m_minVipGrade)
            {
                RefreshViplist(--m_CurrentVipGrade);
            }
        }
       
    }
}
