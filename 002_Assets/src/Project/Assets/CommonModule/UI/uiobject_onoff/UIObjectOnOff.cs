/*
 * Switches a UI element between an on and an off look. SetEnable picks one of two sprite names for
 * sprTarget and one of two colors for every widget in colorTarget. When isAsyncCollider is set, it
 * also turns the collider on or off to match.
 */
using UnityEngine;

public class UIObjectOnOff : MonoBehaviour 
{
	[SerializeField]
	private UISprite sprTarget;
	[SerializeField]
	private string enableSprName;
	[SerializeField]
	private string disableSprName;
	[SerializeField]
	private UIWidget[] colorTarget;
	[SerializeField]
	private Color enableColor;
	[SerializeField]
	private Color disableColor;
	[SerializeField]
	private bool isAsyncCollider = true;

	public void SetEnable(bool enable)
	{
		if (isAsyncCollider)
		{
			collider.enabled = enable;
		}
		
		if (enable)
		{
			sprTarget.spriteName = enableSprName;
			for (int i = 0, count = colorTarget.Length ; i < count; ++i)
			{
				colorTarget[i].color = enableColor;
			}
		}
		else
		{
			sprTarget.spriteName = disableSprName;
			for (int i = 0, count = colorTarget.Length; i < count; ++i)
			{
				colorTarget[i].color = disableColor;
			}
		}
	}
}
