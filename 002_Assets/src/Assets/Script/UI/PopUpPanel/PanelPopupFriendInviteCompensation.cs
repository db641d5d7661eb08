/*
 * Shows which invite-count milestones the player has reached. Play activates the panel, reads the
 * account's invite count, toggles one marker per tier, and fills the reward texture and the count
 * label.
 */
using UnityEngine;

public class PanelPopupFriendInviteCompensation : MonoBehaviour
{
    public GameObject objOk10;
    public GameObject objOk20;
    public GameObject objOk30;
    public GameObject objOk40;

    public UILabel labelInviteCount;
    public UITexture texture;

    public void Play()
    {
        gameObject.SetActive(true);

        int inviteCount = Singleton<AccountManager>.Instance.KakaoInviteCount;
        InviteCountCheck(inviteCount);

        texture.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultInvateReward();
        labelInviteCount.text = Localization.Get("PanelPopupFriendInviteCompensation", inviteCount);
    }

    /// <summary>
    /// Each of tiers 1 to 4 is checked on its own against a threshold from XtsDataManager. For
    /// example, with thresholds 5, 10, 15 and 20 and a count of 12, the first two markers show and
    /// the last two hide.
    /// </summary>
    void InviteCountCheck(int count)
    {
        objOk10.SetActive((count >= MonoSingleton<XtsDataManager>.Instance.GetInviteCount(1)) ? true : false);
        objOk20.SetActive((count >= MonoSingleton<XtsDataManager>.Instance.GetInviteCount(2)) ? true : false);
        objOk30.SetActive((count >= MonoSingleton<XtsDataManager>.Instance.GetInviteCount(3)) ? true : false);
        objOk40.SetActive((count >= MonoSingleton<XtsDataManager>.Instance.GetInviteCount(4)) ? true : false);
    }
}
