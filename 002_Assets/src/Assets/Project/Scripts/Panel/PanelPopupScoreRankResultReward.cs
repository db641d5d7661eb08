/*
 * Rank reward popup. The caller picks the reward through one of the SetData overloads, and both
 * overloads choose the box sprites from the current game's grade. On open, the intro sound plays,
 * the OK collider is disabled, and a coroutine waits for the intro animation to stop. It then
 * opens RewardBox with the CampaignReward if one was set, or with the plain coin count otherwise.
 * When RewardBox raises its close event, Close shows and re-enables OK, and clicking OK closes the
 * popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RCommon;

public class PanelPopupScoreRankResultReward : UIPopupPanel {
    //랭크 보상 판넬


	
	public UISprite 	sprBoxBottom;

	public UISprite 	sprBoxTop;

    public UIObjectRewardBox RewardBox;

    //Intro 부분 애니메이션 object 
    public Animation playAnimationObject;
    public AudioClip introAudioClip;

    public GameObject btnOk;

    #region Private value
    private int coinCount;

    /// <summary>
    /// A non-null value selects the CampaignReward path in Open. The int overload does not clear
    /// it, so a reward set earlier still takes precedence.
    /// </summary>
    RCommon.CampaignReward m_reward = null;
    #endregion

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        Intro();
        btnOk.collider.enabled = false;
    }

    public void SetData( int _score)
    {
        coinCount = _score; 
        // The grade indexes RankingRewardBoxType, and the Bottom and Top suffixes pick the two
        // halves of the same box.
        sprBoxBottom.spriteName = CommonDefine.RankingRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int] + "Bottom";
        sprBoxTop.spriteName =CommonDefine.RankingRewardBoxType[ MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int ] + "Top";
    }

    public void SetData(RCommon.CampaignReward reward)
    {
        m_reward = reward;
        coinCount = reward.Count;
        sprBoxBottom.spriteName = CommonDefine.RankingRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int] + "Bottom";
        sprBoxTop.spriteName = CommonDefine.RankingRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int] + "Top";
    }

    void Intro()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudioClip(introAudioClip);
        StartCoroutine(WaitIntroAndOpen());
    }

    void Open()
    {
        RewardBox.eventClose = Close;
        if (m_reward != null)
        {
            RewardBox.Open(m_reward);
        }
        else
        {
            RewardBox.Open(coinCount);
        }
        
    }

    void GoShop()
    {
    }

    IEnumerator WaitIntroAndOpen()
    {
        while (true)
        {
            // Checked once as soon as the coroutine starts and then once per frame, so a stopped
            // animation opens the box immediately.
            if (!playAnimationObject.isPlaying)
            {
                Open();
                yield break;
            }
            yield return null;
        }
    }

    void Close()
    {
        btnOk.SetActive(true);
        btnOk.collider.enabled = true;

    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
    }
}
