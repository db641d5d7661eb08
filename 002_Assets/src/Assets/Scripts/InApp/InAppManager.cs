/*
 * Wraps Google Play billing through GoogleIAB. Instance finds an existing component or creates a
 * persistent GameObject carrying InAppListener and this component. Purchases are collected with
 * AppendGooglePurchase. RequestMarketPurchase first looks there for a purchase of the same
 * product. If one exists, it raises eventconsumePurchase with that purchase's JSON and signature
 * and consumes it instead of buying again. Consuming also deletes the CashStoreBuyToken key in
 * LocalData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class InAppManager : MonoBehaviour
{
    RCommon.RServer_ActionHandler m_actionHandler;
    private List<GooglePurchase> m_listPurchaseData = new List<GooglePurchase>();

    private static InAppManager m_Instance = null;
    public static InAppManager Instance
    {
        get
        {
            if ( m_Instance == null )
            {
                // Reuses a component already in the scene before creating one, so a new object is
                // created only when none is found.
                m_Instance = FindObjectOfType( typeof( InAppManager ) ) as InAppManager;

                if ( m_Instance == null )
                {
                    GameObject Obj = new GameObject( "__InAppManager" );

                    Obj.AddComponent<InAppListener>();

                    m_Instance = Obj.AddComponent<InAppManager>();

                    DontDestroyOnLoad( Obj );
                }
            }

            return m_Instance;
        }
    }

    public void Init()
    {
        GoogleIAB.init( "GOOGLE_PLAY_LICENSE_PUBLIC_KEY" );
        GoogleIAB.areSubscriptionsSupported();
    }

    public void QueryInventory()
    {
        // Builds the product ID list from store entries with StorePriceType 99 and MarketType 0, 1
        // or 4.
        List<BaseCommon.BaseStore> storeList = MonoSingleton<XtsDataManager>.Instance.GetStoreInfo().FindAll( x => x.StorePriceType == 99 && ( x.MarketType == 0 || x.MarketType == 1 || x.MarketType == 4 ) );

        List<string> StoreCodeList = new List<string>();

        for( int i = 0; i < storeList.Count; ++i )
        {
            StoreCodeList.Add( storeList[i].StoreProductID );
        }

        GoogleIAB.queryInventory( StoreCodeList.ToArray() );
    }

    void OnApplicationQuit() 
    {
        GoogleIAB.unbindService();    
    }

    public void RequestMarketPurchase( string productid, string Token )
    {
        // Touch defence starts before either branch, and this method does not end it.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

        GooglePurchase cachePurchase = null;
        if( 0 < GooglePurchaseCount )
        {
            cachePurchase = GetGooglePurchase( productid );

            if( cachePurchase != null )
            {
                // Raises the event with the stored purchase's originalJson and signature before
                // the consume request.
                SetGoogleconsumePurchase( cachePurchase );

                ConsumeProduct( productid );
                return;
            }
        }

        if( cachePurchase == null )
            GoogleIAB.purchaseProduct( productid, Token );
    }

    public void SetGoogleconsumePurchase( GooglePurchase purchase )
    {
        Utility.SafeInvoke( eventconsumePurchase, purchase.originalJson, purchase.signature );
    }

    public System.Action<string, string> eventconsumePurchase = null;

    public System.Action eventBuyStart = null;
    public System.Action eventBuyEnd = null;

    public void Clear()
    {
        Singleton<LocalData>.Instance.RemoveKey(LocalData.DataType.CashStoreBuyToken);
    }

    public void ConsumeProduct( string productId )
    {
        // Clear runs right after the consume request is issued, without waiting for a result.
        GoogleIAB.consumeProduct( productId );

        Clear();
    }

    public void ClearGooglePurchase()
    {
        m_listPurchaseData.Clear();
    }

    public void AppendGooglePurchase( GooglePurchase gp )
    {
        m_listPurchaseData.Add( gp );
    }

    public GooglePurchase TopGooglePurchase()
    {
        GooglePurchase topdata = null;

        if( 0 < m_listPurchaseData.Count )
        {
            // Returns the earliest appended purchase, or null when the list is empty.
            topdata = m_listPurchaseData[0];                
        }

        return topdata;
    }

    public GooglePurchase GetGooglePurchase( string productId )
    {
        // Returns the first purchase with this productId, or null when there is none.
        return m_listPurchaseData.Find( r => r.productId == productId );
    }

    public void RemoveGooglePurchase( string signature )
    {
        GooglePurchase removedata = null;

        foreach( GooglePurchase item in m_listPurchaseData )
        {
            // Only the first purchase with a matching signature is removed.
            if( item.signature == signature )
            {
                removedata = item;
                break;
            }            
        }

        if( removedata != null )
            m_listPurchaseData.Remove( removedata );

    }

    public int GooglePurchaseCount
    {
        get
        {
            return m_listPurchaseData.Count;
        }
    }
}
