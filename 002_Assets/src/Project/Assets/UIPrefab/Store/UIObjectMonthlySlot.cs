/*
 * Drives one monthly store slot. SetData loads the large store image, keeps the BaseStore and its
 * id, and chooses between the buy and sold-out buttons and a remaining-days count. RefreshSetData
 * reruns the same button and days logic from the kept BaseStore. When buying is active, the
 * remaining days come from the account store period whose key equals StoreValue. Only a click on
 * the buy button raises eventBuy with the store id.
 */
using RCommon;
using UnityEngine;

public class UIObjectMonthlySlot : MonoBehaviour
{
    // 빅사이즈 이미지 리소스 확장자
    private const string m_bigSize = "_L";

    public GameObject btnBuy;
    public GameObject btnSoldOut;
    public UITexture UItexture;
    public UIObjectMoney uiobjMoney;
    public UIObjectApplied objApplied;

    // 이벤트
    public System.Action<int> eventBuy;

    // 멤버 변수
    private BaseCommon.BaseStore m_baseStore;
    private int m_storeId;

    private void Awake()
    {
        // Both buttons share one handler, which tells them apart by the clicked object.
        UIEventListener.Get(btnBuy).onClick = OnClickFunction;
        UIEventListener.Get(btnSoldOut).onClick = OnClickFunction;
    }

    public void SetData(BaseCommon.BaseStore baseStore, bool IsBuyActive)
    {
        // 이미지 갱신
        UItexture.mainTexture = ResourceManager.Instance.GetStore(baseStore.StoreAsset + m_bigSize);

        // 멤버 변수 갱신
        m_baseStore = baseStore;
        // StoreValue is both the period key looked up below and the key passed to GetMonthlyID.
        int storeValue = baseStore.StoreValue;
        
        int storeRetailPrice = 0;
        storeRetailPrice = m_baseStore.StoreRetailPrice;
        
        m_storeId = baseStore.StoreID;

        // 구매 가능하지 않을 때
        if (!IsBuyActive)
        {
            // Not buyable: remaining days show 0, a displayed item keeps the buy button visible,
            // and a hidden item hides the whole slot.
            objApplied.RefreshRemainCount(0);

            if (baseStore.StoreIsDisplay == 1)
            {
                btnBuy.SetActive(true);
                btnSoldOut.SetActive(false);
            }
            else
            {
                gameObject.SetActive(false);
            }           
        }
        // 구매 가능할 때
        else
        {
            // Example: StoreValue 3 matches the period whose PeriodKey is 3; with no match, the
            // remaining days fall back to 0.
            StorePeriodInfo periodInfo = AccountManager.Instance.GetStorePeriod.Find(x => x.PeriodKey == this.m_baseStore.StoreValue);
            int remain_day = periodInfo != null ? periodInfo.RemainDay : 0;
            objApplied.RefreshRemainCount(remain_day);

            // Buy stays available only for a displayed item with RepurchaseType 1; every other
            // combination shows the sold-out button.
            if (m_baseStore.StoreIsDisplay == 1)
            {
                if (this.m_baseStore.RepurchaseType == 1)
                {
                    btnBuy.SetActive(true);
                    btnSoldOut.SetActive(false);
                }
                else
                {
                    btnBuy.SetActive(false);
                    btnSoldOut.SetActive(true);
                }
            }
            else
            {
                btnBuy.SetActive(false);
                btnSoldOut.SetActive(true);
            }           
        }

        BaseCommon.BaseStore_Monthly monthlyStore = XtsDataManager.Instance.GetMonthlyID(storeValue);

        // 가격 표시
        uiobjMoney.SetData((CommonDefine.MoneyType)baseStore.StorePriceType, storeRetailPrice);
    }

    /// <summary>
    /// OnEnable 등의 이유로 초기화 되었을 때 현재 슬롯 정보로 Refresh 함.
    /// </summary>
    public void RefreshSetData(bool IsBuyActive)
    {
        // There is nothing to refresh until SetData has stored a BaseStore.
        if (m_baseStore == null)
        {
            return;
        }

        // 구매 가능하지 않을 때
        if (!IsBuyActive)
        {
            objApplied.RefreshRemainCount(0);

            if (m_baseStore.StoreIsDisplay == 1)
            {
                btnBuy.SetActive(true);
                btnSoldOut.SetActive(false);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        // 구매 가능할 때
        else
        {
            // This is the same period lookup as in SetData, written with an explicit null check.
            RCommon.StorePeriodInfo storePeriodInfo = AccountManager.Instance.GetStorePeriod.Find(
                (StorePeriodInfo x) => { return x.PeriodKey == this.m_baseStore.StoreValue; });

            int remain_day = 0;

            if(storePeriodInfo != null)
            {
                remain_day = storePeriodInfo.RemainDay;
            }

            objApplied.RefreshRemainCount(remain_day);

            if (m_baseStore.StoreIsDisplay == 1)
            {
                if (this.m_baseStore.RepurchaseType == 1)
                {
                    btnBuy.SetActive(true);
                    btnSoldOut.SetActive(false);
                }
                else
                {
                    btnBuy.SetActive(false);
                    btnSoldOut.SetActive(true);
                }
            }
            else
            {
                btnBuy.SetActive(false);
                btnSoldOut.SetActive(true);
            }           
        }
    }

    public int GetStoreValue
    {
        // Reads from the stored BaseStore, so SetData must have run first.
        get { return this.m_baseStore.StoreValue; }
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnBuy)
        {
            // Sends the StoreID saved by SetData to eventBuy subscribers through
            // Utility.SafeInvoke.
            Utility.SafeInvoke(eventBuy, m_storeId);
        }
        else if (go == btnSoldOut)
        {
        }
    }
}
