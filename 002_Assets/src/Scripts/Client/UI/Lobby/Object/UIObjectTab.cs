/*
 * Tab button state, with the collider's enabled flag serving as the activation state. SetEnable
 * toggles it, tints the listed widgets white or disableColor, swaps the background sprite when a
 * name is set, and hides the active marker when disabling. SetClicked shows the active or inactive
 * marker depending on whether the clicked object is this tab's object.
 */
using UnityEngine;

public class UIObjectTab : MonoBehaviour
{
	public GameObject tabObj;
	public GameObject objActivated;
	public GameObject objDeActivated;
	public UIWidget[] targetColorChange;
	public string enableSprName;
	public string disableSprName;
	public UISprite sprTargetBG;
	public bool isApplyPixelPerpect;
	public Color disableColor = Color.white;

	public bool IsActivated
	{
		get { return collider.enabled; }
	}

	public void SetEnable(bool set_enable)
	{
		collider.enabled = set_enable;

		if(targetColorChange.Length > 0)
		{
			Color disableIsChangedColor = set_enable ? Color.white : disableColor;

			for(int i=0, iCount=targetColorChange.Length ;i<iCount ; ++i)
			{
				targetColorChange[i].color = disableIsChangedColor;
			}
		}

		if(!set_enable)
		{
			objActivated.SetActive(false);

			// An empty sprite name leaves the current background sprite unchanged.
			if(!string.IsNullOrEmpty(disableSprName))
			{
				sprTargetBG.spriteName = disableSprName;
			}
		}
		else
		{
			if(!string.IsNullOrEmpty(enableSprName))
			{
				sprTargetBG.spriteName = enableSprName;
			}
		}

		if(isApplyPixelPerpect)
		{
			sprTargetBG.MakePixelPerfect();
		}
	}
	
	public void SetClicked(GameObject clicked)
	{
		objActivated.SetActive(clicked == tabObj);
		
		// objDeActivated is optional; without it only objActivated is toggled.
		if(objDeActivated != null)
		{
			objDeActivated.SetActive(clicked != tabObj);
		}
	}
}
