/*
 * Offers ways to recover when stamina runs out. SetData chooses the layout by use type: campaign
 * stamina shows the invite button, and single-ranking stamina shows the gift-send button. Any
 * other type marks the panel to close as soon as OnIn runs. Friend buttons open the friend popup
 * in profile login mode and a guest message otherwise. The shop button picks a store tab from the
 * current game mode.
 */
using UnityEngine;

public class PanelPopupStaminaOver : UIPopupPanel
{
    public GameObject btnClose;						// 決定ボタン
    public GameObject btnShop;						// ショップボタン
    public GameObject btnFriendInvite;				// フレンドボタン
    public GameObject btnTiketSend;					// ギフト送るボタン

    public UILabel labelTitle;
    public UILabel labelData;

    bool isImmeOut = false;	// すぐにOutするかどうか

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnShop).onClick = OnClickFunction;
        UIEventListener.Get(btnFriendInvite).onClick = OnClickFunction;
        UIEventListener.Get(btnTiketSend).onClick = OnClickFunction;
    }

    public void SetData(CommonDefine.UseType _type)
    {
        // Reset on every call so a flag from an earlier SetData does not carry over.
        isImmeOut = false;

        if (_type == CommonDefine.UseType.CampaignSta)
        {
            btnFriendInvite.SetActive(true);
            btnTiketSend.SetActive(false);
            labelTitle.text = Localization.Get("PanelPopupStaminaOver_Invite_Title");
            labelData.text = Localization.Get("PanelPopupStaminaOver_Invite_Data");
        }

        else if (_type == CommonDefine.UseType.SingleRankingSta)
        {
            btnFriendInvite.SetActive(false);
            btnTiketSend.SetActive(true);
            labelTitle.text = Localization.Get("PanelPopupStaminaOver_SendGift_Title");
            labelData.text = Localization.Get("PanelPopupStaminaOver_SendGift_Data");
        }

        else
        {
            isImmeOut = true;
        }
    }

    protected override void OnIn(bool isFirstCall)
    {
        // For an unsupported use type, showing the popup only closes it again.
        if (isImmeOut)
        {
            Out();
        }
    }

    /// <summary>
    /// Every branch falls through to the final Out, so any button press closes this panel, the
    /// close button included.
    /// </summary>
    void OnClickFunction(GameObject go)
    {
        if (btnClose == go)
        {
            Out();
        }
        else if (btnFriendInvite == go)
        {
            if (Singleton<AccountManager>.Instance.GameMode == RCommon.eLoginMode.ProfileMode)
            {
                OpenKaKaoFriendPopup(PanelPopupFriend.TabType.InviteFriend);
            }
            else
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_GuestMode_Friend"));
            }
        }

        else if (btnShop == go)
        {
            // Login mode comes from AccountManager but game mode comes from GlobalData. In any
            // mode other than the three listed, no store opens, yet the panel still closes.
            if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode)
            {
                OpenShop(CommonDefine.StoreMenuType.CampaignStamina);
            }
            else if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode ||
                        Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
            {
                OpenShop(CommonDefine.StoreMenuType.Ticket);
            }
        }

        else if (btnTiketSend == go)
        {
            if (Singleton<AccountManager>.Instance.GameMode == RCommon.eLoginMode.ProfileMode)
            {
                OpenKaKaoFriendPopup(PanelPopupFriend.TabType.FriendList);
            }
            else
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_GuestMode_Friend"));
            }
        }

        // 送信したら閉じる
        Out();
    }

    void OpenKaKaoFriendPopup(PanelPopupFriend.TabType tapData)
    {
		PanelPopupFriend scrPopupFriend = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupFriend>("PanelPopupFriend");
        scrPopupFriend.SetTapData = tapData;
		// Clears any eventOut already on the friend panel so that no earlier callback runs when it
		// closes.
		scrPopupFriend.eventOut = null;
		UIPopupPanelManager.PlayPopup(scrPopupFriend);
    }

    void OpenShop(CommonDefine.StoreMenuType storeType)
    {
        PanelPopupStore _store = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        _store.SetStoreType = storeType;
        // The store is closed at once and then played again with the new tab set.
        _store.OutNow();
        UIPopupPanelManager.PlayPopup(_store, true);
    }
}
