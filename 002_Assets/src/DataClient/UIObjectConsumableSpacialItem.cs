/*
 * Holds the widgets for the special shop item and a callback for its random-buy button.
 */
using System;
using UnityEngine;

public class UIObjectConsumableSpacialItem : MonoBehaviour
{
	public UITexture textureSpacialImage;

	public UILabel labelItemName;

	public UILabel labelStat1;

	public GameObject objSale;

	public UILabel labelSalePercent;

	public GameObject btnBuyRandom;

	public Action eventRandomBuy;
}
