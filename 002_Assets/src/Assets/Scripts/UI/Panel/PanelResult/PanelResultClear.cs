/*
 * Popup shown on a clear; its Next button invokes the eventNext callback set by its owner, through
 * Utility.SafeInvoke.
 */
using UnityEngine;

public class PanelResultClear : UIPopupPanel
{
    public GameObject btnNext;

    public System.Action eventNext;

    void Awake()
    {
        UIEventListener.Get(btnNext).onClick = OnClickFunction;

    }

    private void OnClickFunction(GameObject go)
    {
        if (btnNext == go)
        {
            Utility.SafeInvoke(eventNext);
        }

    }
}
