/*
 * Reveals a list of gacha rewards one slot at a time. SetData queues the rewards, hides their
 * slots and both buttons, and shows the cost. OnIn then starts RewardTime, which dequeues each
 * reward, plays a sound, shows its slot and waits for its animation before moving on. Character
 * and soul rewards also pause the sequence until the slot calls back through EventStoreReward. The
 * OK and re-buy buttons appear only once the queue is empty, and OnOut clears the queue and
 * counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RCommon;

public class PanelPopupGachaResulst : UIPopupPanel
{
    public enum btnType
    {
        None = -1,
        OK,
        ReBuy
    }

    public GameObject btnOk;
    public GameObject btnReBuy;
    public UIObjectMoney uiobjectMoney;
    public List<UIObjectSlotReward> listuiobjSlotReward;
    public UIPlaySound itemAppearSound;
    public System.Action eventReBuy;

    /// <summary>
    /// Set while a character or soul reward is on screen; the coroutine waits until
    /// EventStoreReward clears it.
    /// </summary>
    bool m_IsCharacter_Soul;
    /// <summary>
    /// Index of the slot being revealed. It advances once per dequeued reward, so slot i shows the
    /// i-th reward.
    /// </summary>
    int m_listNum;
    Queue<StoreItemReward> m_queueStoreItemReward = new Queue<StoreItemReward>();

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
        UIEventListener.Get(btnReBuy).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // Stopping by name first keeps a repeated OnIn from running two reveal loops over the same
        // queue.
        StopCoroutine("RewardTime");
        StartCoroutine("RewardTime");
    }

    protected override void OnOut()
    {
        m_IsCharacter_Soul = false;
        m_listNum = 0;
        m_queueStoreItemReward.Clear();
    }

    public void SetData(List<StoreItemReward> listStoreItemReward, CommonDefine.MoneyType moneyType, int moneyValue)
    {
        btnOk.SetActive(false);
        btnReBuy.SetActive(false);

        m_queueStoreItemReward.Clear();

        for (int i = 0; i < listStoreItemReward.Count; i++)
        {
            m_queueStoreItemReward.Enqueue(listStoreItemReward[i]);
            listuiobjSlotReward[i].gameObject.SetActive(false);
        }

        uiobjectMoney.SetData(moneyType, moneyValue);
    }

    IEnumerator RewardTime()
    {
        m_listNum = 0;

        while (m_queueStoreItemReward.Count > 0)
        {
            while (true)
            {
                if (!m_IsCharacter_Soul) break;
                else yield return null;
            }

            var storeReward = m_queueStoreItemReward.Dequeue();

            if (storeReward.Type == eRewardType.Character || storeReward.Type == eRewardType.CharacterSoul)
            {
                listuiobjSlotReward[m_listNum].eventReward = EventStoreReward;
                m_IsCharacter_Soul = true;
            }

            itemAppearSound.Play();
            listuiobjSlotReward[m_listNum].SetData(storeReward);
            listuiobjSlotReward[m_listNum].gameObject.SetActive(true);
            // One frame is yielded after activating the slot, before aniReward.isPlaying is first
            // checked.
            yield return null;

            while (true)
            {
                if (listuiobjSlotReward[m_listNum].aniReward.isPlaying == false && m_IsCharacter_Soul == false) break;
                else yield return null;
            }

            m_listNum++;
        }

        btnOk.SetActive(true);
        btnReBuy.SetActive(true);
    }

    void EventStoreReward()
    {
        m_IsCharacter_Soul = false;
        // Toggling the slot off and on re-runs its activation. m_listNum still points at the
        // character slot here, because the coroutine has not advanced yet.
        listuiobjSlotReward[m_listNum].gameObject.SetActive(false);
        listuiobjSlotReward[m_listNum].gameObject.SetActive(true);
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
        else if (go == btnReBuy)
        {
            Out();

            Utility.SafeInvoke(eventReBuy);
        }
    }
}
