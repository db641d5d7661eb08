using System.Text;
using UnityEngine;
using Xunit;
using ZenvoNia.Client.BaseDatas;

// The in-game panels follow GameUI (a hit shows its judgment and the score; a failed play opens the mode's
// failed result with the reason), and the reusing grid shows a longer list through its few cells.
public class WidgetTests : System.IDisposable
{
	public void Dispose()
	{
		Engine.Reset();
	}

	public class Item : IReuseCellData
	{
		public int Index { get; set; }
	}

	public class ItemCell : UIReuseScrollViewCell
	{
		public Item item;

		public override void UpdateData(IReuseCellData celldata)
		{
			item = (Item)celldata;
		}
	}

	static string Text(Component panel, string labelName)
	{
		return panel.transform.Find(labelName).GetComponent<UILabel>().text;
	}

	// A single ranking play of a team of five, with GameUI's panels set up as the Game scene's loading does.
	static GameUI StartGame()
	{
		UIPopupPanelManager.CloseAll();
		Localization.LoadCSV(Encoding.UTF8.GetBytes("KEY,Korean\nNumber,{0}\nNumberPlus,+{0}\n"));

		ResourceManager.SetTargetDirectoryType(ResourceManager.PathType.Temporary);
		XtsDataManager data = MonoSingleton<XtsDataManager>.Instance;
		data.Initialize();
		data.BaseDataManager.DataPatch(new VersionData { Name = "bt_character", Version = 1 },
			"<L><BaseCharacter Id=\"1\" /><BaseCharacter Id=\"2\" /><BaseCharacter Id=\"3\" /><BaseCharacter Id=\"4\" /><BaseCharacter Id=\"5\" /></L>");

		Singleton<GlobalData>.Instance.SetGameMode(RCommon.eGameMode.SingleRankingMode);
		Singleton<GlobalData>.Instance.SetTeamIndex(0);
		AccountGameCharacter[] team = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(0);
		for (int i = 0; i < team.Length; i++)
		{
			team[i] = new AccountGameCharacter(i + 1);
		}

		UIRoot root = Engine.Create<UIRoot>("UIRoot");
		root.gameObject.AddComponent<Camera>();

		MonoSingleton<InGamePlayer>.Instance.Gamedata.Clear();
		GameUI gameUI = Engine.Create<GameUI>("GameUI");
		gameUI.Init();
		return gameUI;
	}

	[Fact]
	public void GameUIShowsAHitThroughPanelJudgmentAndPanelInGameTop()
	{
		StartGame();
		PanelJudgment judgment = MonoSingleton<PopupUI>.Instance.GetPanel<PanelJudgment>("PanelJudgment");
		PanelInGameTop top = MonoSingleton<PopupUI>.Instance.GetPanel<PanelInGameTop>("PanelInGameTop");
		Assert.True(top.IsIn);
		Assert.Equal("0", Text(top, "labelScore"));
		Assert.False(judgment.gameObject.activeSelf);

		InGamePlayer player = MonoSingleton<InGamePlayer>.Instance;
		player.Gamedata.score.Int = 1234;
		player.Gamedata.combo.Int = 7;
		InGamePlayer.EventUpdateScore hit = new InGamePlayer.EventUpdateScore();
		hit.judgment = CommonDefine.Judgment.Good;
		player.eventUpdateScore(hit, CommonDefine.SkillType.None);

		Assert.True(judgment.gameObject.activeSelf);
		Assert.Equal("JudgmentGood", judgment.spriteJudgment.spriteName);
		Assert.Equal("7", judgment.labelCombos[(int)CommonDefine.Judgment.Good].text);
		Assert.False(judgment.labelCombos[(int)CommonDefine.Judgment.Perfect].gameObject.activeSelf);
		Assert.Equal("1234", Text(top, "labelScore"));
		Assert.Equal("7", Text(top, "labelCombo"));

		hit.judgment = CommonDefine.Judgment.Miss;
		player.Gamedata.combo.Int = 0;
		player.eventUpdateScore(hit, CommonDefine.SkillType.PassMiss);

		Assert.Equal("JudgmentMiss", judgment.spriteJudgment.spriteName);
		Assert.True(judgment.goPassMiss.activeSelf);
		Assert.False(judgment.labelCombos[(int)CommonDefine.Judgment.Good].gameObject.activeSelf);
	}

	[Fact]
	public void AFailedPlayOpensTheModesFailedResultWithTheReason()
	{
		GameUI gameUI = StartGame();
		// the team is gone: the team view shows no one
		AccountGameCharacter[] team = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(0);
		for (int i = 0; i < team.Length; i++)
		{
			team[i] = null;
		}

		gameUI.EndGame(false, true);

		PanelPopupResultFailed failed = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultFailed>("PanelPopupSingleRankingResultFailed");
		Assert.IsType<PanelPopupSingleRankingResultFailed>(failed);
		Assert.True(failed.IsIn);
		Assert.True(((PanelPopupSingleRankingResultFailed)failed).scrFailCharacter.IsActivated());
		Assert.False(failed.scrFailMission.IsActivated());
		Assert.False(failed.scrFailScore.IsActivated());
		Assert.False(MonoSingleton<PopupUI>.Instance.GetPanel<PanelInGameTop>("PanelInGameTop").IsIn);

		// the team lived but the mission was not met
		failed.OutNow();
		MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.Int = 0;
		gameUI.EndGame(false, false);

		Assert.True(failed.IsIn);
		Assert.False(((PanelPopupSingleRankingResultFailed)failed).scrFailCharacter.IsActivated());
		Assert.True(failed.scrFailMission.IsActivated());
		Assert.False(failed.scrFailScore.IsActivated());
	}

	[Fact]
	public void UIReuseGridShowsALongerListThroughItsFewCells()
	{
		UIReuseGrid grid = Engine.Create<UIReuseGrid>("GridItems");
		grid.m_ReuseScrollView.movement = UIScrollView.Movement.Vertical;
		ItemCell[] cells = new ItemCell[3];
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = new GameObject("Cell" + i).AddComponent<ItemCell>();
			cells[i].transform.parent = grid.transform;
		}

		grid.InitData(null);
		for (int i = 0; i < 10; i++)
		{
			grid.AddItem(new Item { Index = i }, false);
		}
		grid.UpdateAllCellData();

		Assert.Equal(10, grid.GetDataList.Count);
		for (int i = 0; i < cells.Length; i++)
		{
			Assert.True(cells[i].gameObject.activeSelf);
			Assert.Equal(i, cells[i].item.Index);
		}

		// two lines down: the cells show the items 2, 3, 4 in their places
		grid.m_ReuseScrollView.Scroll(grid.cellHeight * 2.5f);
		Engine.Frame(0.02f);
		for (int i = 0; i < cells.Length; i++)
		{
			Assert.Equal(2 + i, cells[i].item.Index);
			Assert.Equal(-grid.cellHeight * (2 + i), cells[i].transform.localPosition.y);
		}

		// past the end: the last three items
		grid.m_ReuseScrollView.Scroll(grid.cellHeight * 100f);
		Engine.Frame(0.02f);
		Assert.Equal(7, cells[0].item.Index);
		Assert.Equal(9, cells[2].item.Index);

		grid.m_ReuseScrollView.ResetPosition();
		grid.RemoveItem(grid.GetDataList[0], false);
		Engine.Frame(0.02f);
		Assert.Equal(1, cells[0].item.Index);

		grid.ClearItem();
		foreach (ItemCell cell in cells)
		{
			Assert.False(cell.gameObject.activeSelf);
		}
	}
}
