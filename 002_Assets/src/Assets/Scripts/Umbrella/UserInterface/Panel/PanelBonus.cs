/*
 * An empty popup panel type that inherits all behaviour from UIPopupPanel.
 */
using UnityEngine;

public class PanelBonus : UIPopupPanel {
	
}
