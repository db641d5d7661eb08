/*
 * Shows the league ranking list in a recycling scroll view, along with the player's current league
 * and a countdown to the challenge ranking reset. SetData stores a copy of the ranking list and
 * sets the league icon and title. OnIn then sizes the scroll view from that list, so SetData has
 * to run before the popup comes in. The wrap content calls OnUpdateItem for each visible row, and
 * the timer event refreshes the remaining-time label while the object is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class PanelPopupRankListLeague : UIPopupPanel
{
    public CustomUIWrapContent  wrapContent     = null;
    public Collider             scrCollider     = null;

    // Challenge League

    private List<AccountRankingInfo> m_listChallengeMusicRankInfo = new List<AccountRankingInfo>();

    public UISprite sprLeague       = null; // 현재 리그
    public UILabel labelLeague      = null; // 현재 리그

    public UILabel  labelRemainTime    = null;

    public GameObject btnBack = null;

    void OnEnable()
    {
        // Paired with OnDisable so a disabled popup receives no timer ticks.
        Timer.eventUpdateTime += UpdateTime;
    }

    void OnDisable()
    {
        Timer.eventUpdateTime -= UpdateTime;
    }

    void UpdateTime()
    {
        if(labelRemainTime != null)
        {
             labelRemainTime.text = Localization.Get("TIME_LEFT", MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN));
        }
    }

    protected override void OnIn(bool isFirstCall)
    {
        wrapContent.onInitializeItem    += OnUpdateItem;
        // Uses the list count at this moment; data set after this point is not shown until the
        // next OnIn.
        wrapContent.ResetContents(m_listChallengeMusicRankInfo.Count);

        // Assigned with = rather than +=, so repeated OnIn calls still leave a single handler.
        UIEventListener.Get(btnBack).onClick = OnClickFunction;

        UpdateTime();
    }

    protected override void OnOut()
    {
        // Removed here so each OnIn adds the row handler only once.
        wrapContent.onInitializeItem    -= OnUpdateItem;
    }

    public void SetData(List<AccountRankingInfo> rankList)
    {
        m_listChallengeMusicRankInfo.Clear();
        m_listChallengeMusicRankInfo = new List<AccountRankingInfo>(rankList);

        AccountDailyChallengeMyLeagueInfo league = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();
        // With no league info the rank list is still stored, but the icon and title keep their
        // previous values.
        if (league == null)
        {
            return;
        }

        if (sprLeague != null)
            sprLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[league.league];

        if (labelLeague != null)
            labelLeague.text = CommonDefine.LEAGUE_STRING_NAMES[league.league] + " - " + league.leagueSub;
    }

    void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        UIObjectRankingItem item = go.GetComponent<UIObjectRankingItem>();
        if (item != null)
        {
            // realIndex indexes the stored list, and the last argument marks the player's own row
            // by matching profile ID.
            item.SetData(new RankingItemData(m_listChallengeMusicRankInfo[realIndex].ranking, m_listChallengeMusicRankInfo[realIndex].nick, m_listChallengeMusicRankInfo[realIndex].score, 0, m_listChallengeMusicRankInfo[realIndex].isMyFriend, m_listChallengeMusicRankInfo[realIndex].profileImg, m_listChallengeMusicRankInfo[realIndex].profileID, m_listChallengeMusicRankInfo[realIndex].AllowInfo, m_listChallengeMusicRankInfo[realIndex].league),
                m_listChallengeMusicRankInfo[realIndex].profileID == Singleton<AccountManager>.Instance.ProfileID, false);
        }
    }

    void OnClickFunction(GameObject go)
    {
        if(go == btnBack)
        {
            OutNow();
        }
    }
}
