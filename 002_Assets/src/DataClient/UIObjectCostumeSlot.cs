/*
 * Holds the image, name, state markers and click callback for one costume list entry. The callback
 * receives the slot itself, so a handler can tell which entry was clicked.
 */
using System;
using UnityEngine;

public class UIObjectCostumeSlot : MonoBehaviour
{
	[SerializeField]
	private UIObjectImageFromAsset scriptImage;

	[SerializeField]
	private UILabel labelName;

	[SerializeField]
	private GameObject objSelected;

	[SerializeField]
	private GameObject objGradeLocked;

	[SerializeField]
	private GameObject objGradeUnlocked;

	[SerializeField]
	private GameObject objEquiped;

	[SerializeField]
	private GameObject objHave;

	[SerializeField]
	private GameObject objLocked;

	[SerializeField]
	private GameObject objNotHave;

	public Action<UIObjectCostumeSlot> eventClicked;
}
