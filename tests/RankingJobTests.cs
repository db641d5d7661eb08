using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The ranking modes as the player reaches them from the lobby's btnSingleMode: the mode select, the season's song
// select and a song's ranking info, the daily challenge's days and league, the showcase's floors.
public class RankingJobTests
{
	// A player who has played the campaign up to the level the ranking modes ask for (SingleScoreRankModeUnlockUserLevel 2,
	// ShowCaseModeUnlockLevel 5) and cleared First Light (10101): that play is the Game scene's; its outcome is set
	// here on the server's account and given to the client as a CampaignLeave's refresh would.
	static void Played(GameRun run, int level)
	{
		User(run).Level = level;
		Singleton<AccountManager>.Instance.SetLevel(level, 0);
		Singleton<AccountMusicManager>.Instance.RefreshMusicInfo(new RCommon.MusicInfo { MusicKey = 10101, Score = 100000 });
	}

	static RCommon.UserInfo User(GameRun run)
	{
		return (RCommon.UserInfo)typeof(GameServer.GameAccount).GetField("m_User", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(run.Server.Account);
	}

	// The texts of the active labels of that name in the panel of that name.
	static List<string> Labels(string panel, string name)
	{
		List<string> texts = new List<string>();
		foreach (UILabel label in GameRun.Find(panel).GetComponentsInChildren<UILabel>())
		{
			if (label.name == name)
				texts.Add(label.text);
		}
		return texts;
	}

	[Fact]
	public void SingleRankingSongToRankInfo()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			Played(run, 2);
			run.Click("btnClose");
			run.Click("BtnModeSelect");
			run.Click("scriptSingleRank.objUnlock");
			Assert.NotNull(run.WaitFor("PanelPopupRankSongSelect(Clone)"));
			run.Click("0");
			run.Click("BtnSelect");
			run.Click("EasyTab");
			run.Click("BtnReady");
			run.Click("BtnPlay");
			run.Wait(3f);
			Assert.Equal(4, User(run).SingleRankingSta);		// SingleEnter: one ranking stamina
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void DailyChallengeDays()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			Played(run, 2);
			run.Click("btnClose");
			run.Click("BtnModeSelect");
			run.Click("scriptWeeklyScore.objUnlock");
			run.Wait(2f);
			run.Click("btnScoreRank");
			Assert.Contains("Beginner - 1", GameRun.Labels("labelLeague"));		// the league list
			run.Click("btnBack");
			run.Click("0");
			run.Click("BtnSelect");
			run.Click("BtnReady");
			run.Click("BtnPlay");
			int today = ((int)DateTime.Today.DayOfWeek + 6) % 7 + 1;		// the week starts on Monday (WeeklyScoreResetDay 1)
			if (today > 1)
				run.Click("btnOk");		// a past day's course costs DailyRankEnterCash (10) a day
			run.Wait(3f);
			Assert.Equal(100 - 10 * (today - 1), User(run).Cash);		// DailyChallengeEnter: Monday's course
			Assert.Equal(today > 1 ? 5 : 4, User(run).SingleRankingSta);
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ShowcaseFloor()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			Played(run, 5);
			run.Click("btnClose");
			run.Click("showcaseUserLock.objUnlock");
			Assert.Contains("Score 100,000 or more", GameRun.Labels("labelClearConditionBody"));		// floor 1 (bt_showcase)
			run.Click("btnReady");
			run.Click("btnShowCasePlay");
			run.Wait(3f);
			Assert.Equal(2, User(run).ShowcaseSta);		// ShowcaseEnter: floor 1's PlayPriceCount of the day's 3 plays
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Leaderboards()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			Played(run, 2);
			// a single-ranking play of First Light (Easy) as the Game scene reports it
			run.Server.Account.SingleEnter(new RCommon.SingleEnterRequest { MusicKey = 10101 });
			run.Server.Account.SingleLeave(new RCommon.SingleLeaveRequest { Score = 150000, CharacterPlusPoint = 30 });
			Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.TutoAllComplete, true);		// past the ranking tutorial
			run.Click("btnClose");
			run.Click("BtnModeSelect");
			run.Click("scriptSingleRank.objUnlock");
			Assert.Contains("Rewards by rank at the end of the week.", GameRun.Labels("labelWeekText"));		// the season-start popup
			run.Click("btnOK");
			run.Click("0");
			run.Click("BtnSelect");
			run.Click("EasyTab");
			Assert.Contains("150,000", Labels("PanelPopupRankInfo(Clone)", "labelScore"));		// the song's board (SingleMusicRank)
			run.Click("btnBack");
			run.Click("btnSingleRank");
			Assert.Contains("150,000", Labels("PanelPopupRankListSingle(Clone)", "labelScore"));		// the season's score board
			run.Click("PointRank");
			Assert.Contains("30", Labels("PanelPopupRankListSingle(Clone)", "labelScore"));		// the point board
			run.Click("btnInfo");
			Assert.Contains("Rank 2 ~ 10", GameRun.Labels("labelRank"));		// the season's rewards (bt_ranking_reward)
			run.Click("btnClose");
			run.Click("0");		// the ranker: best 5 songs (SingleScoreWeeklyTop)
			Assert.Contains("First Light", GameRun.Labels("labelSongName"));
			run.Click("btnDetailCharacter");		// the squad of that song (SingleScoreTopSquad)
			Assert.Contains("Yuna", GameRun.Labels("labelCharacterName"));
		}
	}
}
