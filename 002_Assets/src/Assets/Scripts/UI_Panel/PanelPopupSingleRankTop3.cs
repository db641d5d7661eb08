/*
 * Shows the top single-ranking players for score and for points. OnIn registers OnSingleTopRank as
 * the handler for top-rank notifications and requests both rankings from the web socket client.
 * Each reply is stored in AccountRankingManager before its slot row is filled from the stored
 * list, and OnOut clears every slot.
 */
using UnityEngine;
using System.Collections.Generic;
using RCommon;

public class PanelPopupSingleRankTop3 : UIPopupPanel
{
	public UIObjectRankingItem[] scoreRanks;
	public UIObjectRankingItem[] pointRanks;
	public GameObject btnClose;
	void Awake()
	{
		UIEventListener.Get(btnClose).onClick = OnClickFunction;
	}

	void OnClickFunction(GameObject obj)
	{
		if (obj == btnClose)
		{
			Out();
		}
	}

	protected override void OnIn(bool isFirstCall)
	{
		ActionHandlerObject.AddEvent_SingleMusicRankTop(OnSingleTopRank);
		MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleTopRank(eRankType.SingleMatchScoreRank);
		MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleTopRank(eRankType.SingleMatchPointRank);
	}

	protected override void OnOut()
	{
		for (int i = 0; i < scoreRanks.Length; i++)
		{
			scoreRanks[i].Clear();
		}

		for (int i = 0; i < pointRanks.Length; i++)
		{
			pointRanks[i].Clear();
		}
	}



	void ScoreRankSetting()
	{
		List<AccountRankingInfo> scoreTopRanker = Singleton<AccountRankingManager>.Instance.GetSingleScoreRankingTopUserList();

		// Slots beyond the number of top players are hidden, and a slot hidden earlier is shown
		// again when it is filled.
		for (int i = 0; i < scoreRanks.Length; i++)
		{
			if (scoreTopRanker.Count > i)
			{
				scoreRanks[i].gameObject.SetActive(true);
				// The second SetData argument is true only for the row whose profileID matches the
				// player's own.
				scoreRanks[i].SetData(new RankingItemData(scoreTopRanker[i].ranking,
													scoreTopRanker[i].nick,
													scoreTopRanker[i].score,
													0, scoreTopRanker[i].isMyFriend,
													scoreTopRanker[i].profileImg,
													scoreTopRanker[i].profileID,
													scoreTopRanker[i].AllowInfo,
													scoreTopRanker[i].league),
													scoreTopRanker[i].profileID == Singleton<AccountManager>.Instance.ProfileID,
													false);
			}
			else
			{
				scoreRanks[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Mirrors ScoreRankSetting for the point ranking list and slots.
	/// </summary>
	void PointRankSetting()
	{
		List<AccountRankingInfo> pointTopRanker = Singleton<AccountRankingManager>.Instance.GetSinglePointRankingTopUserList();

		for (int i = 0; i < pointRanks.Length; i++)
		{
			if (pointTopRanker.Count > i)
			{
				pointRanks[i].gameObject.SetActive(true);
				pointRanks[i].SetData(new RankingItemData(pointTopRanker[i].ranking,
													pointTopRanker[i].nick,
													pointTopRanker[i].score,
													0, pointTopRanker[i].isMyFriend,
													pointTopRanker[i].profileImg,
													pointTopRanker[i].profileID,
													pointTopRanker[i].AllowInfo,
													pointTopRanker[i].league),
												pointTopRanker[i].profileID == Singleton<AccountManager>.Instance.ProfileID,
												false);
			}
			else
			{
				pointRanks[i].gameObject.SetActive(false);
			}
		}
	}

	void OnSingleTopRank(SingleMusicRankTopNotify notify)
	{
		// A notify without a leaderboard is ignored, so the slots keep their previous contents.
		if (notify.Leaderboard == null)
		{
			return;
		}
		// The rank type picks which list is refreshed and redrawn, and any other type is ignored.
		switch (notify.RankType)
		{
			case RCommon.eRankType.SingleMatchScoreRank:
				Singleton<AccountRankingManager>.Instance.RefreshTopUserSingleScoreRanking(notify.Leaderboard);
				ScoreRankSetting();
				break;
			case RCommon.eRankType.SingleMatchPointRank:
				Singleton<AccountRankingManager>.Instance.RefreshTopUserSinglePointRanking(notify.Leaderboard);
				PointRankSetting();
				break;
		}
	}
}
