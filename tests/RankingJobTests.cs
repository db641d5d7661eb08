using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The ranking modes as the player reaches them from the lobby's btnSingleMode: the mode select, the season's song
// select and a song's ranking info, the daily challenge's days and league, the showcase's floors; songs played to
// their results.
public class RankingJobTests
{
	// A player who has played the campaign up to the level the ranking modes ask for (SingleScoreRankModeUnlockUserLevel 2,
	// ShowCaseModeUnlockLevel 5) and cleared First Light (10101) on the tour's first stage, past the guided
	// tutorials (TutorialStep 7): the server's account before the client logs in; then the lobby.
	static GameRun Played(int level)
	{
		GameRun run = new GameRun();
		HeldPlayer(run, level);
		run.ToLobby();
		return run;
	}

	internal static GameServer.GameAccount HeldPlayer(GameRun run, int level)
	{
		GameServer.GameAccount account = run.HeldAccount();
		account.User.Level = level;
		account.User.TutorialStep = 7;
		account.CampaignEnter(new RCommon.CampaignEnterRequest { StageKey = 1, MusicKey = 10101 });
		account.CampaignLeave(new RCommon.CampaignLeaveRequest { Score = 100000, IsMissionComplete = true });
		return account;
	}

	static RCommon.UserInfo User(GameRun run)
	{
		return run.Server.Account.User;
	}

