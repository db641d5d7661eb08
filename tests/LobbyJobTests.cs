using System;
using System.Collections.Generic;
using RCommon;
using UnityEngine;
using Xunit;

// The lobby's own jobs as a player does them through the program: the entry popups, the attendance, the coupon,
// the options.
public class LobbyJobTests
{
	static GameRun ToLobby()
	{
		GameRun run = new GameRun();
		run.ToLobby();
		return run;
	}

	// The entry chain: the web notice (its page shown), closed, is followed by the day's attendance, whose reward is in the mailbox.
	[Fact]
	public void TheNoticeIsFollowedByTheDailyAttendanceWhoseRewardIsMailed()
	{
		using (GameRun run = ToLobby())
		{
			WebViewObject web = run.WaitFor("PanelPopupNotice(Clone)").GetComponentInChildren<WebViewObject>();
			Assert.True(web.visible);
			Assert.Contains("Welcome!", web.page);		// bt_notice's page, from the server
			Assert.Empty(run.Server.Account.GiftList(new GiftListRequest()).GiftInfos);

			run.Click("btnClose");
			Assert.NotNull(run.WaitFor("PanelPopupDailyRewardFirst(Clone)"));
			Assert.Null(GameRun.Find("PanelPopupNotice(Clone)"));
			Assert.Equal(new[] { "+1000", "+100", "+10", "+2000", "Reward10x1" }, GameRun.Labels("labelData"));		// bt_monthlyreward's days
			List<GiftInfo> gifts = run.Server.Account.GiftList(new GiftListRequest()).GiftInfos;
			Assert.Single(gifts);
			Assert.Equal(eGiftCategoryType.AttendanceReward, gifts[0].CategoryType);

			run.Click("btnOk");
			Assert.Null(GameRun.Find("PanelPopupDailyRewardFirst(Clone)"));
			Assert.NotNull(GameRun.Find("BtnModeSelect"));
		}
	}

	// back in the lobby after a levelling play (a season's song: First Light's SinglePlayerExp 10 of the 300 that
	// level 3 asks, bt_player_level_exp), the entry chain's level-up popup comes first; then the level reward is taken
	// from the bar's button (LevelReward: bt_levelrewardgift 3, 20 cash, to the mailbox)
	[Fact]
	public void AfterALevellingPlayTheLevelUpPopupComesAndTheLevelRewardIsTaken()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = RankingJobTests.HeldPlayer(run, 2);		// First Light cleared on the tour
			account.User.Exp = 290;
			account.User.LevelRewardStep = 2;
			run.ToLobby();
			run.Click("btnClose");
			run.Click("btnOk");
			RankingJobTests.PlaySingleRanking(run);
			run.WaitFor("PanelPopupScoreRankResultReward(Clone)");
			run.Click("btnOk");
			run.Click("btnMainmenu");
			run.Click("btnOK");		// the song's ranking risen
			run.Click("btnOK");		// the season's score ranking risen

			Assert.NotNull(run.WaitFor("PanelPopupLvUp(Clone)"));
			Assert.Equal("Mainmenu", Application.loadedLevelName);
			Assert.Equal(new[] { "3" }, GameRun.Labels("labelLavel"));
			run.Click("btnOk");
			Assert.Null(GameRun.Find("PanelPopupLvUp(Clone)"));
			Assert.Contains("Lv.3", GameRun.Labels("labelLevel"));

