/*
 * Reward info popup for single ranking. It handles the score ranking first and then the point
 * ranking. For each, it lists the reward tiers from XtsDataManager in the tier slots, hides slots
 * beyond the tier count, and shows the reward the player's own rank would earn. Both halves follow
 * the same steps, each with its own rank info, tier list, slots and max range.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseCommon;
using RCommon;

public class PanelPopupSingleRankRewardInfo : UIPopupPanel
{
	public GameObject btnClose;

	public UIObjectRankingRewardItem[] score_rankRewardItem;
	public UIObjectRankingRewardItem[] point_rankRewardItem;

	public UILabel labelScoreMyRewardCount;
	public UISprite sprScoreRewardType;

	public UILabel labelPointMyRewardCount;
	public UISprite sprPointRewardType;


	public void SetData()
	{
		AccountSingleScoreRankingInfo scoreInfo;
		// No ranking info, or a rank of zero or below, shows "-" and hides the reward icon.
		if (!Singleton<AccountRankingManager>.Instance.TryGetSingleScoreRankingInfo(out scoreInfo))
		{
			labelScoreMyRewardCount.text = "-";
			sprScoreRewardType.gameObject.SetActive(false);
		}
		else if (scoreInfo.ranking <= 0)
		{
			labelScoreMyRewardCount.text = "-";
			sprScoreRewardType.gameObject.SetActive(false);
		}

		// Missing info counts as rank 0, which matches no ranged tier because of the myScoreRank
		// != 0 check.
		int myScoreRank = scoreInfo != null ? scoreInfo.ranking : 0;

		List<BaseRanking_Reward> rankScoreRewards = MonoSingleton<XtsDataManager>.Instance.GetRankingReward((int)eRankType.SingleMatchScoreRank);

		for (int i = 0; i < score_rankRewardItem.Length; i++)
		{
			if (rankScoreRewards.Count > i)
			{
				score_rankRewardItem[i].SetData(new RankingRewardItem(rankScoreRewards[i]));
				if (scoreInfo != null)
				{
					// A tier applies when the rank falls inside its inclusive RankMin..RankMax
					// range, and if several tiers match, the last one in list order wins.
					if (rankScoreRewards[i].RankMax >= myScoreRank && rankScoreRewards[i].RankMin <= myScoreRank && myScoreRank != 0)
					{
						labelScoreMyRewardCount.text = Localization.Get("Number", rankScoreRewards[i].RewardCount);
						sprScoreRewardType.gameObject.SetActive(true);
						sprScoreRewardType.spriteName = CommonDefine.REWARD_ICON_NAME[rankScoreRewards[i].RewardType];
					}

					// A tier with both RankMin and RankMax at 0 covers ranks beyond the listed
					// ranges. With a max range of 100, rank 150 takes this tier's reward, while
					// rank 80 does not.
					if (rankScoreRewards[i].RankMax == 0 && rankScoreRewards[i].RankMin == 0 && myScoreRank > MonoSingleton<XtsDataManager>.Instance.GetRankingSingleTotalScoreMaxRange())
					{
						labelScoreMyRewardCount.text = Localization.Get("Number", rankScoreRewards[i].RewardCount);
						sprScoreRewardType.gameObject.SetActive(true);
						sprScoreRewardType.spriteName = CommonDefine.REWARD_ICON_NAME[rankScoreRewards[i].RewardType];
					}
				}
			}
			else
			{
				// Slots past the end of the tier list are hidden, so with 5 slots and 3 tiers,
				// slots 3 and 4 are hidden.
				score_rankRewardItem[i].gameObject.SetActive(false);
			}
		}

		AccountSinglePointRankingInfo pointInfo;
		if (!Singleton<AccountRankingManager>.Instance.TryGetSinglePointRankingInfo(out pointInfo))
		{
			labelPointMyRewardCount.text = "-";
			sprPointRewardType.gameObject.SetActive(false);
		}
		else if (pointInfo.ranking <= 0)
		{
			labelPointMyRewardCount.text = "-";
			sprPointRewardType.gameObject.SetActive(false);
		}

		// The same variable now holds the point rank, and the point half follows the same rules as
		// the score half.
		myScoreRank = pointInfo != null ? pointInfo.ranking : 0;

		rankScoreRewards.Clear();
		List<BaseRanking_Reward> rankPointRewards = MonoSingleton<XtsDataManager>.Instance.GetRankingReward((int)eRankType.SingleMatchPointRank);

		for (int i = 0; i < point_rankRewardItem.Length; i++)
		{
			if (rankPointRewards.Count > i)
			{
				point_rankRewardItem[i].SetData(new RankingRewardItem(rankPointRewards[i]));
				if (pointInfo != null)
				{
					if (rankPointRewards[i].RankMax >= myScoreRank && rankPointRewards[i].RankMin <= myScoreRank && myScoreRank != 0)
					{
						labelPointMyRewardCount.text = Localization.Get("Number", rankPointRewards[i].RewardCount);
						sprPointRewardType.gameObject.SetActive(true);
						sprPointRewardType.spriteName = CommonDefine.REWARD_ICON_NAME[rankPointRewards[i].RewardType];
					}
					if (rankPointRewards[i].RankMax == 0 && rankPointRewards[i].RankMin == 0 && myScoreRank > MonoSingleton<XtsDataManager>.Instance.GetRankingSinglePointMaxRange())
					{
						labelPointMyRewardCount.text = Localization.Get("Number", rankPointRewards[i].RewardCount);
						sprPointRewardType.gameObject.SetActive(true);
						sprPointRewardType.spriteName = CommonDefine.REWARD_ICON_NAME[rankPointRewards[i].RewardType];
					}
				}
			}
			else
			{
				point_rankRewardItem[i].gameObject.SetActive(false);
			}
		}
	}

	#region Unity

	private void Awake()
	{
		UIEventListener.Get(btnClose).onClick += OnClickFunction;
	}

	#endregion

	#region Private

	private void OnClickFunction(GameObject obj)
	{
		if (obj == btnClose)
		{
			OutNow();
		}
	}
	#endregion

}
