using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The ranking modes as the player reaches them from the lobby's btnSingleMode: the mode select, the season's song
// select and a song's ranking info, the daily challenge's days and league, the showcase's floors.
public class RankingJobTests
{
	// A player who has played the campaign up to the level the ranking modes ask for (SingleModeUnlockUserLevel 2,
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

	static void Dump(string path) { using (StringWriter w = new StringWriter()) { TextWriter o = Console.Out; Console.SetOut(w); Player.Show(); Console.SetOut(o); File.WriteAllText(path, w.ToString()); } }

	[Fact]
	public void SingleRankingSongToRankInfo()
	{
		using (GameRun run = new GameRun())
		{
			StreamWriter errw = new StreamWriter("/tmp/rk/testerr.txt"); errw.AutoFlush = true; Console.SetError(errw);
			run.ToLobby();
			Played(run, 2);
			run.Click("btnClose");
			run.Click("btnSingleMode");
			run.Click("scriptSingleRank.objUnlock");
			Assert.NotNull(run.WaitFor("PanelPopupRankSongSelect(Clone)"));
			run.Click("0");
			run.Click("btnSelected");
			run.Click("tabList4[0]");
			Dump("/tmp/rk/show1.txt");
			run.Click("scriptBtnReady");
			run.Click("btnPlay");
			run.Wait(3f);
			Assert.Equal(4, User(run).SingleRankingSta);		// SingleEnter: one ranking stamina
			Assert.Equal("Game", Application.loadedLevelName);
			Dump("/tmp/rk/show.txt");
		}
	}

	[Fact]
	public void DailyChallengeDays()
	{
		using (GameRun run = new GameRun())
		{
			StreamWriter errw = new StreamWriter("/tmp/rk/testerr2.txt"); errw.AutoFlush = true; Console.SetError(errw);
			run.ToLobby();
			Played(run, 2);
			run.Click("btnClose");
			run.Click("btnSingleMode");
			run.Click("scriptWeeklyScore.objUnlock");
			run.Wait(2f);
			Dump("/tmp/rk/d1.txt");
			run.Click("btnScoreRank");
			Assert.Contains("Beginner - 1", GameRun.Labels("labelLeague"));		// the league list
			run.Click("btnBack");
			run.Click("0");
			run.Click("btnSelected");
			Dump("/tmp/rk/d2.txt");
			run.Click("scriptBtnReady");
			run.Click("btnPlay");
			Dump("/tmp/rk/d3.txt");
			run.Click("btnOk");
			run.Wait(3f);
			Assert.Equal(70, User(run).Cash);		// DailyChallengeEnter: Monday's course on Thursday, DailyRankEnterCash (10) a day
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ShowcaseFloor()
	{
		using (GameRun run = new GameRun())
		{
			StreamWriter errw = new StreamWriter("/tmp/rk/testerr3.txt"); errw.AutoFlush = true; Console.SetError(errw);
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
}
