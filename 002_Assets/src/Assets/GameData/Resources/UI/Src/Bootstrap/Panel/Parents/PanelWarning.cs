/*
 * Warning popup panel with no behaviour beyond its popup base.
 */
using UnityEngine;

public class PanelWarning : UIPopupPanel
{
}
