/*
 * Collects the store slots from the grid's children only while the slot list is empty, so repeated
 * calls add nothing, and can hide every slot collected so far.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelPopupStoreMenu : MonoBehaviour
{
	public List<PanelPopupStoreSlot> listShopSlot;
	public UIGrid gridStore;
	public UIScrollView scrollviewStore;

	public void SetChadSlot()
	{
		if (listShopSlot.Count > 0)
		{
			return;
		}

		List<Transform> listTanform = gridStore.GetChildList();

		for(int i = 0; i < listTanform.Count; i++)
		{
			listShopSlot.Add(listTanform[i].GetComponent<PanelPopupStoreSlot>());
		}
	}

	public void listActiveClear()
	{
		for(int i = 0; i < listShopSlot.Count; i++)
		{
			listShopSlot[i].gameObject.SetActive(false);
		}
	}
}
