/*
 * An empty popup panel type relying entirely on UIPopupPanel behaviour.
 */
using UnityEngine;

public class PanelCI : UIPopupPanel {
	
}
