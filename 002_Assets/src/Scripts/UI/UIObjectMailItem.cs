/*
 * One mailbox row with its reward widget, reward name, subject, remaining time and claim button.
 * Activate fills the row and sets an expiry from the remaining seconds it is given. It also
 * subscribes OnUpdateTime to the shared Timer tick to refresh the countdown. Clear hides the
 * reward widgets and removes that subscription, so pairing Clear with each Activate keeps one
 * subscription per row. Claims raise eventClicked with the gift serial, after an inventory check
 * for item rewards.
 */
using UnityEngine;
using System;

using RCommon;

public class UIObjectMailItem : MonoBehaviour
{
    /// <summary>
    /// Indices into items, in the same order as the level reward's shapes: Soul 0, Item 1,
    /// Character 2, Default 3, Box 4.
    /// </summary>
    public enum MailRewardShapeType
    {
        Soul,
        Item,
        Character,
        Default,

        Box
    };

    [SerializeField] private UITexture texPhoto;
    [SerializeField] private UILabel labelTime;
    [SerializeField] private UILabel labelData;
    [SerializeField] private UILabel labelItemName;

    [SerializeField] private UIObjectOnOff btnGet;
    [SerializeField] private UIObjectMailReward[] items;

    public Action<long> eventClicked;

    private long m_serial;
    private DateTime m_remainTime;
    /// <summary>
    /// Set for Item and RandomGacha rewards, which need a free inventory slot before claiming.
    /// </summary>
    private bool m_IsItem;

    private void Awake()
    {
        UIEventListener.Get(btnGet.gameObject).onClick = OnClickFunction;
    }

    public void Clear()
    {
        for (int i = 0, end = items.Length; i < end; ++i)
        {
            items[i].Clear();
        }
        m_serial = 0;
        m_remainTime = DateTime.MinValue;

        Timer.eventUpdateTime -= OnUpdateTime;
    }

    public void Activate(GiftInfo data)
    {
        m_serial = data.GiftSrl;
        // Example: a RemainTime of 3600 makes the row expire one hour after activation by the
        // local clock.
        m_remainTime = DateTime.Now.AddSeconds(data.RemainTime);
        m_IsItem = false;
        switch (data.RewardType)
        {
            case eGiftRewardType.User://유저 창에서 처리
                items[(int)MailRewardShapeType.Default].SetData(data.RewardValue, data.RewardCount);
                break;
            case eGiftRewardType.Item:
                items[(int)MailRewardShapeType.Item].SetData(data.RewardValue);
                m_IsItem = true;
                break;
            case eGiftRewardType.Character:
                items[(int)MailRewardShapeType.Character].SetData(data.RewardValue);
                break;
            case eGiftRewardType.CharacterSoul:
                items[(int)MailRewardShapeType.Soul].SetData(data.RewardValue, data.RewardCount);
                break;
            case eGiftRewardType.RandomGacha:
                items[(int)MailRewardShapeType.Box].SetData((int)data.RewardType, data.RewardValue);
                m_IsItem = true;
                break;
            default:
                items[(int)MailRewardShapeType.Box].SetData((int)data.RewardType, data.RewardValue);
                break;
        }

        // The reward name is looked up by type and value; a miss leaves the name label empty.
        BaseCommon.BaseGift giftData = MonoSingleton<XtsDataManager>.Instance.GetGiftInfo((int)(data.RewardType), data.RewardValue);
        if (giftData != null)
        {
            if (data.RewardType == eGiftRewardType.Character)
            {//캐릭터의 경우는 갯수를 붙이지 않는다.
                labelItemName.text = string.Format("{0}", giftData.GiftText);
            }
            else
            {
                // Non-character rewards append the count through "NumberMultiply", after the gift
                // text.
                labelItemName.text = string.Format("{0} {1}", giftData.GiftText, Localization.Get("NumberMultiply", data.RewardCount));
            }
        }
        else
        {
            labelItemName.text = string.Empty;
        }
        
        labelData.text = data.Subject;
        btnGet.SetEnable(true);

        // Refreshing once immediately fills the label before the first timer tick.
        OnUpdateTime();
        Timer.eventUpdateTime += OnUpdateTime;
    }

    private void OnUpdateTime()
    {
        TimeSpan timeRemain = m_remainTime - DateTime.Now;
        // Once the time runs out, the label is blanked and the button disabled until the next
        // Activate.
        if (timeRemain.TotalSeconds > 0)
        {
            string strRemainTime = Timer.ConvertTimeRoundOff((int)timeRemain.TotalSeconds);
            labelTime.text = Localization.Format("TIME_LEFT", strRemainTime);
        }
        else
        {
            labelTime.text = string.Empty;
            btnGet.SetEnable(false);
        }
    }

    private void OnClickFunction(GameObject obj)
    {
        // The handler reacts only to the claim button's own object.
        if (ReferenceEquals(obj, btnGet.gameObject))
        {
            if (m_IsItem)
            {
                // IsOverMaxInven(1) asks about room for one more item; with no room a two-second
                // notice appears and no event is raised.
                if (Singleton<AccountManager>.Instance.IsOverMaxInven(1))
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_InvenOver"), 2f);
                }
                else
                {
                    Utility.SafeInvoke(eventClicked, m_serial);
                }
            }
            else
            {
                Utility.SafeInvoke(eventClicked, m_serial);
            }
        }
    }
}
