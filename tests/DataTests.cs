using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BaseCommon;
using UnityEngine;
using Xunit;
using ZenvoNia.Client.BaseDatas;

// Base data tables and the Timer, through the game's own classes.
public class DataTests
{
	static XtsDataManager LoadTables(params string[] nameAndXml)
	{
		ResourceManager.SetTargetDirectoryType(ResourceManager.PathType.Temporary);
		XtsDataManager data = MonoSingleton<XtsDataManager>.Instance;
		data.Initialize();
		for (int i = 0; i < nameAndXml.Length; i += 2)
		{
			data.BaseDataManager.DataPatch(new VersionData { Name = nameAndXml[i], Version = 1 }, nameAndXml[i + 1]);
		}
		return data;
	}

	[Fact]
	public void DataManagerAnswersFromTheLoadedTables()
	{
		XtsDataManager data = LoadTables(
			"bt_music", "<L><BaseMusic MusicKey=\"1101\" MusicGroupKey=\"11\" DifficultyType=\"1\" SongRecStar=\"3\" MusicAsset=\"song11\" /></L>",
			"bt_music_group", "<L><BaseMusic_Group MusicGroupKey=\"11\" MusicName=\"First Song\" MusicSinger=\"Singer\" /></L>",
			"bt_stage_reward_group", "<L><BaseStage_Reward_Group ID=\"7\" RewardType=\"1\" RewardValue=\"500\" /></L>",
			"bt_game_config", "<L><BaseGame_Config Id=\"InventoryMaxGrade\" ConfigValue=\"5\" /></L>");

		XtsDataManager.MusicInfo music;
		Assert.True(data.TryGetMusicInfo(1101, out music));
		Assert.Equal("First Song", music.strMusicName);
		Assert.Equal(11, music.iMusicGroupKey);
		Assert.Equal(1101, data.TryGetMusicKeyForGroupKey(11, music.eSongDifficult));

		List<XtsDataManager.StageRewardInfo> rewards;
		Assert.True(data.TryGetStageRewardInfo(7, out rewards));
		Assert.Equal(500, rewards[0].rewardTypeValue);
		Assert.Equal(5, data.GetGameConfigValueInt("InventoryMaxGrade"));

		Assert.False(data.TryGetMusicInfo(9999, out music));
		Assert.False(data.TryGetStageRewardInfo(8, out rewards));
		Assert.Equal(0, data.GetGameConfigValueInt("NoSuchConfig"));
		Assert.Null(data.GetMusicGroup(99));
	}

	[Fact]
	public void TimerRegainsStaminaUpToItsMaximum()
	{
		Timer timer = MonoSingleton<Timer>.Instance;
		timer.InitTimer();
		int updates = 0;
		Action onUpdate = () => updates++;
		Timer.eventUpdateTime += onUpdate;
		timer.RefreshTime(1, new Timer.STAMINA_DATA(0, 2, 1), Timer.TIME_TYPE.CAMPAIGN_STA);
		Engine.Run(3.5f, 0.25f);
		Timer.eventUpdateTime -= onUpdate;

		Timer.STAMINA_DATA stamina = timer.GetStaminaData(Timer.TIME_TYPE.CAMPAIGN_STA);
		Assert.Equal(2, stamina.currentCount);
		Assert.Equal(0, timer.GetTime(Timer.TIME_TYPE.CAMPAIGN_STA));
		Assert.True(updates >= 2);
	}

	[Fact]
	public void DataManagerParsesTheNewTables()
	{
		DataManager tables = new DataManager(Path.Combine(Path.GetTempPath(), "DataTests"));
		Action<string, string> load = (name, xml) => tables.OnLoadData(new VersionData { Name = name }, XmlReader.Create(new StringReader(xml)));
		load("bt_act_star_reward", "<L><BaseAct_Star_Reward ID=\"1\" StarCount=\"9\" RewardType=\"2\" RewardValue=\"3\" RewardCount=\"4\" /></L>");
		load("bt_character_grade_effect", "<L><BaseCharacter_Grade_Effect Id=\"1\" Grade=\"2\" SingMax=\"300\" AttrMax=\"40\" /></L>");
		load("bt_character_level_effect", "<L><BaseCharacter_Level_Effect Id=\"1\" Level=\"3\" Sing=\"12\" /></L>");
		load("bt_character_level_exp", "<L><BaseCharacter_Level_Exp Id=\"2\" Exp=\"10\" Expsum=\"30\" RandLvCost=\"50\" /></L>");
		load("bt_character_costume", "<L><BaseCharacter_Costume ID=\"5\" CostumeName=\"Red\" CharacterID=\"1\" CostumeAssetId=\"red\" /></L>");
		load("bt_char_for_art", "<L><BaseChar_For_Art Id=\"1\" CoordinateX=\"-20\" WidthSize=\"512\" CostumeType=\"base\" /></L>");
		load("bt_combo", "<L><BaseCombo ComboMin=\"10\" ComboMax=\"19\" BonusScore=\"50\" /></L>");
		load("bt_dailychallenge_season", "<L><BaseDailychallenge_Season ID=\"1\" WeeklyScoreResetDay=\"1\" WeeklyRankingStartTime=\"2026-01-01\" /></L>");
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");		// a phone that writes 1,5
		load("bt_stage", "<L><BaseStage ID=\"1\" Star2RewardModulus=\"1.5\" /></L>");
		System.Globalization.CultureInfo.CurrentCulture = culture;

		Assert.Equal(9, tables.BaseAct_Star_Rewards[0].StarCount);
		Assert.Equal(300, tables.BaseCharacter_Grade_Effects[0].SingMax);
		Assert.Equal(12, tables.BaseCharacter_Level_Effects[0].Sing);
		Assert.Equal(50, tables.BaseCharacter_Level_Exps_Id[2].RandLvCost);
		Assert.Equal("Red", tables.BaseCharacter_Costumes_ID[5].CostumeName);
		Assert.Equal(-20, tables.BaseChar_For_Arts[0].CoordinateX);
		Assert.Equal(50, tables.BaseCombos[0].BonusScore);
		Assert.Equal("2026-01-01", tables.BaseDailychallenge_Seasons[0].WeeklyRankingStartTime);
		Assert.Equal(1.5f, tables.BaseStages[0].Star2RewardModulus);
	}
}
