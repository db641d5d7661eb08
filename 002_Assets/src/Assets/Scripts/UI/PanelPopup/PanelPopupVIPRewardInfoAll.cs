/*
 * Builds a table of VIP rewards: one header cell in gridRewardHead for each effect of VIP grade 1,
 * and one value row in gridRewardValue for each grade from 1 to 15 that has info. Cells are cloned
 * from template objects on the first SetData and kept in lists. Later calls rewrite the existing
 * cells instead of creating new ones, and both grids are repositioned after each pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelPopupVIPRewardInfoAll : MonoBehaviour
{
    public UILabel labelHead;
    public UIObjectVipRewardAllHead uiobjRewardHead;
    public UIObjectVipRewardAllValue uiobjRewardValue;
    public UIGrid gridRewardHead;
    public UIGrid gridRewardValue;

    List<UIObjectVipRewardAllHead> m_listUiObjectRewardAllHeade = new List<UIObjectVipRewardAllHead>();
    List<UIObjectVipRewardAllValue> m_listUIObjectVipRewardAllValue = new List<UIObjectVipRewardAllValue>();

    /// <summary>
    /// Grade whose effect list supplies the column headers.
    /// </summary>
    int m_DefaultVip = 1;

    public void SetData()
    {
        gameObject.SetActive(true);
        SetVipAllHead();
        SetVipAllValue();
    }
    void SetVipAllHead()
    {
        List<XtsDataManager.VipInfo> lst;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetVipInfo(m_DefaultVip, out lst))
        {
            // On reuse, header i is rewritten with the description of effect i from grade 1's
            // list.
            if(m_listUiObjectRewardAllHeade.Count > 0)
            {
                for(int i = 0; i < m_listUiObjectRewardAllHeade.Count; i++)
                {
                    m_listUiObjectRewardAllHeade[i].SetData(lst[i].effectDesc);
                }
            }
            else
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    UIObjectVipRewardAllHead objReward = CrateUiobjRewardHead();
                    m_listUiObjectRewardAllHeade.Add(objReward);
                    objReward.SetData(lst[i].effectDesc);
                }
            }
        }
        gridRewardHead.Reposition();
    }
    void SetVipAllValue()
    {
        // Grades are looked up as i + 1, so rows cover 1 to 15; a grade without info gets no row
        // on the first build.
        int VipMaxCount = 15;
        List<XtsDataManager.VipInfo> lst;
        if (m_listUIObjectVipRewardAllValue.Count > 0)
        {
            for (int i = 0; i < VipMaxCount; i++)
            {
                if (MonoSingleton<XtsDataManager>.Instance.TryGetVipInfo(i + 1, out lst))
                {
                    // Reuse writes grade i + 1 into row i, which matches the first build only if
                    // every grade had info at that time.
                    m_listUIObjectVipRewardAllValue[i].SetData(lst);
                }
            }
        }
        else
        {
            for (int i = 0; i < VipMaxCount; i++)
            {
                if (MonoSingleton<XtsDataManager>.Instance.TryGetVipInfo(i + 1, out lst))
                {
                    UIObjectVipRewardAllValue objReward = CrateUiobjRewardValue();
                    m_listUIObjectVipRewardAllValue.Add(objReward);
                    objReward.SetData(lst);
                }
            }
        }
        gridRewardValue.Reposition();
    } 

    private void Init()
    {
        labelHead.text = Localization.Get("PanelPopupVIPRewardInfoAll_VIP_ACHIEVE");
        uiobjRewardHead.gameObject.SetActive(false);
    }

    private UIObjectVipRewardAllHead CrateUiobjRewardHead()
    {
        // The clone is parented under the grid and activated explicitly, so it shows whatever the
        // template's own active state is.
        GameObject gobj = NGUITools.AddChild(gridRewardHead.gameObject, uiobjRewardHead.gameObject);
        UIObjectVipRewardAllHead objReward = gobj.GetComponent<UIObjectVipRewardAllHead>();
        gobj.SetActive(true);
        return objReward;
    }

    private UIObjectVipRewardAllValue CrateUiobjRewardValue()
    {
        GameObject gobj = NGUITools.AddChild(gridRewardValue.gameObject, uiobjRewardValue.gameObject);
        UIObjectVipRewardAllValue objReward = gobj.GetComponent<UIObjectVipRewardAllValue>();
        gobj.SetActive(true);
        return objReward;
    }
}
