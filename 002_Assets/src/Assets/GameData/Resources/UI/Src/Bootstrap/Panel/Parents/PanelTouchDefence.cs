/*
 * Popup panel holding a reference to its network loading indicator object.
 */
using UnityEngine;

public class PanelTouchDefence : UIPopupPanel
{
	public GameObject objNetworkLoading;
}
