/*
 * Connects the Google in-app billing plugin's static events to InAppManager and the UI. Handlers
 * are attached in OnEnable and detached in OnDisable, so they run only while this component is
 * enabled. When billing is supported, an inventory query starts. A successful query rebuilds
 * InAppManager's list of owned purchases, a successful purchase is passed on to be consumed, and a
 * successful consume removes that purchase by its signature.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppListener : MonoBehaviour
{
    public InAppListener()
    {
    }

    void OnEnable()
	{
        // Each += here is paired with a -= in OnDisable. A handler left attached to these static
        // events would keep being called after the component is disabled.
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceedeEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFaildEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSuccededEvent;
    }

    void OnDisable()
	{
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceedeEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFaildEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSuccededEvent;
    }

    void billingSupportedEvent()
    {
        InAppManager.Instance.QueryInventory();
    }

    void billingNotSupportedEvent( string data)
    {
    }

    void queryInventorySucceededEvent( List<GooglePurchase> arg1, List<GoogleSkuInfo> arg2 )
    {
        // The list is cleared first so that the purchases from this query replace, rather than add
        // to, any left from an earlier query.
        InAppManager.Instance.ClearGooglePurchase();

        for(int i=0; i < arg1.Count; i++)
        {
            InAppManager.Instance.AppendGooglePurchase(arg1[i]);
        }

        for (int i = 0; i < arg2.Count; i++)
        {
        }
    }

    void queryInventoryFailedEvent( string error )
    {
    }

    void purchaseSucceedeEvent( GooglePurchase purchase )
    {
        InAppManager.Instance.SetGoogleconsumePurchase(purchase);
       
    }

    void purchaseFaildEvent( string error, int response )
    {
        // On failure the inventory is queried again, the packet touch blocker is lifted so input
        // works again, and a localized notice is shown for 2 seconds.
        InAppManager.Instance.QueryInventory();
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("InApp_purchaseFailedEvent"), 2f);

    }

    void consumePurchaseSuccededEvent( GooglePurchase purchase )
    {
        InAppManager.Instance.RemoveGooglePurchase(purchase.signature);
       
    }

	void purchaseCompleteAwaitingVerificationEvent (string purchaseData, string signature)
	{
	}

}
