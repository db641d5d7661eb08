/*
 * Popup panel with no behaviour beyond what UIPopupPanel provides.
 */
using UnityEngine;

public  class PanelPopupIntro :  UIPopupPanel {
}
