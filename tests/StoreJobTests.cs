using System;
using UnityEngine;
using Xunit;

// The store, mail and friends jobs as the player plays them from the lobby's PanelBar (BtnShop, btnMailBox, btnKaKaoFriend).
public class StoreJobTests
{
	// the store popup's tabs (PanelPopupStore.tapStore, as the art orders them and names the gacha's) and their slots
	// (each menu's third: GachaHigh3)
	const string Cash = "tapStore[0]", GameMoney = "tapStore[1]", Gacha = "BtnTapGacha", Honor = "tapStore[3]", Event = "tapStore[6]";

	static void ClickPath(GameRun run, string path)
	{
		GameObject go = null;
		for (float t = 0f; go == null && t < 10f; t += 0.1f)
		{
			go = Engine.Find(path);
			if (go == null)
				run.Wait(0.1f);
		}
		Assert.True(go != null, "no active " + path);
		UICamera.Click(go);
		run.Wait(0.5f);
	}

	static void Tab(GameRun run, string tab)
	{
		ClickPath(run, tab + "/btnShop");
	}

	static void BuySlot(GameRun run, string tab, int slot)
	{
		ClickPath(run, tab + "/btnActive/panelShopMenu/gridStore/listShopSlot[" + slot + "]/btnBuy");
	}

	static void WaitForText(GameRun run, string label, string text)
	{
		for (float t = 0f; !GameRun.Labels(label).Contains(text) && t < 10f; t += 0.1f)
			run.Wait(0.1f);
		Assert.Contains(text, GameRun.Labels(label));
	}

	// a character or souls drawn come on in their own scenes: closed
	static void CloseScenes(GameRun run)
	{
		GameObject close = Engine.Find("PanelPopupSoulScene(Clone)/btnClose") ?? Engine.Find("PanelPopupScoutScene(Clone)/btnClose");
		if (close != null)
			UICamera.Click(close);
		run.Wait(0.5f);
	}

	// gold for cash (PanelPopupMsgBoxShop → StoreBuy), then a cash gacha with its result
	[Fact]
	public void StoreBuysGoldAndGacha()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Click("BtnShop");
			Tab(run, GameMoney);
			BuySlot(run, GameMoney, 0);		// Gold x10,000 for 10 cash
			Assert.Contains("Gold x10,000", GameRun.Labels("labelHead"));
			run.Click("btnBuy");
			WaitForText(run, "labelGold", "15,000");
			Assert.Contains("90", GameRun.Labels("labelCash"));

			Tab(run, Gacha);
			BuySlot(run, Gacha, 1);			// the special gacha for 30 cash
			run.Click("btnBuy");
			Assert.NotNull(run.WaitFor("PanelPopupGachaResulstOne(Clone)"));
			Assert.NotEmpty(GameRun.Labels("labelItemName"));
			Assert.Contains("60", GameRun.Labels("labelCash"));
			CloseScenes(run);
			run.Click("btnOk");

