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
	static GameRun ToSheet(int userLevel)
	{
		GameRun run = new GameRun();
		run.HeldAccount().User.Level = userLevel;
		run.ToLobby();
		run.Click("btnClose");
		run.Click("BtnCharacter");
		run.Click("UIObjectCharacterSlot");
		run.Wait(1f);
		Assert.Contains("Rina", GameRun.Labels("labelName"));
		return run;
	}

	// 33, 34: the character goes to the team's first place; leaving the team panel saves the team (PresetCharacterEquip)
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

	// 37: a skill point and 300 gold for the skill's next grade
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

	// 38, 35: soul gacha for cash until the grade's souls are there, then the grade up for gold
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

	static int Souls()
	{
		string soul = GameRun.Labels("labelSoul")[0];
		return int.Parse(soul.Substring(0, soul.IndexOf('/')));
	}

	// 36: the random level-up's exp raises the character's level
	[Fact]
	public void RandomLevelUpShowsTheNewLevel()
	{
		using (GameRun run = ToSheet(3))
		{
			run.Click("scriptRandomLvup");
			run.Click("btnOk");
			run.Wait(1f);
			Assert.True(run.WaitFor("PanelPopupRandomLvUpResult(Clone)") != null);
			Assert.DoesNotContain("Lv.1", GameRun.Labels("labelLevelNum"));
			Assert.Contains(GameRun.Labels("labelLevelPlusNum")[0], new[] { "+1", "+2" });
		}
	}
}
