/*
 * Shows a season ranking reward popup. It shows the single-ranking or the daily-challenge group
 * according to the current game mode, splits the reward list into parallel value and count arrays,
 * and passes them with rank and league to the daily ranking item.
 */
using UnityEngine;
using RCommon;


public class PanelPopupSeasonRankReward : UIPopupPanel
{
	public UILabel labelMessage;
	public GameObject btnClose;

	public GameObject goSingle;
	public GameObject goDaily;

	public UIObjectRankingReward objPointRank;
	public UIObjectRankingReward objScoreRank;
	public UIObjectRankingReward objDailyRank;

	private void Awake() 
	{
		UIEventListener.Get(btnClose).onClick	= OnClickFunction;
	}

	public void SetData(AccountDailySeasonResultReward info)
	{
		goSingle.SetActive(Singleton<GlobalData>.Instance.GameMode == eGameMode.SingleRankingMode);
		goDaily.SetActive(Singleton<GlobalData>.Instance.GameMode == eGameMode.DailyChallengeMode);

		labelMessage.text = Localization.Get("PanelPopupSeasonRankReward_Message");

		// Index i of values and counts describes the same reward entry, and an empty reward list
		// gives two empty arrays.
		int[] values = new int[info.Rewards.Count];
		int[] counts = new int[info.Rewards.Count];

		for (int i = 0; i < info.Rewards.Count; i++)
		{
			values[i] = info.Rewards[i].RewardValue;
			counts[i] = info.Rewards[i].RewardCount;
		}

		objDailyRank.SetData(Localization.Get("PanelPopupSeasonRankReward_Daily_Head"), info.Rank, values, counts, info.League);
	}

	private void OnClickFunction(GameObject obj)
	{
		if (obj == btnClose)
		{
			Out();
		}
	}

}
