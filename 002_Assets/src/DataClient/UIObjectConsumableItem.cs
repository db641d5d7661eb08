/*
 * Holds the widget references and callbacks for one consumable shop item. It has no behaviour of
 * its own, so other code fills the widgets and raises the actions.
 */
using System;
using UnityEngine;

public class UIObjectConsumableItem : MonoBehaviour
{
	public UITexture textureItemImage;

	public UILabel labelCostCout;

	public UISprite spriteMoneyType;

	public UILabel labeltemConsumaFreeCount;

	public GameObject objConsumaFree;

	public GameObject objSelectItem;

	public GameObject objCostFree;

	public GameObject objSale;

	public UILabel labelSale;

	public Action<int, int> eventSelect;

	public Action<int, int> eventSelectCancel;

	public Action<int> eventSuperItem;
}
