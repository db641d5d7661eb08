using System.Collections.Generic;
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
			ToPlay(run);
			Assert.Equal(25, MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA).currentCount);		// 30 less the stage's 5

			// song_a_ez: the first note on lane 1 at 2 s is touched on time, the next (lane 4 at 3 s) is left alone
			PatternPlayer song = MonoSingleton<PatternPlayer>.Instance;
			while (song.CurTime < 1.96f)
				Engine.Frame(1f / 30f);
			Input.AddTouch(Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(1)), 0.1f);
			while (song.CurTime < 3.5f)
				Engine.Frame(1f / 30f);
			GameData data = MonoSingleton<InGamePlayer>.Instance.Gamedata;
			Assert.Equal(1, data.judgmentCount[(int)CommonDefine.Judgment.Perfect].Int);
			Assert.Equal(1, data.judgmentCount[(int)CommonDefine.Judgment.Miss].Int);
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

			run.Click("btnPause");
			run.Click("btnMainmenu");		// CampaignLeave with IsStop
			for (float t = 0f; t < 10f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
				run.Wait(0.5f);
			Assert.Equal("Mainmenu", Application.loadedLevelName);
			Assert.Contains("Act 1", GameRun.Labels("labelActName"));
		}
	}

	// A player at the tour's level: lobby → tour map → stage 1's song roll → its info → Easy → play: the Game scene with the song playing.
	// (One run: the sign-in stand-in stays signed in for a second run in the same process.)
	static void ToPlay(GameRun run)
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
		run.Click("BtnPlayEasy");
		Assert.NotNull(run.WaitFor("BtnPlay"));
		run.Click("BtnPlay");		// RefreshLeagueInfo → CampaignEnter → the Game scene
		for (float t = 0f; t < 20f && Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play; t += 0.5f)
			run.Wait(0.5f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(INGAMESTATE.Play, Singleton<GameStateManager>.Instance.CurrentInGameState);
	}
}
