using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The campaign as the player plays it: the tour map, a stage's song roll, its info and difficulty, the play popup
// (stamina), then the Game scene with the song playing.
public class PlayJobTests
{
	[Fact]
	public void AStageOfTheTourMapIsChosenAndPlayed()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Click("objUnlock");		// the campaign button beside its lock
			Assert.Contains("Act 1", GameRun.Labels("labelActName"));
			Assert.Contains("0/15", GameRun.Labels("labelStar"));
			Assert.NotNull(run.WaitFor("5"));		// the act's five stage icons on the map

			UICamera.Click(Engine.Find("1/1/objNormal"));		// stage 1: the song roll (CampaignMusic)
			run.Wait(3f);		// the slot machine rolls to the stage's song
			Assert.Contains("Act 1, stage 1: Street Stage", GameRun.Labels("labelStageName"));
			Assert.Contains("First Light", GameRun.Labels("labelSongName"));
			run.Click("btnEnter");
			Assert.Contains("Normal", GameRun.Labels("labelPattenStageName"));
			run.Click("btnPlayEasy");
			Assert.NotNull(run.WaitFor("btnPlay"));
			run.Click("btnPlay");		// RefreshLeagueInfo → CampaignEnter (5 stamina) → the Game scene
			for (float t = 0f; t < 20f && Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play; t += 0.5f)
				run.Wait(0.5f);
			Assert.Equal("Game", Application.loadedLevelName);
			Assert.Equal(INGAMESTATE.Play, Singleton<GameStateManager>.Instance.CurrentInGameState);
			Assert.Equal(25, MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA).currentCount);		// 30 less the stage's 5
			Assert.NotNull(TimeLine.Instance);
		}
	}
}
