/*
 * Lists subscription-style store entries as monthly slots on a scrolling grid. OnIn keeps the
 * store entries of StoreType_3, sorts them by StoreViewSort and fills one slot per entry, reusing
 * pooled slots or cloning a hidden template; each slot's buy event feeds eventResultBuyOk. A
 * successful buy-end notification checks every listed slot again against the account's store
 * period records. OnOut returns the slots used in this showing to the idle pool so the next OnIn
 * can reuse them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PanelPopupMsgBoxEventList : UIPopupPanel
{
    [SerializeField]
    public GameObject btnClose;

    [SerializeField]
    public GameObject btnRule;

    [SerializeField]
    public UIObjectMonthlySlot uiobjectMonthlySlot;


    [SerializeField]
    public UIGrid uiGrid;

    [SerializeField]
    public UIScrollView uiScrollView;

    /// <summary>
    /// Slots shown in the current showing, in display order. OnOut clears it and OnStoreMoneyBuyEnd
    /// walks it.
    /// </summary>
    List<UIObjectMonthlySlot> listMonthlySlot = new List<UIObjectMonthlySlot>();


    /// <summary>
    /// Idle pool of slots that already exist under the grid; OnIn takes from it before cloning new
    /// ones.
    /// </summary>
    Queue<UIObjectMonthlySlot> queueMonthlySlot = new Queue<UIObjectMonthlySlot>();
    /// <summary>
    /// Every slot handed out in this showing, whether reused or newly cloned; OnOut moves all of
    /// them back to queueMonthlySlot.
    /// </summary>
    Queue<UIObjectMonthlySlot> queueActiveMonthlySlot = new Queue<UIObjectMonthlySlot>();
    public System.Action<int> eventResultBuyOk;

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnRule).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
       // 구독 소모품일때 OnIn에서 추가 (소모품 미소모시에도 호출되어야함)
        ActionHandlerObject.AddEvent_StoreMoneyBuyEnd(OnStoreMoneyBuyEnd);

        List<BaseCommon.BaseStore> listStore= MonoSingleton<XtsDataManager>.Instance.GetStoreInfo();
        List<BaseCommon.BaseStore> _listMonthly = listStore.FindAll(p => p.StoreType == (byte)Common.StoreType.StoreType_3);

        if(_listMonthly.Count>0)
        {
            // Ascending StoreViewSort: an entry with 1 is placed before one with 2.
            _listMonthly.Sort((x, y) => x.StoreViewSort.CompareTo(y.StoreViewSort));

            for (int i = 0;i<_listMonthly.Count;i++)
            {
                UIObjectMonthlySlot uiObjectMonthlySlot;

                // isCheckData becomes true only when the account has a period record whose
                // PeriodKey equals the entry's StoreValue; if there is no record it stays false.
                RCommon.StorePeriodInfo storePeriodInfo = Singleton<AccountManager>.Instance.GetStorePeriod.Find(x=>x.PeriodKey == _listMonthly[i].StoreValue);

                bool isCheckData = false;

                // null 이면 수령가능 한거
                if(storePeriodInfo != null)
                {
                    isCheckData = true;
                }

                // 대기열에 큐가없으면 새로 만든다
                if(queueMonthlySlot.Count>0)
                {
                    uiObjectMonthlySlot = queueMonthlySlot.Dequeue();
                   
                    uiObjectMonthlySlot.SetData(_listMonthly[i], isCheckData);
                    uiObjectMonthlySlot.eventBuy = BuyStore;

                    listMonthlySlot.Add(uiObjectMonthlySlot);
                    queueActiveMonthlySlot.Enqueue(uiObjectMonthlySlot);
                }
                else
                {
                    // The template is kept hidden so it never appears as a row itself;
                    // CreateEmptyMonthlySot activates each clone.
                    if(uiobjectMonthlySlot.gameObject.activeSelf)
                    {
                        uiobjectMonthlySlot.gameObject.SetActive(false);
                    }

                    // The clone is already enqueued as active inside CreateEmptyMonthlySot, which
                    // is why this branch does not enqueue it again.
                    uiObjectMonthlySlot = CreateEmptyMonthlySot(uiobjectMonthlySlot);
                    listMonthlySlot.Add(uiObjectMonthlySlot);
                    uiObjectMonthlySlot.SetData(_listMonthly[i],isCheckData);
                    uiObjectMonthlySlot.eventBuy = BuyStore;
                }
            }      
        }
        // Runs even when no entries were found, so the grid and scroll view are laid out against
        // whatever slots exist.
        uiGrid.Reposition();
        uiScrollView.ResetPosition();
    }

    void OnStoreMoneyBuyEnd(RCommon.StoreMoneyBuyEndNotify notify)
    {
        // Only a successful notification triggers the refresh; a failed one leaves every slot as
        // it was.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true)
        {
            if (listMonthlySlot.Count > 0)
            {
                for (int i = 0; i < listMonthlySlot.Count; i++)
                {
                    RCommon.StorePeriodInfo storePeriodInfo = Singleton<AccountManager>.Instance.GetStorePeriod.Find(x => x.PeriodKey == listMonthlySlot[i].GetStoreValue);

                    bool isCheckData = false;

                    // null 이면 수령가능 한거
                    if (storePeriodInfo != null)
                    {
                        isCheckData = true;
                    }
                    // Only the check state is refreshed; the store data given in OnIn stays the
                    // same.
                    listMonthlySlot[i].RefreshSetData(isCheckData);
                }
            }
        }
    }

    protected override void OnOut()
    {
        int queueActiveMonthlySlotCount = queueActiveMonthlySlot.Count;

        // The count is read first because each Dequeue shrinks the queue that would otherwise
        // bound the loop.
        for (int i = 0; i < queueActiveMonthlySlotCount; i++)
        {
            if (queueActiveMonthlySlot.Count > 0)
            {
                queueMonthlySlot.Enqueue(queueActiveMonthlySlot.Dequeue());
            }
        }
        listMonthlySlot.Clear();
    }
    UIObjectMonthlySlot CreateEmptyMonthlySot(UIObjectMonthlySlot MonthlySlotslot)
    {
        // Clones the given slot as a child of the grid, so uiGrid.Reposition lays it out together
        // with the others.
        GameObject genObj = NGUITools.AddChild(uiGrid.gameObject, MonthlySlotslot.gameObject );
        UIObjectMonthlySlot ret = genObj.GetComponent<UIObjectMonthlySlot>();
        genObj.SetActive(true);

        queueActiveMonthlySlot.Enqueue(ret);

        return ret;
    }

    private void BuyStore(int StroeId)
    {
        Utility.SafeInvoke(eventResultBuyOk, StroeId);
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }

        else if (go == btnRule)
        {
            Application.OpenURL("http://games.example/High5/subscription_withdrawal.html");
        }
    }
}
