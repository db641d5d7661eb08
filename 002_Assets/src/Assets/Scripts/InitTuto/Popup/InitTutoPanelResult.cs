/*
 * Calls Out as soon as the in-animation ends, with no input needed.
 */
using UnityEngine;

public class InitTutoPanelResult : UIPopupPanel
{
	protected override void OnAniEnd(bool isInAni)
	{
		if(isInAni == true)
		{
			Out();
		}
	}
}