	// Lets the Game scene's song play on in unpaced frames: its first note (at 2 s, on that lane) touched, the others
	// left alone, until the song ends; the result then waits on the network.
	internal static void PlaySong(int lane)
	{
		PatternPlayer song = MonoSingleton<PatternPlayer>.Instance;
		for (int i = 0; i < 30 * 60 && (Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play || song.CurTime < 1.96f); i++)
			Engine.Frame(1f / 30f);
		Input.AddTouch(Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(lane)), 0.1f);
		for (int i = 0; i < 30 * 60 && Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Play; i++)
			Engine.Frame(1f / 30f);
	}

	// Plays the Game scene's song on in unpaced frames as a good player does: a finger on each note's lane as it
	// reaches the hit line, held to a long note's end.
	static void PlaySongThrough()
	{
		PatternPlayer song = MonoSingleton<PatternPlayer>.Instance;
		PatternInfo pattern = (PatternInfo)typeof(PatternPlayer).GetField("m_patternInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(song);
		List<PatternEventInfo> notes = new List<PatternEventInfo>(pattern.GetUserPlayPatternEventInfoList()).FindAll(x => x.patternEventType != CommonDefine.PatternEventType.LongMiddle && x.patternEventType != CommonDefine.PatternEventType.LongEnd);
		for (int i = 0; i < 30 * 120 && Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Play; i++)
		{
			foreach (PatternEventInfo note in notes.FindAll(x => song.TickToTime(x.tick) <= song.CurTime + 1f / 30f))
			{
				float held = note.patternEventType == CommonDefine.PatternEventType.LongStart ? song.TickToTime(note.endTick) - song.TickToTime(note.tick) + 0.05f : 0.05f;
				Input.AddTouch(Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(note.track)), held);
				notes.Remove(note);
			}
			Engine.Frame(1f / 30f);
		}
	}

	// The season's first song (First Light, Easy) from the lobby's ranking modes, played to its end.
	internal static void PlaySingleRanking(GameRun run)
	{
		run.Click("BtnModeSelect");
		run.Click("scriptSingleRank.objUnlock");
		Assert.Equal(new[] { "First Light", "Neon Runner" }, GameRun.Labels("labelSongName"));		// the season's songs, each listed
		StartSingleRanking(run);
		Assert.Equal(4, run.Server.Account.User.SingleRankingSta);		// SingleEnter: one ranking stamina
		PlaySong(1);
	}

	// From the season's songs: First Light (Easy) to its play in the Game scene.
	static void StartSingleRanking(GameRun run)
	{
		run.Click("0");
		run.Click("BtnSelect");
		run.Click("EasyTab");
		run.Click("BtnReady");
		run.Click("BtnPlay");
		for (float t = 0f; t < 20f && Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play; t += 0.5f)
			run.Wait(0.5f);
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

	// a song of the season played; SingleLeave: its grade's reward, the result with the new record, the song's
	// ranking risen (the viewer, the boast to friends), the season's score ranking risen, and back to the season's songs
	// with the song's best score
	[Fact]
	public void SingleRankingSongPlayedToItsResultWithANewRecord()
	{
		using (GameRun run = Played(2))
		{
			run.Click("btnClose");
			PlaySingleRanking(run);
			Assert.NotNull(run.WaitFor("PanelPopupScoreRankResultReward(Clone)"));
			int score = MonoSingleton<InGamePlayer>.Instance.Score;
			Assert.True(score > 0);
			Assert.Equal(1, MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int);
			Assert.Equal((int)CommonDefine.Grade.SSGrade - 4, MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int);		// C: below the B score
			Assert.Contains(GameRun.Labels("labelReward")[0], new[] { "300", "600", "5" });		// bt_single_reward_group 1 (First Light's C grade)

			run.Click("btnOk");
			Assert.Contains(score.ToString("n0"), Labels("PanelPopupSingleRankingResultSuccess(Clone)", "labelHighScore"));
			Assert.Contains("EXP +20", GameRun.Labels("labelExp"));		// the team: First Light (Easy)'s SingleCharExp
			run.Click("btnNextStage");
			Assert.Equal(new[] { "Song ranking" }, GameRun.Labels("lblSingleHead"));		// the song's ranking risen: first on its board
			Assert.Contains(score.ToString("n0"), Labels("PanelPopupNewRecordRanker(Clone)", "labelScore"));
			run.Click("btnImpress");
			Assert.NotNull(GameRun.Find("PanelPopupFriendBoast(Clone)"));
			run.Click("btnClose");
			run.Click("btnOK");
			Assert.Equal(new[] { "Score ranking" }, GameRun.Labels("lblSingleHead"));		// then the season's first score: first on its board
			Assert.Contains(score.ToString("n0"), Labels("PanelPopupNewRecordScoreRank(Clone)", "labelScore"));
			run.Click("btnOK");
			for (float t = 0f; t < 10f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
				run.Wait(0.5f);
			Assert.Contains(score.ToString("n0"), Labels("PanelPopupRankSongSelect(Clone)", "labelHighScore"));
			Assert.InRange(MonoSingleton<Timer>.Instance.GetTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN), 1, 7 * 24 * 3600);		// to the next reset day (Monday)
			Assert.Equal(score, run.Server.Account.SingleMusicRank(new RCommon.SingleMusicRankRequest { MusicGroupKey = 101 }).MusicHist.Score);
		}
	}

	// Hana's Combo Rap (attribute score up from a 20 combo) on a song played through: the bonus is that play's; the next
	// play starts without it
	[Fact]
	public void AFullSkillBonusIsNotCarriedIntoTheNextPlay()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = HeldPlayer(run, 2);
			account.CharacterSkillUpgrade(new RCommon.CharacterSkillUpgradeRequest { CharacterSrl = account.Characters[2].CharacterSrl });		// Hana's skill 1003 to grade 1
			run.ToLobby();
			run.Click("btnClose");
			run.Click("BtnModeSelect");
			run.Click("scriptSingleRank.objUnlock");
			StartSingleRanking(run);
			PlaySongThrough();
			Assert.True(FullAttriScore() > 0f);		// the 20 combo reached: Combo Rap's bonus for the rest of the play
			Assert.NotNull(run.WaitFor("PanelPopupScoreRankResultReward(Clone)"));
			run.Click("btnOk");
			run.Click("btnNextStage");
			run.Click("btnOK");		// the song's ranking, then the season's score ranking
			run.Click("btnOK");
			for (float t = 0f; t < 10f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
				run.Wait(0.5f);
			StartSingleRanking(run);
			Assert.Equal(0f, FullAttriScore());
		}
	}

	static float FullAttriScore()
	{
		float bonus = 0f;
		for (int i = 0; i < CommonDefine.team_character_count; i++)
			bonus += Singleton<SkillManager>.Instance.skillFullAttriScore(i);
		return bonus;
	}

	// the league list; Monday's course of two songs (a past day's for cash), one after the other in the Game
	// scene; DailyChallengeLeave: its grade's gold, the result, the league's ranking risen, and back to the days with
	// the course's score on the league list (DailyChallengeRank)
	[Fact]
	public void DailyChallengeCoursePlayedToItsResult()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = HeldPlayer(run, 2);
			account.CharacterSkillUpgrade(new RCommon.CharacterSkillUpgradeRequest { CharacterSrl = account.Characters[0].CharacterSrl });		// Yuna's skill 1001 ("Recovers 5% HP every 30 notes") to grade 1
			run.ToLobby();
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
			for (float t = 0f; t < 20f && Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play; t += 0.5f)
				run.Wait(0.5f);
			Assert.Equal(100 - 10 * (today - 1), User(run).Cash);		// DailyChallengeEnter: Monday's course
			Assert.Equal(today > 1 ? 5 : 3, User(run).SingleRankingSta);		// today's course: DailyRankEnterTicketCourse (2)
			Assert.Contains("1 / 2", GameRun.Labels("m_labelCourseCount"));
			// Yuna's heal on the course's 30th note (missed ones having cost HP): the team's HP just after it is each character's
			// heal remainHp, 5% more than its HP (up to its max; it rounds down, under 1 HP each), not about twice its HP
			float healed = 0f, healedRate = -1f;
			InGamePlayer player = MonoSingleton<InGamePlayer>.Instance;
			player.eventHeal += heal => healed += Mathf.Min(heal.remainHp, heal.maxHp) / (float)heal.maxHp / 5f;
			player.eventHPUpdated += rate => { if (healed > 0f && healedRate < 0f) healedRate = rate; };
			PlaySong(1);		// First Light
			PlaySong(4);		// Neon Runner, in the same scene
			Assert.Contains("2 / 2", GameRun.Labels("m_labelCourseCount"));
			Assert.InRange(healedRate, healed, healed + 0.001f);

			Assert.NotNull(run.WaitFor("PanelPopupScoreRankResultReward(Clone)"));
			int score = MonoSingleton<InGamePlayer>.Instance.Score;
			Assert.True(score > 0);
			Assert.Equal(new[] { "500" }, GameRun.Labels("labelReward"));		// bt_weekly_reward_group: the Beginner league's C grade
			run.Click("btnOk");
			Assert.NotNull(GameRun.Find("PanelPopupScoreRankingResultSuccess(Clone)"));
			run.Click("btnNextStage");
			Assert.Contains(score.ToString("n0"), Labels("PanelPopupNewRecordDaily(Clone)", "labelScore"));		// first in the league
			run.Click("btnOK");
			for (float t = 0f; t < 10f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
				run.Wait(0.5f);
			run.Click("btnScoreRank");
			Assert.Contains(score.ToString("n0"), Labels("PanelPopupRankListLeague(Clone)", "labelScore"));
		}
	}

	[Fact]
	public void ShowcaseFloor()
	{
		using (GameRun run = Played(5))
		{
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
		using (GameRun run = Played(2))
		{
			// a single-ranking play of First Light (Easy) as the Game scene reports it
			run.Server.Account.SingleEnter(new RCommon.SingleEnterRequest { MusicKey = 10101 });
			run.Server.Account.SingleLeave(new RCommon.SingleLeaveRequest { Score = 150000, CharacterPlusPoint = 30 });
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

	// a ranker's team from the season board's best 5: the player who played First Light in the season
	[Fact]
	public void RankerTeamFromBest5()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = run.HeldAccount();
			account.User.Level = 2;
			account.SingleEnter(new RCommon.SingleEnterRequest { MusicKey = 10101 });
			account.SingleLeave(new RCommon.SingleLeaveRequest { Score = 150000, CharacterPlusPoint = 30 });
			run.ToLobby();
			run.Click("btnClose");
			run.Click("BtnModeSelect");
			run.Click("scriptSingleRank.objUnlock");
			run.Click("btnSingleRank");
			run.Click("0");		// the ranker: best 5 songs (SingleScoreWeeklyTop)
			run.Click("btnDetailCharacter");		// that song's team (SingleScoreTopSquad)
			Assert.Contains("LocalPla..", GameRun.Labels("labelFriendName"));
			Assert.Contains("Lv.2", GameRun.Labels("labelFriendLv"));
			Assert.Contains("Yuna", GameRun.Labels("labelCharacterName"));
		}
	}
}
