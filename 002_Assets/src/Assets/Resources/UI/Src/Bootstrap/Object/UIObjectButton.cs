/*
 * Toggles between a live button object and its disabled look.
 */
using UnityEngine;

public class UIObjectButton : MonoBehaviour
{
	public GameObject btnObj;
	public GameObject objDisable;

	public void SetEnable(bool active)
	{
		btnObj.SetActive(active);
		objDisable.SetActive(!active);
	}
}
