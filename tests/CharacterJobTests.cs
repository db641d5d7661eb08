using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The team and the character sheet as the player uses them: from the lobby's team button (BtnCharacter), a character of the team's
// list (its cells come with the art) opens the sheet, whose buttons send the character commands to the server.
public class CharacterJobTests
{
	// Opens the sheet of the last character of the team's list (Rina) for a player at that user level (the
	// sheet's upgrades open at levels 2 to 5; the account is the server's before the client logs in).
	static GameRun ToSheet(int userLevel, Action<GameServer.GameAccount> held = null)
	{
		GameRun run = new GameRun();
		run.HeldAccount().User.Level = userLevel;
		if (held != null)
			held(run.Server.Account);
		run.ToLobby();
		run.Click("btnClose");
		run.Click("BtnCharacter");
		run.Click("UIObjectCharacterSlot");
		run.Wait(1f);
		if (!GameRun.Labels("labelName").Contains("Rina"))
			run.Click("btnRight");		// a higher grade puts Rina first in the list: the sheet's next one
		Assert.Contains("Rina", GameRun.Labels("labelName"));
		return run;
	}

	// the character goes to the team's first place; leaving the team panel saves the team (PresetCharacterEquip)
	[Fact]
	public void TeamPositionChangeIsSavedAndLeadsTheRoom()
	{
		using (GameRun run = ToSheet(1))
		{
			run.Click("btnChangePos");
			run.Click("slotTeamBtn[0]");
			run.Click("btnBack");
			run.Click("btnClose");
			run.Wait(1f);
			Assert.Equal(new List<string> { "Rina" }, GameRun.Labels("labelName").FindAll(x => x != "LocalPla.."));
		}
	}

	// a skill point and 300 gold for the skill's next grade
	[Fact]
	public void SkillUpgradeSpendsPointAndGold()
	{
		using (GameRun run = ToSheet(2))
		{
			run.Click("scriptUpgrade");
			run.Wait(1f);
			Assert.Contains("Perfect Step Lv.1", GameRun.Labels("labelName"));
			Assert.Contains("4,700", GameRun.Labels("labelGold"));
			Assert.Contains("Skill points 9", GameRun.Labels("labelPoint")[0]);
		}
	}

	// soul gacha for cash until the grade's souls are there, then the grade up for gold
	[Fact]
	public void SoulGachaThenGradeUp()
	{
		using (GameRun run = ToSheet(5))
		{
			for (int i = 0; i < 10 && Souls() < 10; i++)
			{
				run.Click("scriptSoulGacha");
				run.Click("btnOK");
				run.Wait(1f);
				run.Click(GameRun.Find("btnResultNormal") != null ? "btnResultNormal" : "btnResultGreate");
			}
			Assert.True(Souls() >= 10);
			Assert.True(int.Parse(GameRun.Labels("labelCash")[0]) < 100);
			run.Click("scriptGradeUp");
			run.Click("btnOk");
			Assert.True(run.WaitFor("PanelPopupGradeUpResult(Clone)") != null);
			Assert.Contains("Grade up!", GameRun.Labels("labelTitle"));
			Assert.Contains("4,000", GameRun.Labels("labelGold"));
		}
	}

	// Rina at her top grade (souls from the soul gacha, grades bought, by the server's own commands) sells her souls
	[Fact]
	public void SoulSaleAtTheTopGrade()
	{
		int souls = 0;
		using (GameRun run = ToSheet(5, account =>
		{
			account.User.Cash = 1000000;
			account.User.Gold = 100000;
			RCommon.CharacterInfo rina = account.Characters.Find(x => x.Name == "Rina");
			while (rina.Grade < 5 || rina.Soul == 0)
			{
				account.CharacterSoulGacha(new RCommon.CharacterSoulGachaRequest { CharacterSrl = rina.CharacterSrl });
				account.CharacterUpgrade(new RCommon.CharacterUpgradeRequest { CharacterSrl = rina.CharacterSrl });
			}
			souls = rina.Soul;
		}))
		{
			run.Click("btnSellSoul");
			run.Click("btnAllSelect");
			Assert.Contains(souls.ToString(), GameRun.Labels("labelSoulNum"));
			run.Click("btnOk");
			run.Wait(1f);
			Assert.Contains("Souls 0", GameRun.Labels("labelSoul"));
			Assert.Contains(string.Format("{0:#,0}", 68000 + souls * 50), GameRun.Labels("labelGold"));
		}
	}

