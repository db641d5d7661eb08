/*
 * Popup panel type with no members beyond what it inherits from UIPopupPanel.
 */
using UnityEngine;

public class PanelResultSuccess : UIPopupPanel {

}
