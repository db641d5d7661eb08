/*
 * Describes the gift tied to the player's current invite count and, on confirmation, closes and
 * reports success with a stored uid to a subscriber. OnIn fills the labels and the reward slot
 * from table data. The uid must be assigned through SetUid before OK is clicked; otherwise m_uid
 * holds the last value set, or null if none was.
 */
using UnityEngine;
using static CommonDefine;

public class PanelPopupFriendInviteReward : UIPopupPanel
{
    public UILabel labelTitle;
    public UILabel labelData;
    public UILabel labelItemName;

    public GameObject btnOk;
    public UILabel labelBtnOk;

    public UIObjectSlotReward uiobjectslotreward;
    public System.Action<CommonDefine.KaKaoType, string> eventKaKaoInvateReward;

    string m_uid;

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        SetData();
    }

    /// <summary>
    /// When no table entry matches the count, the labels keep their previous text and only the
    /// reward slot is reset through Init.
    /// </summary>
    void SetData()
    {
        int invateCount = Singleton<AccountManager>.Instance.KakaoInviteCount;

        BaseCommon.BaseFriends_Invite_Reward baseInviteReward = MonoSingleton<XtsDataManager>.Instance.GetFriendsSendGift(invateCount);

        if (baseInviteReward != null)
        {
            labelTitle.text = baseInviteReward.InviteRewardGiftTitle;
            labelData.text = baseInviteReward.InviteRewardGiftDesc;

            var baseGift = MonoSingleton<XtsDataManager>.Instance.GetGiftInfo(baseInviteReward.InviteRewardGiftType, baseInviteReward.InviteRewardGiftValue);
            uiobjectslotreward.SetData(baseGift, baseInviteReward.InviteRewardGiftCount);
        }
        else uiobjectslotreward.Init();
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            // The panel is closed first, and the callback then fires with InvateFriendSuccess and
            // the stored uid.
            Out();

            Utility.SafeInvoke(eventKaKaoInvateReward, KaKaoType.InvateFriendSuccess, m_uid);
        }
    }

    public string SetUid
    {
        set
        {
            m_uid = value;
        }
    }
}
