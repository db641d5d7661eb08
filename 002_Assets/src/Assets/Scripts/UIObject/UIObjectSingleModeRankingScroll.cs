/*
 * Scrolling ranking list on a recycled wrap-content view. SetData copies the rankings, sizes the
 * view to the list and centers it on the player's own entry. The view then calls OnUpdateItem for
 * each visible row with the data index to draw, and the player's own row is flagged. The handler
 * is attached only while the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIObjectSingleModeRankingScroll : MonoBehaviour
{
    public CustomUIWrapContent wrapContent;

    private List<AccountRankingInfo> m_listData = new List<AccountRankingInfo>();
    private List<Collider> itemColliders = new List<Collider>();

    void OnEnable()
    {
        wrapContent.onInitializeItem += OnUpdateItem;

        // Child colliders are gathered once, on the first enable, and later enables reuse the
        // list.
        if (itemColliders.Count == 0)
        {
            for (int i = 0; i < wrapContent.transform.childCount; ++i)
            {
                itemColliders.Add(wrapContent.transform.GetChild(i).collider);
            }
        }
    }

    void OnDisable()
    {
        wrapContent.onInitializeItem -= OnUpdateItem;
    }

    public void SetData(List<AccountRankingInfo> rankList)
    {
        // Stays 0 when the player is not in the list, so the view centers on the first entry.
        int myIndex = 0;

        for (int i = 0; i < rankList.Count; i++)
        {
            if (rankList[i].profileID == Singleton<AccountManager>.Instance.ProfileID)
            {
                myIndex = i;
                break;
            }
        }

        m_listData.Clear();
        // The entries are copied, so later changes to the caller's list do not reach rows drawn
        // afterwards.
        m_listData.AddRange(rankList);

        wrapContent.ResetContents(rankList.Count);
        wrapContent.SetCenter(myIndex, true);
    }

    private void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)    
    {   
        UIObjectRankingItem item = go.GetComponent<UIObjectRankingItem>();
        if (item != null)
        {
            item.SetData(new RankingItemData(m_listData[realIndex].ranking, m_listData[realIndex].nick,
                m_listData[realIndex].score, 
                0, 
                false, 
                m_listData[realIndex].profileImg, m_listData[realIndex].profileID,
                m_listData[realIndex].AllowInfo, m_listData[realIndex].league), (m_listData[realIndex].profileID == Singleton<AccountManager>.Instance.ProfileID), false);
        }
    }

    private void ColliderOnOff(bool isOn)
    {
        for (int i = 0, max = itemColliders.Count; i < max; ++i)
        {
            itemColliders[i].enabled = isOn;
        }
    }
}
