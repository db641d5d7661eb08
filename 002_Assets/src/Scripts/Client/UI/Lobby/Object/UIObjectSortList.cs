/*
 * Manages several sort-option popups that share one full-screen touch blocker. RegisterSortData
 * maps a sort type to its popup object and buttons. OpenSortList shows only that popup, marks the
 * selected button and records the active type. Clicking a button reports the type and button index
 * through eventSortClick and then closes the popup; clicking objTouchDefense just closes it. Clear
 * closes everything and drops all registrations and button handlers.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIObjectSortList : MonoBehaviour
{
	[SerializeField]
	private GameObject objTouchDefense;

	public Action<int, int> eventSortClick;

	private Dictionary<int, List<UIObjectSortListBtn>> m_dicBtnData = new Dictionary<int, List<UIObjectSortListBtn>>();
	private Dictionary<GameObject, SortData> m_dicSortList = new Dictionary<GameObject, SortData>();

	/// <summary>
	/// A value of -1 means no popup is open; Close sets it back to -1.
	/// </summary>
	private int m_nActivatedType = -1;

	private void Awake()
	{
		UIEventListener.Get(objTouchDefense).onClick = OnClickFunction;
	}

	public void RegisterSortData(GameObject objSortList, UILabel text, int sort_type, GameObject[] btns)
	{
		// Each type registers only once; later calls with the same type are ignored until Clear.
		if(m_dicBtnData.ContainsKey(sort_type))
		{
			return;
		}

		List<UIObjectSortListBtn> listBtn = new List<UIObjectSortListBtn>();
		for(int i = 0 , iCount = btns.Length ; i<iCount ; ++i)
		{
			UIObjectSortListBtn sortlistBtn = btns[i].GetComponent<UIObjectSortListBtn>();
			// Objects without the button component are skipped, so list indexes, which are the
			// indexes reported to eventSortClick, count only valid buttons.
			if(sortlistBtn == null)
			{
				continue;
			}
			listBtn.Add(btns[i].GetComponent<UIObjectSortListBtn>());
			UIEventListener.Get(btns[i]).onClick = OnClickFunction;
		}
		
		m_dicBtnData.Add(sort_type, listBtn);
		// Keyed by popup object; Dictionary.Add throws if the same popup object is registered
		// again under another type.
		m_dicSortList.Add(objSortList, new SortData(){ sortType = sort_type });
	}

	public void OpenSortList(int sort_type, int selected_sort_btn)
	{
		if(!m_dicBtnData.ContainsKey(sort_type))
		{
			return;
		}
		
		GameObject objSort = GetSortListObject(sort_type);
		if(objSort == null)
		{
			return;
		}
		
		for(int i = 0, iCount = m_dicBtnData[sort_type].Count  ; i<iCount ; ++i)
		{
			// Index i follows registration order; for example, selected_sort_btn 2 lights only the
			// third valid button, and an out-of-range value lights none.
			m_dicBtnData[sort_type][i].sprSelected.SetActive(selected_sort_btn == i);
		}
		
		m_nActivatedType = sort_type;
		ActiveSortList(objSort);
		objTouchDefense.SetActive(true);
	}

	public void Clear()
	{
		Close();

		var dicEt = m_dicBtnData.GetEnumerator();
		while(dicEt.MoveNext())
		{
			List<UIObjectSortListBtn> list = dicEt.Current.Value;
			for(int i = 0, iCount = list.Count ; i<iCount ; ++i)
			{
				UIEventListener.Get(list[i].objSelf).onClick = null;
			}
			list.Clear();
		}
		m_dicBtnData.Clear();
		m_dicSortList.Clear();
	}

	/// <summary>
	/// Linear search that returns the first popup registered with this type, or null.
	/// </summary>
	private GameObject GetSortListObject(int sort_type)
	{
		GameObject retGameObject = null;
		
		foreach(KeyValuePair<GameObject, SortData> pair in m_dicSortList)
		{
			if(pair.Value.sortType == sort_type)
			{
				retGameObject = pair.Key;
				break;
			}
		}
		
		return retGameObject;
	}
	
	private void ActiveSortList(GameObject obj)
	{
		GameObject iter = null;
		
		foreach(KeyValuePair<GameObject, SortData> pair in m_dicSortList)
		{
			iter = pair.Key;
			iter.SetActive( obj == iter );
		}
	}

	private void Close()
	{
		foreach(KeyValuePair<GameObject, SortData> pair in m_dicSortList)
		{
			pair.Key.SetActive(false);
		}
		
		m_nActivatedType = -1;
		
		objTouchDefense.SetActive(false);
	}

	private void OnClickFunction(GameObject obj)
	{
		if(obj == objTouchDefense)
		{
			Close();
			return;
		}
		
		// Requires OpenSortList to have set m_nActivatedType to a registered type first.
		List<UIObjectSortListBtn> listBtn = m_dicBtnData[m_nActivatedType];
		for(int i=0, iCount=listBtn.Count ; i<iCount ; ++i)
		{
			if(listBtn[i].objSelf == obj)
			{
				// Raised before Close, so handlers run while the popup is still shown.
				Utility.SafeInvoke<int, int>(eventSortClick, m_nActivatedType, i);
				Close();
				break;
			}
		}
	}

	public class SortData
	{
		public int sortType;
	}
}
