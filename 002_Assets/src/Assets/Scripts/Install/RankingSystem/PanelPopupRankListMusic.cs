/*
 * Shows a music ranking list in a recycling scroll view with a back button. SetData stores a copy
 * of the given list, and a null list becomes an empty one. OnIn sizes the view from that list and
 * binds OnUpdateItem to fill each visible row until OnOut unbinds it.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class PanelPopupRankListMusic : UIPopupPanel
{
    public CustomUIWrapContent wrapContent = null;
    public Collider scrCollider = null;
    
    private List<AccountRankingInfo> m_listRankingInfo = new List<AccountRankingInfo>();

    public GameObject btnBack = null;

    protected override void OnIn(bool isFirstCall)
    {
        // Removed in OnOut, so each open registers the row handler once.
        wrapContent.onInitializeItem += OnUpdateItem;
        wrapContent.ResetContents(m_listRankingInfo.Count);

        UIEventListener.Get(btnBack).onClick = OnClickFunction;
    }

    protected override void OnOut()
    {
        wrapContent.onInitializeItem -= OnUpdateItem;
    }

    public void SetData(List<AccountRankingInfo> rankList)
    {
        m_listRankingInfo.Clear();
        // A null list becomes empty, so the scroll view is reset to zero rows.
        if (rankList != null)
        {
            m_listRankingInfo = new List<AccountRankingInfo>(rankList);
        }
        else
        {
            m_listRankingInfo = new List<AccountRankingInfo>();
        }
    }

    void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        UIObjectRankingItem item = go.GetComponent<UIObjectRankingItem>();
        if (item != null)
        {
            // Unlike the league list, the friend flag is always passed as false here, while the
            // player's own row is still marked by profile ID.
            item.SetData(new RankingItemData(m_listRankingInfo[realIndex].ranking, m_listRankingInfo[realIndex].nick, m_listRankingInfo[realIndex].score, 0, false, m_listRankingInfo[realIndex].profileImg, m_listRankingInfo[realIndex].profileID, m_listRankingInfo[realIndex].AllowInfo, m_listRankingInfo[realIndex].league),
                m_listRankingInfo[realIndex].profileID == Singleton<AccountManager>.Instance.ProfileID, false);
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnBack)
        {
            OutNow();
        }
    }
}