			run.Click("btnLevelReward");
			Assert.Contains("Level 3 reward", GameRun.Labels("labelTitle"));
			run.Click("btnOk");
			Assert.Equal(3, account.User.LevelRewardStep);
			GiftInfo gift = account.GiftList(new GiftListRequest()).GiftInfos.Find(x => x.RewardCount == 20);
			Assert.Equal(eGiftRewardType.User, gift.RewardType);
			Assert.Null(GameRun.Find("objRewardNotice"));		// no reward left
		}
	}

	// a player at the review level (review_check_level 15, past facebook_check_level 10) is asked for a review
	// and offered the Facebook page on entering the lobby; the page's visit is recorded on the server (InducementPopup)
	[Fact]
	public void AtTheReviewLevelTheEntryChainAsksForAReviewAndOffersTheFacebookPage()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = run.HeldAccount();
			account.User.Level = 15;
			account.User.TutorialStep = 7;
			run.ToLobby();
			run.Click("btnClose");
			Assert.Contains("Please leave us a review!", GameRun.Labels("labelText"));
			run.Click("btnOk");		// the attendance
			Assert.NotNull(GameRun.Find("PanelPopupMsgFacebook(Clone)"));
			run.Click("btnOk");		// to the page
			run.Wait(1f);
			Assert.Equal(new List<int> { (int)eIndecementType.FacebookLike }, account.User.InducementPopups);
			Assert.Null(GameRun.Find("PanelPopupMsgFacebook(Clone)"));
			run.Click("btnOk");		// to the store's review page; then the page's reward message, queued behind it
			Assert.Null(GameRun.Find("PanelPopupMsgBoxHeadText(Clone)"));
			Assert.Contains("Like our page and get a reward!", GameRun.Labels("labelText"));
			run.Click("btnOk");
			Assert.Null(GameRun.Find("PanelPopupMsgBoxText(Clone)"));
		}
	}

	// a third failed tour play in a row (bt_fail_reward's FailCount) brings its gift (tour stamina, in the
	// mailbox) back to the tour map with the failed result's leaving; then, at the hot deal's level (hotdeal_min_level 5,
	// bt_hotdeal's tour deal), the starter package is offered
	[Fact]
	public void AThirdFailedPlayBringsItsGiftAndTheTourMapItsHotDeal()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = RankingJobTests.HeldPlayer(run, 5);		// stage 1 cleared
			for (int i = 0; i < 2; i++)
			{
				account.CampaignEnter(new CampaignEnterRequest { StageKey = 2, MusicKey = 10201 });
				account.CampaignLeave(new CampaignLeaveRequest { Score = 1000, IsAllCharacterDie = true });
			}
			run.ToLobby();
			run.Click("btnClose");
			run.Click("btnOk");
			run.Click("campaignUserLock.objUnlock");
			UICamera.Click(run.WaitFor("2/2/IconNormal"));		// stage 2, its mission: Miss 5 or fewer
			run.Wait(3f);
			run.Click("BtnEnter");
			run.Click("BtnPlayEasy");
			run.Click("BtnPlay");
			for (int i = 0; i < 30 * 120 && Singleton<GameStateManager>.Instance.CurrentInGameState < INGAMESTATE.SongEnd; i++)
				Engine.Frame(1f / 30f);		// no touch: every note missed
			run.Click("btnNextStage");		// the failed result: back to the tour map
			Assert.NotNull(run.WaitFor("PanelPopupMsgGiftInfoResult(Clone)"));
			Assert.Equal(new[] { "Tour Stamina x5" }, GameRun.Labels("labelItemName"));
			GiftInfo gift = account.GiftList(new GiftListRequest()).GiftInfos.Find(x => x.RewardType == eGiftRewardType.User && x.RewardValue == (int)eGiftRewardSubUserType.CampaignSta);
			Assert.Equal(5, gift.RewardCount);
			run.Click("btnOk");
			Assert.Null(GameRun.Find("PanelPopupMsgGiftInfoResult(Clone)"));
			Assert.NotNull(run.WaitFor("PanelPopupMsgBoxEvent(Clone)"));
			Assert.Equal(new[] { "3,300" }, GameRun.Labels("labelCost"));		// bt_store 701
			run.Click("btnClose");		// today's deal: closing it asks first
			run.Click("btnOk");
			Assert.Null(GameRun.Find("PanelPopupMsgBoxEvent(Clone)"));
			Assert.NotNull(GameRun.Find("PanelCampaign(Clone)"));
		}
	}

	// Options → coupon: the typed code, split in fours, sent; one the server has not issued is refused; an issued one
	// (the server stand-in's Coupons.txt) is taken, its gift in the mailbox, and refused the second time.
	[Fact]
	public void ACouponCodeIsTypedSentAndTakenOnce()
	{
		using (GameRun run = ToLobby())
		{
			run.Click("btnClose");
			run.Click("btnOk");
			run.Click("btnSetting");
			run.Click("btnCoupon");
			UIInput input = run.WaitFor("inputKey").GetComponent<UIInput>();
			input.value = "ABCD1234EFGH5678";
			input.Submit();
			Assert.Equal(new[] { "ABCD" }, GameRun.Labels("labelCouponNum1"));
			Assert.Equal(new[] { "5678" }, GameRun.Labels("labelCouponNum4"));

			run.Click("btnOk");
			Assert.NotNull(run.WaitFor("PanelPopupMsgBoxText(Clone)"));
			Assert.Contains(Localization.Get("PanelPopupCoupon_ERROR1"), GameRun.Labels("labelText"));

			run.Click("btnOk");
			input.value = "ZENVONIAGOLD0500";
			input.Submit();
			run.Click("btnOk");
			Assert.NotNull(run.WaitFor("PanelPopupMsgBoxText(Clone)"));
			Assert.Contains(Localization.Get("PanelPopupCoupon_Success"), GameRun.Labels("labelText"));
			run.Click("btnOk");
			Assert.Null(GameRun.Find("PanelPopupCoupon(Clone)"));
			run.Click("btnMailBox");
			Assert.Contains("Gold x1000", GameRun.Labels("labelItemName"));		// the day's attendance, each mail listed
			Assert.Contains("Gold x500", GameRun.Labels("labelItemName"));

			run.Click("btnClose");
			run.Click("btnSetting");
			run.Click("btnCoupon");
			input = run.WaitFor("inputKey").GetComponent<UIInput>();
			input.value = "ZENVONIAGOLD0500";
			input.Submit();
			run.Click("btnOk");
			Assert.NotNull(run.WaitFor("PanelPopupMsgBoxText(Clone)"));
			Assert.Contains(Localization.Get("PanelPopupCoupon_ERROR5"), GameRun.Labels("labelText"));
		}
	}

	// Options: the music switched on; the push alarm switched off, sent on closing, and the server's answer kept.
	[Fact]
	public void OptionsSwitchTheMusicAndThePushAlarmSentToTheServer()
	{
		using (GameRun run = ToLobby())
		{
			run.Click("btnClose");
			run.Click("btnOk");
			run.Click("btnSetting");
			run.Click("btnOffBgm");
			Assert.NotNull(GameRun.Find("btnOnBgm"));
			Assert.Null(GameRun.Find("btnOffBgm"));

			run.Click("btnSetting");		// the option panel's own: the alarms
			run.Click("btnPushAlramOn");
			Assert.NotNull(GameRun.Find("btnPushAlramOff"));
			run.Click("btnClose");
			run.Wait(1f);
			Assert.Null(GameRun.Find("PanelPopupOptionAlarm(Clone)"));
			Assert.Equal(0, Singleton<OptionManager>.Instance.IsPush);
		}
	}

	// The phone's back key in the lobby asks before quitting; cancelled, the game goes on; confirmed, it quits.
	[Fact]
	public void TheBackKeyInTheLobbyAsksBeforeQuitting()
	{
		using (GameRun run = ToLobby())
		{
			Input.PressKey(KeyCode.Escape);
			run.Wait(0.5f);
			Assert.Equal(Localization.Get("MessageBox_Quit"), NativeDialog.Current.message);
			NativeDialog.Answer(1);
			run.Wait(0.5f);
			Assert.Null(NativeDialog.Current);
			Assert.False(Engine.QuitRequested);

			Input.PressKey(KeyCode.Escape);
			run.Wait(0.5f);
			NativeDialog.Answer(0);
			Assert.True(Engine.QuitRequested);
		}
	}

	// My room: a character whose schedule has run for an hour, touched, pays its gold; the account's gold on the bar.
	[Fact]
	public void AMyRoomCharacterTouchedPaysItsScheduleGoldOnTheBar()
	{
		using (GameRun run = new GameRun())
		{
			run.HeldAccount().SchedulesBegunAgo(System.TimeSpan.FromHours(1));
			run.ToLobby();
			run.Click("btnClose");
			run.Click("btnOk");
			int before = run.Server.Account.User.Gold;
			run.Click("0");		// the centre one, the leader
			int gold = run.Server.Account.User.Gold;
			Assert.True(gold >= before + 500);		// bt_schedule_reward: a grade-1 hour's 500 (and the lucky bonus)
			Assert.Equal(new[] { gold.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture) }, GameRun.Labels("labelGold"));
			Assert.Contains(GameRun.Labels("labelTime"), t => t.StartsWith("59:"));		// its next schedule's hour begun
		}
	}

	// The tour tutorial, for an account that has done the ranking and shop ones and reached the tour's level
	// (TourModeUnlockUserLevel 2): at each step the defender's button lies on the
	// art's button that the step names (the lobby's story mode, act 1's first stage, the song roll's enter, Easy, play),
	// and a touch on it moves the tutorial on; at the play the server keeps the tour tutorial done.
	[Fact]
	public void TheTourTutorialLeadsFromTheLobbyToThePlay()
	{
		using (GameRun run = new GameRun())
		{
			run.HeldAccount().User.TutorialStep = (int)(CommonDefine.TutoStep.MUST_RANKING_COMPLETE | CommonDefine.TutoStep.SHOP_COMPLETE);
			run.Server.Account.User.Level = 2;
			run.ToLobby();
			run.Click("btnClose");
			run.Click("btnOk");
			string[][] steps = { new[] { "PanelBar(Clone)", "BtnModeStory", "tButton" }, new[] { "Act1", "IconNormal", "tButton" },
				new[] { "PanelPopupCampaignStageSelect(Clone)", "BtnEnter", "tButton" }, new[] { "PanelPopupCampaignStageInfo(Clone)", "BtnPlayEasy", "tEasyButton" },
				new[] { "PanelPopupCampaignStagePlay(Clone)", "BtnPlay", "tButton" } };
			foreach (string[] step in steps)
			{
				run.Wait(step[1] == "BtnEnter" ? 4f : 0.5f);		// the song roll turns first
				GameObject button = run.WaitFor(step[2]);
				Assert.True(button != null, "no defender's button at " + step[1]);
				Transform target = Array.Find(run.WaitFor(step[0]).GetComponentsInChildren<Transform>(true), t => t.name == step[1]);
				Assert.True(target != null, "no " + step[1] + " in " + step[0]);
				Assert.Equal(target.position, button.transform.position);
				run.Click(step[2]);
			}
			run.Wait(1f);
			Assert.Equal((int)CommonDefine.TutoStep.ALLCLEAR, run.Server.Account.User.TutorialStep);
		}
	}

	// A new account's ranking tutorial to its play (the mode select, single ranking, the song and its select, Easy, ready,
	// play); the result's next stage brings the lobby's main screen with the shop and team tutorial: the defender's
	// button on the lobby's shop, the gacha tab, the tutorial gacha's free draw (its result closed), the store's back,
	// the lobby's team, its change, the first character's centre, a team slot, the change's end, each with its
	// message; the server keeps the ranking and shop done, and a later gacha gives its result with no tutorial step.
	[Fact]
	public void TheShopAndTeamTutorialLeadsFromTheLobbyToTheTeam()
	{
		using (GameRun run = ToLobby())
		{
			run.Click("btnClose");
			run.Click("btnOk");
			foreach (string button in new[] { "tButton", "tButton", "0", "tButton", "tEasyButton", "tButton", "tButton" })
			{
				run.Wait(1.5f);		// the step's panel comes first
				run.Click(button);
			}
			run.WaitFor("btnPause");		// the Game scene
			RankingJobTests.PlaySong(1);
			run.Click("btnOk");		// the grade's reward
			run.Click("btnNextStage");
			run.Click("btnOK");		// the song's ranking risen
			run.Click("btnOK");		// the season's score ranking risen
			Assert.NotNull(run.WaitFor("PanelBar(Clone)"));
			string[][] steps = { new[] { "PanelBar(Clone)", "BtnShop" }, new[] { "PanelPopupStore(Clone)", "BtnTapGacha" }, new[] { "GachaHigh3", "BtnFree" },
				new[] { "PanelPopupStore(Clone)", "BtnBack" }, new[] { "PanelBar(Clone)", "BtnCharacter" }, new[] { "PanelPopupTeam(Clone)", "BtnChange" },
				new[] { "slotPossess(Clone): 0x0", "TutoCenter" }, new[] { "PanelPopupTeam(Clone)", "BtnChangeComplete" } };
			int message = 11;
			foreach (string[] step in steps)
			{
				if (step[1] == "BtnBack")
					run.Click("btnOkCenter");		// the free draw's result
				if (step[1] == "BtnChangeComplete")
				{
					Assert.Equal(new[] { Localization.Get("Tutorial_Character_Msg_" + message++) }, GameRun.Labels("labelMessage"));
					run.Click("slotTeamBtn[0]");		// the defender leaves the team's slots free
				}
				run.Wait(0.5f);
				GameObject button = run.WaitFor("tButton");
				Assert.Equal(new[] { Localization.Get("Tutorial_Character_Msg_" + message++) }, GameRun.Labels("labelMessage"));
				Transform target = Array.Find(run.WaitFor(step[0]).GetComponentsInChildren<Transform>(true), t => t.name == step[1]);
				Assert.True(target != null, "no " + step[1] + " in " + step[0]);
				Assert.Equal(target.position, button.transform.position);
				run.Click("tButton");
			}
			run.Wait(1f);
			Assert.Null(GameRun.Find("tButton"));
			Assert.Equal((int)(CommonDefine.TutoStep.MUST_RANKING_COMPLETE | CommonDefine.TutoStep.SHOP_COMPLETE), run.Server.Account.User.TutorialStep);

			run.Click("btnClose");		// the team
			run.Click("BtnShop");
			run.Click("BtnTapGacha/btnShop");
			run.Click("BtnTapGacha/btnActive/panelShopMenu/gridStore/listShopSlot[1]/btnBuy");		// the special gacha
			run.Click("btnBuy");
			Assert.NotNull(run.WaitFor("PanelPopupGachaResulstOne(Clone)"));
			Assert.Null(GameRun.Find("tButton"));
		}
	}

	// An operator's notice, pushed by the server while the player is in the lobby, comes up as a message box.
	[Fact]
	public void TheServersAdminNoticeComesUpInTheLobby()
	{
		using (GameRun run = ToLobby())
		{
			run.Click("btnClose");
			run.Click("btnOk");
			run.Server.AdminNotice("Maintenance tonight at 3 AM.");
			for (float t = 0f; t < 5f && !GameRun.Labels("labelText").Contains("Maintenance tonight at 3 AM."); t += 0.1f)
				run.Wait(0.1f);
			Assert.Contains("Maintenance tonight at 3 AM.", GameRun.Labels("labelText"));
		}
	}
}