			BuySlot(run, Gacha, 3);			// five normal draws for 4,000 gold: the results come one by one
			run.Click("btnBuy");
			for (float t = 0f; GameRun.Find("btnReBuy") == null && t < 20f; t += 0.5f)
				CloseScenes(run);
			int shown = 0;
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go.activeInHierarchy && go.GetComponent<UIObjectSlotReward>() != null)
					shown++;
			}
			Assert.Equal(5, shown);
			Assert.NotNull(GameRun.Find("PanelPopupGachaResulst(Clone)"));
		}
	}

	// the honor shop lists what StoreHonorRefresh gives; a new list costs cash
	[Fact]
	public void HonorShopRefreshes()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Click("BtnShop");
			Tab(run, Honor);
			Assert.NotNull(run.WaitFor("labelHonorBottom"));
			Assert.NotNull(Engine.Find(Honor + "/btnActive/panelShopMenu/gridStore/GachaHigh3/btnBuy"));
			BuySlot(run, Honor, 0);
			WaitForText(run, "labelText", "Not enough honor.");
			ClickPath(run, Honor + "/btnRefreshHonor");
			run.Click("btnOk");
			WaitForText(run, "labelCash", "80");
		}
	}

	// a real-money purchase goes through only when the store is paid; VIP points from two, then the VIP reward
	[Fact]
	public void MoneyPurchaseNeedsPaymentAndGivesVip()
	{
		using (GameRun run = new GameRun())
		{
			run.HeldAccount().User.TutorialStep = (int)CommonDefine.TutoStep.ALLCLEAR;		// the store without the shop tutorial
			run.ToLobby();
			run.Click("BtnShop");
			Tab(run, Cash);
			BuySlot(run, Cash, 0);			// Cash x30, unpaid
			WaitForText(run, "labelText", "The purchase did not go through.");
			Assert.Contains("100", GameRun.Labels("labelCash"));
			try
			{
				GoogleIAB.TestSetPurchaseResult(true);
				BuySlot(run, Cash, 1);		// Cash x160 twice: 118 VIP points
				WaitForText(run, "labelCash", "260");
				run.Click("btnCenterOk");
				BuySlot(run, Cash, 1);
				WaitForText(run, "labelCash", "420");
				run.Click("btnCenterOk");
			}
			finally
			{
				GoogleIAB.TestSetPurchaseResult(false);
			}
			WaitForText(run, "labelPointGuage", "118/100");
			run.Click("btnVipInof");		// VIP 1 is reached: its reward
			run.Click("btnOk");
			WaitForText(run, "labelPointGuage", "118/300");
		}
	}

	// the mailbox receives one mail (the attendance gold)
	[Fact]
	public void MailboxReceivesOne()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Click("btnClose");		// the notice, then the day's attendance goes to the mailbox
			run.Click("btnOk");
			run.Click("btnMailBox");
			Assert.Contains("Gold x1000", GameRun.Labels("labelItemName"));
			run.Click("btnGet");
			WaitForText(run, "labelGold", "6,000");
		}
	}

	// friends through the Kakao stand-in: invite one who doesn't play; each who plays listed, stamina sent to one,
	// and after a ranking result a boast to another
	[Fact]
	public void FriendsInviteAndSend()
	{
		KakaoFriends.testAppFriends.Add(new KakaoFriends.Friend { userid = "2001", nickname = "Mina", profileImageUrl = "", supportedDevice = true });
		KakaoFriends.testAppFriends.Add(new KakaoFriends.Friend { userid = "2002", nickname = "Joon", profileImageUrl = "", supportedDevice = true });
		KakaoFriends.testFriends.Add(new KakaoFriends.Friend { userid = "3001", nickname = "Jisoo", profileImageUrl = "", supportedDevice = true });
		try
		{
			using (GameRun run = new GameRun())
			{
				RankingJobTests.HeldPlayer(run, 2);
				run.ToLobby();
				run.Click("btnKaKaoFriend");		// FriendListSync, then the invite tab: friends who don't play
				Assert.Contains("Jisoo", GameRun.Labels("labelName"));
				run.Click("btnInvate");
				run.Click("btnOk");				// the KakaoTalk message, then FriendInvite
				WaitForText(run, "labelTextMsg1", "You invited Jisoo.");
				Assert.Contains("Invite 1 friends", GameRun.Labels("labelInviteCount"));
				run.Click("btnCenterOk");
				run.Click("btnFriend");			// friends who play
				Assert.Contains("Mina", GameRun.Labels("labelName"));
				Assert.Contains("Joon", GameRun.Labels("labelName"));
				ClickPath(run, "1/btnInvate");
				run.Click("btnOk");				// FriendGiftSend
				WaitForText(run, "labelTextMsg1", "You sent stamina to Joon.");
				Assert.NotNull(GameRun.Find("btnInvateTime"));
				run.Click("btnCenterOk");
				run.Click("btnClose");
				RankingJobTests.PlaySingleRanking(run);
				run.Click("btnOk");
				run.Click("btnNextStage");
				run.Click("btnImpress");		// the boast list: friends who play
				ClickPath(run, "0/btnInvate");
				run.Click("btnOk");				// FriendBoastSend
				WaitForText(run, "labelTextMsg1", "You boasted to Mina.");
				Assert.Contains("You got Cash 5.", GameRun.Labels("labelTextMsg2"));		// the day's first boast: bt_friends_share_gift 1, mailed
				Assert.Contains(run.Server.Account.GiftList(new RCommon.GiftListRequest()).GiftInfos, x => x.RewardValue == 4 && x.RewardCount == 5);
			}
		}
		finally
		{
			KakaoFriends.testAppFriends.Clear();
			KakaoFriends.testFriends.Clear();
		}
	}

	// the tour map's stage 1: its song roll, its info, Easy, play
	static void PlayStage1(GameRun run)
	{
		run.Click("campaignUserLock.objUnlock");
		ClickPath(run, "1/1/IconNormal");
		run.Wait(3f);
		run.Click("BtnEnter");
		run.Click("BtnPlayEasy");
		run.Click("BtnPlay");
	}

	// no tour stamina left: the stage's play is refused with the stamina popup, whose shop sells stamina for cash
	[Fact]
	public void StageRefusedForStaminaThenBought()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = run.HeldAccount();
			account.User.Level = 2;		// the tour's level
			account.User.CampaignSta = 0;
			run.ToLobby();
			PlayStage1(run);
			Assert.Contains("Invite friends", GameRun.Labels("labelTitle"));
			Assert.Equal("Mainmenu", Application.loadedLevelName);
			Assert.Contains("0", GameRun.Labels("labelStamina"));
			run.Click("btnShop");
			BuySlot(run, "tapStore[4]", 0);		// Tour Stamina x30 for 10 cash
			run.Click("btnBuy");
			WaitForText(run, "labelStamina", "30");
		}
	}

	// PanelBar's event button lists the monthly pass (real money): unpaid it doesn't go through, paid it is applied
	[Fact]
	public void EventListBuysThePass()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Click("btnEventShop");
			run.Click("btnBuy");
			WaitForText(run, "labelText", "The purchase did not go through.");
			try
			{
				GoogleIAB.TestSetPurchaseResult(true);
				run.Click("btnBuy");
				Assert.NotNull(run.WaitFor("btnSoldOut"));
			}
			finally
			{
				GoogleIAB.TestSetPurchaseResult(false);
			}
		}
	}

	// a friend who plays and has cleared stage 1 stands on the tour map; touched, their team (FindPresetCharacterInfo)
	[Fact]
	public void FriendOnTheTourMapShowsTheirTeam()
	{
		KakaoFriends.testAppFriends.Add(new KakaoFriends.Friend { userid = "2001", nickname = "Mina", profileImageUrl = "", supportedDevice = true });
		try
		{
			using (GameRun run = new GameRun())
			{
				GameServer.GameAccount mina = run.Server.Account.Player("2001");
				mina.CampaignEnter(new RCommon.CampaignEnterRequest { StageKey = 1 });
				mina.CampaignLeave(new RCommon.CampaignLeaveRequest { IsMissionComplete = true });
				run.HeldAccount().User.Level = 2;		// the tour's level
				run.ToLobby();
				run.Click("campaignUserLock.objUnlock");
				run.Click("Mina");
				Assert.Contains("Mina", GameRun.Labels("labelFriendName"));
				Assert.Contains("Rina", GameRun.Labels("labelCharacterName"));
			}
		}
		finally
		{
			KakaoFriends.testAppFriends.Clear();
		}
	}

	// the hot deal (bt_hotdeal: the starter package on the tour map from level 5), paid: the package's goods
	[Fact]
	public void HotDealOnTheTourMap()
	{
		using (GameRun run = new GameRun())
		{
			run.HeldAccount().User.Level = 5;
			run.ToLobby();
			PlayStage1(run);		// played, then left from the pause
			for (float t = 0f; t < 20f && Singleton<GameStateManager>.Instance.CurrentInGameState != INGAMESTATE.Play; t += 0.5f)
				run.Wait(0.5f);
			run.Click("btnPause");
			run.Click("btnMainmenu");
			Assert.NotNull(run.WaitFor("PanelPopupMsgBoxEvent(Clone)"));		// back on the tour map: the hot deal
			Assert.Contains("3,300", GameRun.Labels("labelCost"));
			try
			{
				GoogleIAB.TestSetPurchaseResult(true);
				run.Click("btnBuy");
				WaitForText(run, "labelText", "Thank you for your purchase!");
				Assert.Contains("210", GameRun.Labels("labelCash"));		// the package's cash (bt_store_package: 100 + 10 bonus)
			}
			finally
			{
				GoogleIAB.TestSetPurchaseResult(false);
			}
		}
	}
}
