/*
 * Fills a league reward popup from ranking data and table data, and switches between its buff tab
 * and reward tab. SetData reads the player's current league from the ranking manager. It writes
 * the reward count and currency icon for each of five leagues and four reward slots from the
 * weekly league reward table, and picks the entry that matches the player's own standing for the
 * my-reward area. It then fills each league's buff texts. Awake wires the close button and both
 * tabs to one click handler, and SetData also calls that handler so the panel ends in the buff tab
 * state.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class PanelPopupRankLeagueRewardInfo : UIPopupPanel
{
    // Common
    public GameObject btnClose = null;

    /// <summary>
    /// One entry per league, indexed by league number minus one; SetData expects five entries, each
    /// with at least four sprites and four labels.
    /// </summary>
    public leagueValue[] leagueData;

    /// <summary>
    /// Five entries, one per league, each holding as many buff labels as that league can show.
    /// </summary>
    public leagueBuff[]  leagueBuffData;

    // My League
    public UISprite sprMyReward = null;
    public UILabel labelMyRewardCount = null;

    [System.Serializable]
    public class leagueValue
    {
        public UISprite[] sprReward;
        public UILabel[]  labelScore;
    }

    [System.Serializable]
    public class leagueBuff
    {
        public UILabel[] labelReward;
    }

    [SerializeField]
    UIObjectTab tabBuff = null;
    [SerializeField]
    UIObjectTab tabReward = null;

    public void SetData()
    {
        AccountDailyChallengeMyLeagueInfo myLeague = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();

        // A missing league, a zero score or a zero ranking each hide the my-reward icon and show a
        // dash instead.
        if(myLeague == null)
        {
            sprMyReward.gameObject.SetActive(false);
            labelMyRewardCount.text = "-";
        }
        else
        {
            if(myLeague.score == 0)
            {
                sprMyReward.gameObject.SetActive(false);
                labelMyRewardCount.text = "-";
            }
            else
            {
                if(myLeague.ranking == 0)
                {
                    sprMyReward.gameObject.SetActive(false);
                    labelMyRewardCount.text = "-";
                }
            }
        }

        // Row i is league i+1 and column j is reward slot j+1 in the table lookup.
        for(int i = 0; i < 5; i++)
        {
            for(int j = 0; j < 4; j++)
            {
                BaseCommon.BaseWeekly_League_Reward leagueReward;

                if(MonoSingleton<XtsDataManager>.Instance.TryGetWeeklyLeagueReward((i+1), (j+1), out leagueReward))
                {
                    leagueData[i].labelScore[j].text = leagueReward.RewardCount.ToString();
                    leagueData[i].sprReward[j].spriteName = CommonDefine.STORE_MONEY[leagueReward.RewardType];

                    if(myLeague != null)
                    {
                        // An exact ranking match takes this branch; for example, league 2 at
                        // ranking 2 uses the slot whose RankReward is 2.
                        if(myLeague.league == (i+1) && myLeague.ranking == leagueReward.RankReward && myLeague.score != 0 && myLeague.ranking != 0)
                        {
                            sprMyReward.gameObject.SetActive(true);
                            labelMyRewardCount.text = leagueReward.RewardCount.ToString();
                            sprMyReward.spriteName = CommonDefine.STORE_MONEY[leagueReward.RewardType];
                        }

                        else if(myLeague.league == (i+1) && myLeague.ranking > 3 && j == 3 && myLeague.score != 0 && myLeague.ranking != 0)
                        {
                            sprMyReward.gameObject.SetActive(true);
                            labelMyRewardCount.text = leagueReward.RewardCount.ToString();
                            sprMyReward.spriteName = CommonDefine.STORE_MONEY[leagueReward.RewardType];
                        }
                    }
                }
            }
        }

        for(int i = 0; i < 5; i++)
        {
            List <string> buffTexts = MonoSingleton<XtsDataManager>.Instance.GetDailyBuffTexts(i+1);

            for(int j = 0; j < leagueBuffData[i].labelReward.Length; j++)
            {
                // Cleared first so labels beyond the table's text count stay empty; for example,
                // two texts over three labels leave the third blank.
                leagueBuffData[i].labelReward[j].text = string.Empty;

                if(buffTexts.Count > j)
                {
                    leagueBuffData[i].labelReward[j].text = buffTexts[j];
                }
            }
        }

        OnClickFunction(tabBuff.gameObject);
    }

    void Awake()
    {
		UIEventListener.Get(btnClose).onClick += OnClickFunction;
        UIEventListener.Get(tabBuff.gameObject).onClick += OnClickFunction;
        UIEventListener.Get(tabReward.gameObject).onClick += OnClickFunction;
    }

    void OnClickFunction(GameObject obj)
    {
        if(obj == btnClose)
        {
            Out();
        }

        else if(obj == tabBuff.gameObject)
        {
            // Clicking one tab hides it and shows the other, so only the tab not currently
            // selected stays clickable.
            tabBuff.SetClicked(tabBuff.gameObject);

            tabBuff.gameObject.SetActive(false);
            tabReward.gameObject.SetActive(true);
        }

        else if(obj == tabReward.gameObject)
        {
            tabReward.SetClicked(tabReward.gameObject);

            tabBuff.gameObject.SetActive(true);
            tabReward.gameObject.SetActive(false);
        }
    }
}
