/*
 * Subclass of the league reward popup that adds no behaviour of its own.
 */
using UnityEngine;

public class PanelPopupRankLeagueRewardDayStart : PanelPopupRankLeagueReward
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
