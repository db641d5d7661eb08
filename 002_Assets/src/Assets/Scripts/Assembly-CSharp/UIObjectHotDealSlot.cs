/*
 * Shows one hot deal store item: SetData looks up the store entry, fills its image, title and
 * price, and shows the buy button, and btnSet later switches between the buy, bought and
 * unavailable buttons. Clicking buy raises eventResult with the stored store ID.
 */
using System;
using BaseCommon;
using UnityEngine;

public class UIObjectHotDealSlot : MonoBehaviour 
{
	public UILabel labelTitle;
	public UITexture textureImage;
	public GameObject btnBuy1;
	public UIObjectMoney objMoney;
	public GameObject btnBuy2;
	public UILabel labelButton2;
	public GameObject btnBuy3;
	public UILabel labelButton3;
	public Action<int> eventResult;
	
	private int m_HotDealID;

    public enum btnStateType
    {
        BuyActive,
        BuyNoActive,
        BuySuccess,
    }
	
    void Awake()
    {
		// Only the first buy button gets a click handler; the other two buttons only display a
		// state.
		UIEventListener.Get(btnBuy1).onClick = OnClickFunction;
    }
	
	public void SetData(int storeID)
	{
        BaseStore storeData;
        MonoSingleton<XtsDataManager>.Instance.GetStoreID(storeID, out storeData);
        // An unknown store ID hides the whole slot, and no other field is set.
        if (storeData == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        
		InitBtn();
		btnBuy1.SetActive(true);
		
		m_HotDealID = storeData.StoreID;
		
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetStore(storeData.StoreAsset);
		labelTitle.text = storeData.StorePackageTitle;
		
		objMoney.SetData((CommonDefine.MoneyType)storeData.StorePriceType, storeData.StorePrice);

		labelButton2.text = Localization.Get("BtnNameBuy");
		labelButton3.text = Localization.Get("BtnNameNoBuy");
	}

    void InitBtn()
    {
        btnBuy1.SetActive(false);
        btnBuy2.SetActive(false);
        btnBuy3.SetActive(false);
    }

    public void btnSet(btnStateType btnType)
    {
       	// All buttons are hidden first, so exactly one stays visible: BuyActive shows btnBuy1,
       	// BuySuccess shows btnBuy2 and BuyNoActive shows btnBuy3.
       	InitBtn();
        switch (btnType)
        {
            case btnStateType.BuyActive:
                btnBuy1.SetActive(true);
                break;
            case btnStateType.BuySuccess:
                btnBuy2.SetActive(true);
                break;

            case btnStateType.BuyNoActive:
                btnBuy3.SetActive(true);
                break;
        }
    }
	
	void OnClickFunction(GameObject go)
	{
		if (go == btnBuy1)
		{
			// Sends the store ID saved by the last successful SetData.
			Utility.SafeInvoke(eventResult, m_HotDealID);
		}
	}
}