	// souls of a character not had yet (Lena) from the rewards of stage 5 (played by the server's own commands); the
	// team list's last cell, her soul info, names that stage as where to farm them
	[Fact]
	public void SoulInfoNamesTheStageOfTheSouls()
	{
		using (GameRun run = new GameRun())
		{
			GameServer.GameAccount account = run.HeldAccount();
			account.User.CampaignSta = 1000;
			for (int i = 0; i < 100 && !account.Characters.Exists(x => x.Name == "Lena"); i++)
			{
				account.CampaignEnter(new RCommon.CampaignEnterRequest { StageKey = 5 });
				account.CampaignLeave(new RCommon.CampaignLeaveRequest { Score = 100000, IsMissionComplete = true });
			}
			run.ToLobby();
			run.Click("btnClose");
			run.Click("BtnCharacter");
			run.Scroll("m_ReuseScrollView", -1000f);
			run.Click("UIObjectCharacterSlot");
			Assert.Contains("Lena", GameRun.Labels("labelSoulCharacterName"));
			Assert.Contains("1/10", GameRun.Labels("labelSoul"));
			Assert.Contains(" - Debut Concert", GameRun.Labels("labelStageName"));
		}
	}

	// items of bt_equip_list in the held account's bag, two of them at the enchant's top (by the server's own
	// command): the top mic combined with the top earrings, then new earrings equipped and enchanted with the result
	[Fact]
	public void ItemEquippedEnchantedAndCombined()
	{
		using (GameRun run = ToSheet(6, account =>
		{
			account.User.Gold = 50000;
			account.User.ItemSlotGrade = 4;
			foreach (int key in new[] { 2001, 2003 })
			{
				RCommon.ItemInfo item = account.GiveItems(key, 1)[0];
				account.ItemEnchant(new RCommon.ItemEnchantRequest { ItemSrl = item.ItemSrl, Materials = account.GiveItems(key, 20).ConvertAll(x => x.ItemSrl) });
			}
			account.GiveItems(2003, 1);
		}))
		{
			run.Click("slots[0]");				// the mic slot: the bag's mic at the top
			run.Click("UIObjectInvenItem");
			run.Click("scriptMix");
			run.Click("UIObjectInvenItem");		// the items at the top, the earrings last
			run.Click("scriptBtnMix");
			Assert.True(run.WaitFor("PanelPopupEquipScene(Clone)") != null);
			Assert.Contains("You got Gold Mic!", GameRun.Labels("labelName"));
			run.Click("btnClose");
			run.Click("slots[2]");				// the accessory slot: the new earrings
			run.Click("UIObjectInvenItem");
			run.Click("btnEquip");
			run.Click("slots[2]");
			Assert.True(GameRun.Find("btnUnEquip") != null);
			run.Click("scriptEnchant");
			run.Click("UIObjectInvenItem");		// the whole bag, the new mic last: its 20 exp, the earrings' second step
			run.Click("scriptEnchant");
			run.Wait(1f);
			Assert.Contains("0/40", GameRun.Labels("labelExp"));
			Assert.Contains("27,000", GameRun.Labels("labelGold"));
		}
	}

	// at the enchant's level (EquipEnchantLevel 4), below the combine's (6): the enchant panel's own button enchants
	[Fact]
	public void ItemEnchantedAtTheEnchantLevel()
	{
		using (GameRun run = ToSheet(4, account => account.GiveItems(2003, 2)))
		{
			run.Click("slots[2]");
			run.Click("UIObjectInvenItem");
			run.Click("btnEquip");
			run.Click("slots[2]");
			run.Click("scriptEnchant");
			foreach (GameObject cell in new List<GameObject>(Engine.AllObjects).FindAll(x => x.name == "UIObjectInvenItem" && x.activeInHierarchy))
				UICamera.Click(cell);		// the bag's earrings, the equipped ones no material
			run.Click("scriptEnchant");
			run.Wait(1f);
			Assert.Contains("4,500", GameRun.Labels("labelGold"));		// ItemEnchant: its cost paid, not the combine's level 6 asked
		}
	}

	static int Souls()
	{
		string soul = GameRun.Labels("labelSoul")[0];
		return int.Parse(soul.Substring(0, soul.IndexOf('/')));
	}

	// the random level-up's exp raises the character's level and stars; its price (level 1's 10) is paid in cash
	[Fact]
	public void RandomLevelUpShowsTheNewLevel()
	{
		using (GameRun run = ToSheet(3))
		{
			AccountGameCharacter rina = Singleton<AccountGameCharacterManager>.Instance.GetGameCharacters().Find(x => x.CharacterName == "Rina");
			int starPoint = rina.StarPoint;
			run.Click("scriptRandomLvup");
			run.Click("btnOk");
			run.Wait(1f);
			Assert.True(run.WaitFor("PanelPopupRandomLvUpResult(Clone)") != null);
			Assert.DoesNotContain("Lv.1", GameRun.Labels("labelLevelNum"));
			Assert.Contains(GameRun.Labels("labelLevelPlusNum")[0], new[] { "+1", "+2" });
			Assert.Contains("90", GameRun.Labels("labelCash"));
			Assert.Equal(new[] { "+" + (rina.StarPoint - starPoint) }, GameRun.Labels("labelStarPointPlus"));		// the stars before: her skill grade kept
		}
	}
}
