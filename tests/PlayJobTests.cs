using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Xunit;

// The campaign as the player plays it: the tour map, a stage's song roll, its info and difficulty, the play popup
// (stamina), the Game scene with the song judged by touches, and the pause popup.
public class PlayJobTests
{
	[Fact]
	public void AStageOfTheTourMapIsChosenPlayedJudgedPausedAndLeft()
	{
		using (GameRun run = new GameRun())
		{
			ToPlay(run, "BtnPlayNormal");
			Assert.Equal(29, MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA).currentCount);		// 30 less the stage's 1 (the play popup's -1)

			// song_a_nm: the first note on lane 1 at 2 s is touched on time, the next (lane 4 at 2.5 s, lane 2 at 3 s) are left alone
			PatternPlayer song = MonoSingleton<PatternPlayer>.Instance;
			while (song.CurTime < 1.96f)
				Engine.Frame(1f / 30f);
			Input.AddTouch(Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(1)), 0.1f);
			while (song.CurTime < 3.4f)
				Engine.Frame(1f / 30f);
			GameData data = MonoSingleton<InGamePlayer>.Instance.Gamedata;
			Assert.Equal(1, data.judgmentCount[(int)CommonDefine.Judgment.Perfect].Int);
			Assert.Equal(2, data.judgmentCount[(int)CommonDefine.Judgment.Miss].Int);

