/*
 * Shows the score leaderboard after a single play when the score rank number dropped or a first
 * score rank appeared. It lays out up to five rows in the order they stood before the climb. The
 * song/point ranker opens this popup by name when it closes, and this popup chains nothing
 * further. RefreshTime keeps the reset countdown current while the timer event is hooked, from
 * OnInSubEvent until OnOutSubEvent.
 */
using UnityEngine;
using System.Collections.Generic;


public class PanelPopupNewRecordScoreRank : PanelPopupNewRecordRankViewer
{
	private int m_currentMyRankArrayIndex = 0;
	private List<RCommon.RankInfo> m_currentSingleInfo = null;
	private RCommon.RankInfo m_currentMyRankInfo = null;
	private RCommon.RankInfo m_beforeMyRankInfo = null;

	private RCommon.SingleLeaveNotify m_singleRankNotify = null;

	protected override void OnInSubEvent()
	{
		if(lblTime != null)
		{
			lblTime.text = string.Empty;
		}

		Timer.eventUpdateTime += RefreshTime;
	}

	protected override void OnOutSubEvent()
	{
		Timer.eventUpdateTime -= RefreshTime;
	}

	public override void SetData(ZenvoNia.Common.BaseNotify notify)
	{
		if(objScoreRank != null)
		{
			objScoreRank.SetActive(false);
		}

		if(objSingleRank != null)
		{
			objSingleRank.SetActive(true);
		}

		m_singleRankNotify = (RCommon.SingleLeaveNotify)notify;

		// Because && binds tighter than ||, this accepts pre > recent, or pre 0 with recent above
		// 0. So 9→4 and 0→4 pass, while 0→0 and 4→9 mark the panel out.
		if (m_singleRankNotify.PreMyScoreRank.Ranking > m_singleRankNotify.RecentMyScoreRank.Ranking || m_singleRankNotify.PreMyScoreRank.Ranking == 0 && m_singleRankNotify.RecentMyScoreRank.Ranking > 0)
		{
			if(lblSingleHead != null)
			{
				lblSingleHead.text = Localization.Get("SingleRank_ScoreRanking_Head");
			}
			m_currentSingleInfo = m_singleRankNotify.ScoreLeaderboard;
			m_currentMyRankInfo = m_singleRankNotify.RecentMyScoreRank;
			m_beforeMyRankInfo = m_singleRankNotify.PreMyScoreRank;
		}
		else
		{
			isOut = true;
			return;	
		}

		if( m_currentSingleInfo == null || m_currentSingleInfo.Count == 0 || m_currentMyRankInfo == null)
		{
			isOut = true;
			return;
		}

		// 현재 내 랭킹을 찾는다.
		if(m_currentMyRankInfo != null)
		{
			for(int i=0; i<m_currentSingleInfo.Count; i++)
			{
				if(m_currentSingleInfo[i].Ranking == m_currentMyRankInfo.Ranking)
				{
					m_currentMyRankPosition = i;
					m_currentMyRankIndex = m_currentMyRankInfo.Ranking;
				}
			}
		}
		if(m_beforeMyRankInfo != null && m_beforeMyRankInfo.Ranking != 0)
		{
			// This counts back from the last row and assumes the listed ranks are consecutive.
			// With ranks 10–14 and an old rank of 12, the slot is 5 - (14 - 12) - 1 = 2. An old
			// rank at or past the last row uses the bottom row.
			int lastRankIndex = m_currentSingleInfo[m_currentSingleInfo.Count-1].Ranking;
			bool isOverRanking = (lastRankIndex > m_beforeMyRankInfo.Ranking);
			if(isOverRanking)
			{
				m_beforeMyRankIndex = m_beforeMyRankInfo.Ranking;
				m_beforeMyRankPosition = m_currentSingleInfo.Count - (lastRankIndex - m_beforeMyRankIndex) - 1;
			}
			else
			{
				m_beforeMyRankIndex = m_beforeMyRankInfo.Ranking;
				m_beforeMyRankPosition = m_currentSingleInfo.Count-1;
			}
		}
		else
		{
			// With no previous score rank, -1 is shown as the rank and the player starts from the
			// bottom row.
			m_beforeMyRankIndex = -1;
			m_beforeMyRankPosition = m_currentSingleInfo.Count-1;
		}

		const int DEFAULT_RANK_ARRAY_INDEX = 0;
		int currentMyRankArrayIndex = DEFAULT_RANK_ARRAY_INDEX;
		{
			// UI틀상 5번을 도는 한정으로 조정한다.
			int max = Mathf.Min(5, m_currentSingleInfo.Count);
			AllRankObjectsOff();
			for(int i=currentMyRankArrayIndex; i<max; i++)
			{
				// Between the new slot and the old slot, each row shows the next entry down, so
				// the board reads as it did before the climb. The old slot is at most Count-1,
				// which keeps i+1 inside the list.
				int moveArrayIndex = 0;
				if(m_currentMyRankPosition <= i)
				{
					if(m_beforeMyRankPosition > i)
					{
						moveArrayIndex = 1;
					}
				}

				RankingItemData data = new RankingItemData(m_currentSingleInfo[i+moveArrayIndex].Ranking, m_currentSingleInfo[i+moveArrayIndex].Nick,
					m_currentSingleInfo[i+moveArrayIndex].Score, 0, m_currentSingleInfo[i+moveArrayIndex].IsFriend
					, m_currentSingleInfo[i+moveArrayIndex].ProfileImg, m_currentSingleInfo[i+moveArrayIndex].ProfileID
					, m_currentSingleInfo[i+moveArrayIndex].AllowInfo, (int)m_currentSingleInfo[i+moveArrayIndex].DailyChallengeLeagueType);
				objRankingDatas[i].gameObject.SetActive(true);

				// The old slot is filled with the player's current score and profile under the
				// previous rank.
				if(i == m_beforeMyRankPosition)
				{
					if(m_beforeMyRankIndex == -1)
					{
						data.rank = -1;
					}
					else
					{
						data.rank = m_beforeMyRankInfo.Ranking;
					}
					data.score = m_currentMyRankInfo.Score;
					data.name = m_currentMyRankInfo.Nick;
					data.isFriend = false;
					data.profileId = m_currentMyRankInfo.ProfileID;
					data.profileUrl = m_currentMyRankInfo.ProfileImg;
					data.leagueIndex = (int)m_currentMyRankInfo.DailyChallengeLeagueType;
				}
				objRankingDatas[i].SetData(data, data.profileId == Singleton<AccountManager>.Instance.ProfileID ? true : false, false);
			}
		}
		lblOk.text = Localization.Get("PanelPopup_btnOK");
		lblImpress.text = Localization.Get("PanelPopup_btnImpressing");

		RefreshTime();
	}
	private void AllRankObjectsOff()
	{
		for(int i=0; i<objRankingDatas.Length; i++)
		{
			objRankingDatas[i].gameObject.SetActive(false);
		}
	}

	private void RefreshTime()
	{
		if(lblTime != null)
		{
			lblTime.text = MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);
		}
	}
}
