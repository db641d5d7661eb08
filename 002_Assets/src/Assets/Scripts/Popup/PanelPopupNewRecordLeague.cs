/*
 * Fills the rank viewer with a daily challenge league result. SetData takes the notify and picks a
 * window of up to five league entries around the player's new rank. It works out the row the
 * player starts from (before position) and the row they end in (current position), then fills the
 * rows so the base animation can slide the player up. While the popup is shown, a countdown label
 * refreshes on each Timer tick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RCommon;

public class PanelPopupNewRecordLeague : PanelPopupNewRecordRankViewer 
{

	DailyChallengeLeagueInfo 		m_currentMyRankInfo;
	DailyChallengeLeagueInfo 		m_beforeMyRankInfo;
	List<RankInfo> 					m_currentRankList;
	
	DailyChallengeLeaveNotify 		m_dallyRankNotify;

	protected override void OnInSubEvent ()
	{
		if( lblTime != null )
		{
			lblTime.text = string.Empty;
		}

		// Added when the popup comes in and removed when it goes out, so the handler only lives
		// while the popup is shown.
		Timer.eventUpdateTime += RefreshTime;
	}

	protected override void OnOutSubEvent ()
	{
		Timer.eventUpdateTime -= RefreshTime;
	}

	/// <summary>
	/// [PanleMusicPlay]가 보내주는 DailyChallengeLeaveNotify
	/// </summary>
	/// <param name="notify">Notify.</param>
	public override void SetData(ZenvoNia.Common.BaseNotify notify)
	{
		if( albumData != null )
		{
			albumData.SetData();
		}


		m_dallyRankNotify = (DailyChallengeLeaveNotify)notify;
		m_currentMyRankInfo = m_dallyRankNotify.RecentMyRank;
		m_beforeMyRankInfo = m_dallyRankNotify.PreMyRank;
		m_currentRankList = m_dallyRankNotify.LeagueTops;

		// If either the old or the new rank is missing, the popup closes at once without filling
		// anything.
		if(m_beforeMyRankInfo == null || m_currentMyRankInfo == null)
		{
			Out();
			return;
		}

		m_currentMyRankIndex = m_currentMyRankInfo.Rank;

		// The window starts two ranks above the player, but not below 1. For example, rank 10 in a
		// list of 50 gives start 8, end min(13, 50) = 13 and current position 10 - 8 = 2.
		int _viewIndex = Mathf.Max(1, m_currentMyRankIndex - 2);
		int _viewMaxIndex;

		//만약 등수가 낮아 보이지 않는놈이라면
		int all_slot = m_currentMyRankIndex + 2 - m_currentRankList.Count;
		// Near the bottom of the list, the start is pulled up by the shortfall.
		if(all_slot > 0)
		{
			// ViewIndex이 all_slot만큼 땡겨진다.
			_viewIndex = Mathf.Max(1, _viewIndex - all_slot);
		}

		// 5명만 출력한다.
		_viewMaxIndex = Mathf.Min(_viewIndex + 5, m_currentRankList.Count);

		// 내 위치 란킹인덱스
		m_currentMyRankPosition = m_currentMyRankIndex - _viewIndex;


		// In the example, a previous rank of 15 gives min(15 - 8, 13 - 1 - 8) = 4, clamped to the
		// last visible row.
		if(m_beforeMyRankInfo != null && m_beforeMyRankInfo.Rank != 0)
		{
			m_beforeMyRankIndex = m_beforeMyRankInfo.Rank;
			m_beforeMyRankPosition = Mathf.Min(m_beforeMyRankIndex - _viewIndex, _viewMaxIndex - 1 - _viewIndex);
		}
		else
		{
			// 챌린지 모드로 들어온넘의 기록이 50등 이상인경우
			m_beforeMyRankPosition = Mathf.Max(0, _viewMaxIndex - 1 - _viewIndex);
			// 50 marks a previous rank outside the list; that row later shows rank -1, starting
			// from the last visible row.
			m_beforeMyRankIndex = 50;
		}


		// 인덱스 시작일 때 복잡한 판별을 위해 1씩 까준다.
		_viewIndex--;
		// Both bounds are now zero-based list indexes; if they meet, the end is bumped so at least
		// one row is drawn.
		_viewMaxIndex--;

		// 1~5명 처리
		if(_viewIndex == _viewMaxIndex)
		{
			_viewMaxIndex++;
		}

		// 갱신될경우 위치를 체크
		if(m_beforeMyRankPosition < m_currentMyRankPosition)
		{
			// The swap keeps the before position at or below the current one, which the animation
			// loops assume.
			int _temp = m_beforeMyRankPosition;
			m_beforeMyRankPosition = m_currentMyRankPosition;
			m_currentMyRankPosition = _temp;
		}


		AllRankObjectsOff();

		// Sprite set
		AccountDailyChallengeMyLeagueInfo _myLeagueInfo = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();
		sprLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[_myLeagueInfo.league];
		lblLeague.text = CommonDefine.LEAGUE_STRING_NAMES[_myLeagueInfo.league];

		for(int i = _viewIndex; i < _viewMaxIndex; i++)
		{
			int unchanged_count = 0;
			// Rows from the current position up to the before position read one entry further,
			// which skips the player's own new entry. In the example, rows 2 and 3 show ranks 11
			// and 12, and after the animation they sit just below the player.
			if(m_currentMyRankPosition <= (i - _viewIndex) && m_beforeMyRankPosition > (i - _viewIndex))
			{
				unchanged_count = 1;
			}

			RankingItemData	dataItem = new RankingItemData(
				m_currentRankList[i + unchanged_count].Ranking,
				m_currentRankList[i + unchanged_count].Nick,
				m_currentRankList[i + unchanged_count].Score,
				0,
				false,
				m_currentRankList[i + unchanged_count].ProfileImg,
				m_currentRankList[i + unchanged_count].ProfileID,
				m_currentRankList[i + unchanged_count].AllowInfo,
				_myLeagueInfo.league);

			objRankingDatas[i - _viewIndex].gameObject.SetActive(true);

			// 랭크가 상승했다면
			if(i - _viewIndex == m_beforeMyRankPosition)
			{
				// The row at the before position is redrawn as the player, with the old rank, new
				// score and nickname; the picture comes from the player's entry at the new rank.
				dataItem.isFriend = false;

				if(m_beforeMyRankIndex == 50)
				{
					dataItem.rank = -1;
				}
				else
				{
					dataItem.rank = m_beforeMyRankIndex;
				}
				dataItem.profileUrl = m_currentRankList[m_currentMyRankIndex - 1].ProfileImg;
				dataItem.score = (int)m_currentMyRankInfo.Score;
				dataItem.name = Singleton<AccountManager>.Instance.NickName;
			}

			objRankingDatas[i - _viewIndex].SetData(dataItem, dataItem.profileId == Singleton<AccountManager>.Instance.ProfileID);
		}

		if( lblOk != null ) lblOk.text = Localization.Get( "PanelPopup_btnOK" );
		if( lblImpress != null ) lblImpress.text = Localization.Get( "PanelPopup_btnImpressing" );

		// Fills the countdown right away instead of waiting for the next tick.
		RefreshTime( );
	}

	private void AllRankObjectsOff()
	{
		for(int i = 0 ; i < objRankingDatas.Length; i++)
		{
			objRankingDatas[i].gameObject.SetActive(false);
		}
	}

	private void RefreshTime( )
	{
		if( lblTime != null )
		{
			lblTime.text = Timer.Instance.ConvertTime( Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN );
		}
	}
}