			// the drag note on lane 2 at 6 s: a finger held on the lane as it passes is judged
			while (song.CurTime < 5.9f)
				Engine.Frame(1f / 30f);
			Input.AddTouch(Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(2)), 0.3f);
			while (song.CurTime < 6.3f)
				Engine.Frame(1f / 30f);
			Assert.Equal(2, data.judgmentCount[(int)CommonDefine.Judgment.Perfect].Int);
			Assert.True(MonoSingleton<InGamePlayer>.Instance.Score > 0);
			Assert.Contains(MonoSingleton<InGamePlayer>.Instance.Score.ToString("n0"), GameRun.Labels("labelScore"));

			// pause: the song stops; continue: a countdown, then it plays on; pause and leave: back to the tour map
			run.Click("btnPause");
			Assert.Equal(INGAMESTATE.Pause, Singleton<GameStateManager>.Instance.CurrentInGameState);
			Assert.False(MonoSingleton<PatternPlayer>.Instance.IsPlaying);
			run.Click("btnContinue");
			Assert.NotEmpty(GameRun.Labels("labelCountDown"));
			for (float t = 0f; t < 5f && !MonoSingleton<PatternPlayer>.Instance.IsPlaying; t += 0.5f)
				run.Wait(0.5f);
			Assert.True(MonoSingleton<PatternPlayer>.Instance.IsPlaying);
			Assert.Empty(GameRun.Labels("labelCountDown"));		// the countdown gone at its end

			run.Click("btnPause");
			run.Click("btnMainmenu");		// CampaignLeave with IsStop
			for (float t = 0f; t < 10f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
				run.Wait(0.5f);
			Assert.Equal("Mainmenu", Application.loadedLevelName);
			Assert.Contains("Act 1", GameRun.Labels("labelActName"));
		}
	}

	[Fact]
	public void AStagePlayedToItsEndGivesItsResultARewardBoxAndItsStarOnTheTourMap()
	{
		using (GameRun run = new GameRun())
		{
			ToPlay(run);
			ToState(INGAMESTATE.Reward);		// the clear banner goes, the stars CampaignLeave gave, then the reward boxes
			Assert.Equal(1, MonoSingleton<InGamePlayer>.Instance.Gamedata.starCount.Int);		// a clear, below the target score, not all combo
			run.Click("btnClick");		// a box: the first reward
			run.Click("btnFinish");		// no paid second box
			run.Click("btnOk");
			Assert.Contains("First Light", GameRun.Labels("labelSongName"));
			Assert.Contains("Keep the whole team alive", GameRun.Labels("labelMission"));
			Assert.Contains("EXP +30", GameRun.Labels("labelExp"));		// the team's characters: the stage's RewardCharacterExp

			run.Click("btnMainmenu");		// to the lobby (First Light is open from the start: no song unlock popup)
			run.Click("campaignUserLock.objUnlock");
			Assert.Contains("1/15", GameRun.Labels("labelStar"));
			Assert.NotNull(GameRun.Find("1/IconNormal/starCounts[0]"));
			Assert.Null(GameRun.Find("1/IconNormal/starCounts[1]"));
			UICamera.Click(Engine.Find("6/6/objHidden"));		// the hidden stage, not open yet: its conditions
			Assert.NotNull(run.WaitFor("PanelPopupHiddenStage(Clone)"));
			Assert.Contains("Three stars on 2 stages of this act (0/3)", GameRun.Labels("labelHint"));
		}
	}

	[Fact]
	public void AShowcaseFloorIsPlayedToItsResult()
	{
		using (GameRun run = new GameRun())
		{
			run.HeldAccount().User.Level = 5;		// the showcase opens at level 5
			run.ToLobby();
			run.Click("showcaseUserLock.objUnlock");
			Assert.Contains("Stage 1", GameRun.Labels("labelStageNum"));
			run.Click("btnReady");
			run.Click("btnShowCasePlay");		// ShowcaseEnter: a play of the day
			ToState(INGAMESTATE.Clear);		// the song ends; ShowcaseLeave: no touch, below the floor's clear score
			run.WaitFor("PanelPopupShowCaseResultFailed(Clone)");
			Assert.Contains("0", GameRun.Labels("labelCurrentScore"));
			Assert.Contains("100,000", GameRun.Labels("labelTargetScore"));		// the floor's clear score (MusicClearScoreStar1Add)
			Assert.Equal(2, run.Server.Account.User.ShowcaseSta);
			run.Click("btnMainmenu");
			for (float t = 0f; t < 10f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
				run.Wait(0.5f);
			Assert.Equal("Mainmenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheActStarRewardIsTakenOnceTheActsStarsAreThere()
	{
		using (GameRun run = new GameRun())
		{
			// the account has cleared the act's five stages all combo over their target scores: three stars each
			GameServer.GameAccount account = run.HeldAccount();
			account.User.Level = 2;		// the tour's level
			for (int stage = 1; stage <= 5; stage++)
			{
				account.CampaignEnter(new RCommon.CampaignEnterRequest { StageKey = stage, MusicKey = 10101 });
				account.CampaignLeave(new RCommon.CampaignLeaveRequest { Score = 100000, Combo = 26, IsAllCombo = true, IsMissionComplete = true });
			}
			run.ToLobby();
			run.Click("campaignUserLock.objUnlock");
			Assert.Contains("15/15", GameRun.Labels("labelStar"));

			// a stage of the act chosen (its song roll and info), then back on the tour map: CampaignActReward
			UICamera.Click(Engine.Find("1/1/IconNormal"));
			run.Wait(3f);
			run.Click("BtnEnter");
			run.Click("btnClose");
			run.Click("btnClose");
			run.Click("campaignUserLock.objUnlock");
			Assert.NotNull(run.WaitFor("PanelPopupCampaignClearAllStar(Clone)"));
			Assert.Contains("You received 100.", GameRun.Labels("labelData"));
			Assert.Equal(200, account.User.Cash);		// 100 and bt_act_star_reward's 100
			run.Click("btnOk");

			run.Click("btnSongListOpen");		// the act's songs: First Light cleared, the other still locked
			Assert.Contains("Yuna - First Light", GameRun.Labels("labelLockSongName"));
			Assert.Contains("Locked", GameRun.Labels("labelSongName"));
			run.Click("btnClose");
			UICamera.Click(Engine.Find("6/6/objHidden"));		// the hidden stage, open with three stars on two stages: the boss popup
			Assert.NotNull(run.WaitFor("PanelPopupCampaignStageBoss(Clone)"));
		}
	}

	// The song's frames unpaced up to that state, then paced while the network answers.
	static void ToState(INGAMESTATE state)
	{
		for (int i = 0; i < 30 * 120 && Singleton<GameStateManager>.Instance.CurrentInGameState < INGAMESTATE.SongEnd; i++)
			Engine.Frame(1f / 30f);
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < 20 && Singleton<GameStateManager>.Instance.CurrentInGameState < state)
			Engine.Run(0.1f, 1f / 30f);
		Assert.Equal(state, Singleton<GameStateManager>.Instance.CurrentInGameState);
	}

	// A player at the tour's level: lobby → tour map → stage 1's song roll → its info → a difficulty (Easy) → play: the Game scene with the song playing.
	// (One run: the sign-in stand-in stays signed in for a second run in the same process.)
	static void ToPlay(GameRun run, string difficulty = "BtnPlayEasy")
	{
		run.HeldAccount().User.Level = 2;		// the tour's level (TourModeUnlockUserLevel)
		run.ToLobby();
		run.Click("campaignUserLock.objUnlock");		// the campaign button beside its lock
		Assert.Contains("Act 1", GameRun.Labels("labelActName"));
		Assert.Contains("0/15", GameRun.Labels("labelStar"));
		Assert.NotNull(run.WaitFor("5"));		// the act's five stage icons on the map

		UICamera.Click(Engine.Find("1/1/IconNormal"));		// stage 1: the song roll (CampaignMusic)
		run.Wait(3f);		// the slot machine rolls to the stage's song
		Assert.Contains("Act 1, stage 1: Street Stage", GameRun.Labels("labelStageName"));
		Assert.Contains("First Light", GameRun.Labels("labelSongName"));
		run.Click("BtnEnter");
		Assert.Contains("Normal", GameRun.Labels("labelPattenStageName"));
		run.Click(difficulty);
		Assert.NotNull(run.WaitFor("BtnPlay"));
		run.Click("BtnPlay");		// RefreshLeagueInfo → CampaignEnter → the Game scene
		for (float t = 0f; t < 20f && Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play; t += 0.5f)
			run.Wait(0.5f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(INGAMESTATE.Play, Singleton<GameStateManager>.Instance.CurrentInGameState);
	}
}
