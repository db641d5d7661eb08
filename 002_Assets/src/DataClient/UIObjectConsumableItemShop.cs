/*
 * Groups the consumable item views, the special item view and a buy callback for one shop screen.
 */
using System;
using UnityEngine;

public class UIObjectConsumableItemShop : MonoBehaviour
{
	public UIObjectConsumableItem[] arrItems;

	public UIObjectConsumableSpacialItem spacialItem;

	public Action eventSuperItemBuy;
}
