/*
 * Feeds a CustomUIWrapContent list of ranking rows. Each time the wrap content initializes a row,
 * the matching AccountRankingInfo is turned into a RankingItemData and passed to that row's
 * UIObjectRankingItem. The handler is attached only while the component is enabled, and the list
 * length is pushed to the wrap content both on enable and on SetData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RCommon;

public class UIObjectRankingScroll : MonoBehaviour
{
	public CustomUIWrapContent wrapContent;

	private List<AccountRankingInfo> m_listData = new List<AccountRankingInfo>();

	/// <summary>
	/// True between OnEnable and OnDisable; SetData resets the wrap content only then, because
	/// OnEnable does it otherwise.
	/// </summary>
	bool isEventOn = false;

	void OnEnable()
	{
		isEventOn = true;
		wrapContent.onInitializeItem += OnUpdateItem;
		wrapContent.ResetContents(m_listData.Count);
	}
	
	void OnDisable()
	{
		isEventOn = false;
		wrapContent.onInitializeItem -= OnUpdateItem;
	}
	
	public void SetData( List<AccountRankingInfo> rankList )
	{
		// Copies the list, so later changes to the caller's list do not change the count the wrap
		// content was given; null becomes an empty list.
		if(rankList != null)
			m_listData = new List<AccountRankingInfo>(rankList);
		else
			m_listData = new List<AccountRankingInfo>();

		for(int i=0;i<m_listData.Count;i++)
		{
			if( m_listData[i].profileID == Singleton<AccountManager>.Instance.ProfileID )
			{ 
				break;
			}
		}

		if( isEventOn )
		{
			wrapContent.ResetContents(m_listData.Count);
		}
	}

	void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		UIObjectRankingItem item = go.GetComponent<UIObjectRankingItem>();
		if(item != null)
		{
			// realIndex indexes m_listData. Difficulty 0 makes the row hide its difficulty icon,
			// and the row counts as the player's own when its profile ID matches the account's.
			item.SetData( new RankingItemData(m_listData[realIndex].ranking,
				                                     m_listData[realIndex].nick,
				                                     m_listData[realIndex].score,
				                                     0,//diff
				                                     m_listData[realIndex].isMyFriend,
				                                     m_listData[realIndex].profileImg,
				                                     m_listData[realIndex].profileID,
				                                     m_listData[realIndex].AllowInfo,
				                                     m_listData[realIndex].league), m_listData[realIndex].profileID == Singleton<AccountManager>.Instance.ProfileID, false);
		}
	}
}
