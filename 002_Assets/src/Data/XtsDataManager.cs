using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommon;

// The game's view of the base data tables: every answer is read from the tables that BaseCommon.DataManager
// loaded (bt_*.xts under the resource directory). A TryGet answers false for a missing key; a Get answers
// null or 0. Values without a table of their own come from bt_game_config (GetGameConfigValueInt) or
// bt_ingame_config.
public class XtsDataManager : MonoSingleton<XtsDataManager>
{
	public class MusicInfo
	{
		public int iMusicKey;
		public int iMusicGroupKey;
		public CommonDefine.SongDifficult eSongDifficult;
		public CommonDefine.SongUnlockFlag eSongUnlockFlag;
		public CommonDefine.SongOriginalFlag eSongOriginalFlag;
		public CommonDefine.SongTagFlag eSongTagFlag;
		public CommonDefine.BGAnimationType eBGAniType;
		public string strMusicName;
		public string strMusicSinger;
		public string strMusicCoverAsset;
		public string strAlbumBackAsset;
		public string strUnlockDesc;
		public string strMusicAsset;
		public string strPatternAsset;
		public int iRecommandStar;
		public int iStarScore1;
		public int iStarScore2;
		public int iStarScore3;
		public int iBGradeScore;
		public int iAGradeScore;
		public int iSGradeScore;
		public int iSSGradeScore;
		public int iMaxViewScore;
		public int iMaxSingleRankViewScore;
		public int iDeltaValue;
		public int iCampaignPlayTime;
		public int iSinglePlayTime;
		public int iDailyPlayTime;
		public int iPlaytimeforBeginner;
	}

	public class StageRewardInfo
	{
		public CommonDefine.RewardType rewardType;
		public int rewardTypeValue;
	}

	public class VipInfo
	{
		public int id;
		public int vipGrade;
		public int effectType;
		public int effectCount;
		public string effectDesc;
	}

	public class VipRewardInfo
	{
		public string viprewardDesc;
	}

	private DataManager m_baseDataManager;

	// the tables live for the whole run, across scenes
	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public DataManager BaseDataManager { get { return m_baseDataManager; } }

	// the tables live where the resource patch keeps its files (XmlList.xts and bt_*.xts)
	public void Initialize()
	{
		m_baseDataManager = new DataManager(ResourceManager.GetTargetDirectory());
	}

	public void Load()
	{
		if (!m_baseDataManager.IsLoaded)
		{
			m_baseDataManager.LoadDatas();
		}
	}

	public static string GetAddressKey(string key, bool isLive)
	{
		return isLive ? key : key + "_Dev";
	}

	#region config
	public int GetGameConfigValueInt(string id)
	{
		BaseGame_Config config;
		return m_baseDataManager.BaseGame_Configs_Id.TryGetValue(id, out config) ? config.ConfigValue : 0;
	}

	private int GetIngameConfigValue(string id)
	{
		BaseIngame_Config config;
		return m_baseDataManager.BaseIngame_Configs_Id.TryGetValue(id, out config) ? config.IngameConfigValue : 0;
	}

	public string GetAddressData(string id)
	{
		BaseGame_Server server;
		return m_baseDataManager.BaseGame_Servers_Id.TryGetValue(id, out server) ? server.ServerList : null;
	}

	public string GetServerData(string id)
	{
		return GetAddressData(id);
	}

	public int GetGameConfigHonorResetCashCout() { return GetGameConfigValueInt("HonorResetCashCount"); }
	public int GetGameConfigHonorResetCashType() { return GetGameConfigValueInt("HonorResetCashType"); }
	public int GetGameConfigKaKaoInviteMessageID() { return GetGameConfigValueInt("KaKaoInviteMessageID"); }
	public int GetGameConfigKaKaoScoreMessageID() { return GetGameConfigValueInt("KaKaoScoreMessageID"); }
	public int GetGameConfigKaKaoStaminaMessageID() { return GetGameConfigValueInt("KaKaoStaminaMessageID"); }
	public int GetGameConfigUnLockDifficultAdvancedStage() { return GetGameConfigValueInt("UnLockDifficultAdvancedStage"); }
	public int GetGameConfigUnLockDifficultExpert() { return GetGameConfigValueInt("UnLockDifficultExpert"); }
	public int GetGameConfigUseInvitePopup() { return GetGameConfigValueInt("UseInvitePopup"); }
	public int GetMaxSingleStamina() { return GetGameConfigValueInt("SingleStaminaMax"); }
	public int GetMaxRankingStamina() { return GetGameConfigValueInt("RankingStaminaMax"); }
	public int GetSingleStaminaCycleSecond() { return GetGameConfigValueInt("SingleStaminaCycleSecond"); }
	public int GetRankingStaminaCycleSecond() { return GetGameConfigValueInt("RankingStaminaCycleSecond"); }
	public int GetMaxSkillPoint() { return GetGameConfigValueInt("SkillPointMax"); }
	public int GetSkillPointCycleSecond() { return GetGameConfigValueInt("SkillPointCycleSecond"); }
	public int GetMaxNormalGachaMaxCount() { return GetGameConfigValueInt("FreeGachaNormalMaxCount"); }
	public int GetMaxSpecialGachaMaxCount() { return GetGameConfigValueInt("FreeGachaSpecialMaxCount"); }
	public int GetRankingSinglePointMaxRange() { return GetGameConfigValueInt("RankingSinglePointMaxRange"); }
	public int GetRankingSingleTotalScoreMaxRange() { return GetGameConfigValueInt("RankingSingleTotalScoreMaxRange"); }
	public int GetDailyRankEnterCashType() { return GetGameConfigValueInt("DailyRankEnterCashType"); }
	public int GetCharacterLevelUpEventFlag() { return GetGameConfigValueInt("CharacterLevelUpEventFlag"); }
	public int GetCharacterSoulEventFlag() { return GetGameConfigValueInt("CharacterSoulEventFlag"); }
	public int GetGachaEventFlag() { return GetGameConfigValueInt("GachaEventFlag"); }
	public int GetPromotionEventFlag() { return GetGameConfigValueInt("PromotionEventFlag"); }
	public int GetStoreEventFlag() { return GetGameConfigValueInt("StoreEventFlag"); }
	public int GetTeamEventFlag() { return GetGameConfigValueInt("TeamEventFlag"); }

	public int GetDailyRankEnterTicket(bool isCourse)
	{
		return GetGameConfigValueInt(isCourse ? "DailyRankEnterTicketCourse" : "DailyRankEnterTicket");
	}

	// a past day costs its price for each day back
	public int GetDailyRankEnterCash(int currentDayKey, int selectDayKey)
	{
		return GetGameConfigValueInt("DailyRankEnterCash") * Math.Abs(currentDayKey - selectDayKey);
	}

	public void GetCampaignSlotMachineMoney(out int moneyType, out int money)
	{
		moneyType = GetGameConfigValueInt("Campaign_SlotMachine_Cost_Type");
		money = GetGameConfigValueInt("Campaign_SlotMachine_Cost_Num");
	}

	public void GetCampaignRewardBonusCash(out CommonDefine.UseType useType, out int num)
	{
		useType = (CommonDefine.UseType)GetGameConfigValueInt("Campaign_ReSelect_Cost_Type");
		num = GetGameConfigValueInt("Campaign_ReSelect_Cost_Num");
	}
	#endregion

	#region ingame
	public int GetComboAddScore(int combo)
	{
		BaseCombo data = m_baseDataManager.BaseCombos.Find(x => x.ComboMin <= combo && combo <= x.ComboMax);
		return data != null ? data.BonusScore : 0;
	}

	public float GetJudgementAddPercent(CommonDefine.Judgment judgment)
	{
		return GetIngameConfigValue("JudgmentAddPercent" + judgment) * 0.01f;
	}

	// the judgment window in seconds, kept in milliseconds
	public float GetJudgmentTimeRate(CommonDefine.Judgment judgment)
	{
		return GetIngameConfigValue("JudgmentTime" + judgment) * 0.001f;
	}

	public float GetAttriAddPercent(int attrValue)
	{
		return attrValue * GetIngameConfigValue("AttribAddPercent") * 0.0001f;
	}

	public float GetDamageRate(CommonDefine.PatternEventType type)
	{
		return GetIngameConfigValue("DamageRate" + type) * 0.01f;
	}

	public int musicJudgmentTimeValue(int musicKey)
	{
		BaseMusic music;
		return m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music) ? music.SongDeltaValue : 0;
	}

	public int musicDamageValue(int musicKey)
	{
		BaseMusic music;
		return m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music) ? music.SongDMGValue : 0;
	}
	#endregion

	#region music
	// a music row joined with its music group row
	public bool TryGetMusicInfo(int musicKey, out MusicInfo info)
	{
		BaseMusic music;
		info = null;
		if (!m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music))
		{
			return false;
		}
		BaseMusic_Group group = GetMusicGroup(music.MusicGroupKey) ?? new BaseMusic_Group();
		info = new MusicInfo();
		info.iMusicKey = music.MusicKey;
		info.iMusicGroupKey = music.MusicGroupKey;
		info.eSongDifficult = (CommonDefine.SongDifficult)music.DifficultyType;
		info.eSongUnlockFlag = (CommonDefine.SongUnlockFlag)music.SongUnlockFlag;
		info.eSongOriginalFlag = (CommonDefine.SongOriginalFlag)group.OriginalFlag;
		info.eSongTagFlag = (CommonDefine.SongTagFlag)group.SongFlagInfo;
		info.eBGAniType = (CommonDefine.BGAnimationType)group.BGAnimationType;
		info.strMusicName = group.MusicName;
		info.strMusicSinger = group.MusicSinger;
		info.strMusicCoverAsset = group.CoverImg;
		info.strAlbumBackAsset = group.OriginalFlag2;
		info.strUnlockDesc = group.UnlockDesc;
		info.strMusicAsset = music.MusicAsset;
		info.strPatternAsset = music.PatternAsset;
		info.iRecommandStar = music.SongRecStar;
		info.iStarScore1 = music.StarScore1;
		info.iStarScore2 = music.StarScore2;
		info.iStarScore3 = music.StarScore3;
		info.iBGradeScore = music.BGreadeScore;
		info.iAGradeScore = music.AGradeScore;
		info.iSGradeScore = music.SGradeScore;
		info.iSSGradeScore = music.SSGradeScore;
		info.iMaxViewScore = music.MaxScoreView;
		info.iMaxSingleRankViewScore = music.SingleMaxScore;
		info.iDeltaValue = music.DeltaValue;
		info.iCampaignPlayTime = music.PlayTimeSec;
		info.iSinglePlayTime = music.Playtimeforsingle;
		info.iDailyPlayTime = music.Playtimefordaily;
		info.iPlaytimeforBeginner = music.PlaytimeforBeginner;
		return true;
	}

	public bool TryGetMusicInfo(int musicGroupKey, CommonDefine.SongDifficult difficult, out MusicInfo info)
	{
		return TryGetMusicInfoForGroupKey(musicGroupKey, difficult, out info);
	}

	public bool TryGetMusicInfoForGroupKey(int musicGroupKey, CommonDefine.SongDifficult difficult, out MusicInfo info)
	{
		return TryGetMusicInfo(TryGetMusicKeyForGroupKey(musicGroupKey, difficult), out info);
	}

	// the music key of a group at a difficulty, 0 when there is none
	public int TryGetMusicKeyForGroupKey(int musicGroupKey, CommonDefine.SongDifficult difficult)
	{
		BaseMusic music = m_baseDataManager.BaseMusics.Find(x => x.MusicGroupKey == musicGroupKey && x.DifficultyType == (int)difficult);
		return music != null ? music.MusicKey : 0;
	}

	public List<int> TryGetMusicKeyForGroupKeys(List<int> musicGroupKeys, CommonDefine.SongDifficult difficult)
	{
		return musicGroupKeys.ConvertAll(x => TryGetMusicKeyForGroupKey(x, difficult)).FindAll(x => x != 0);
	}

	public bool TryGetMusicKeysForGroupKey(int musicGroupKey, out List<int> musicKeys)
	{
		musicKeys = m_baseDataManager.BaseMusics.FindAll(x => x.MusicGroupKey == musicGroupKey).ConvertAll(x => x.MusicKey);
		return musicKeys.Count > 0;
	}

	public int GetMusicGroupKeyForMusicKey(int musicKey)
	{
		BaseMusic music;
		return m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music) ? music.MusicGroupKey : 0;
	}

	public List<MusicInfo> GetMusics()
	{
		List<MusicInfo> musics = new List<MusicInfo>();
		foreach (BaseMusic music in m_baseDataManager.BaseMusics)
		{
			MusicInfo info;
			TryGetMusicInfo(music.MusicKey, out info);
			musics.Add(info);
		}
		return musics;
	}

	public BaseMusic_Group GetMusicGroup(int musicGroupKey)
	{
		BaseMusic_Group group;
		m_baseDataManager.BaseMusic_Groups_MusicGroupKey.TryGetValue(musicGroupKey, out group);
		return group;
	}

	public List<BaseMusic_Group> GetMusicGroups()
	{
		return m_baseDataManager.BaseMusic_Groups;
	}

	public CommonDefine.Grade GetCurrentMusicGrade(int musicKey, int score)
	{
		return GetCurrentMusicGrade(new List<int> { musicKey }, score, RCommon.eGameMode.SingleRankingMode);
	}

	// C below the B score, then B, A, S and SS; a course is graded against the sums of its songs' grade
	// scores, the hardcore ranking against the master rank scores
	public CommonDefine.Grade GetCurrentMusicGrade(List<int> musicKeys, int score, RCommon.eGameMode gameMode)
	{
		bool isMaster = gameMode == RCommon.eGameMode.HardcoreRankingMode;
		int[] gradeScores = new int[4];
		foreach (int musicKey in musicKeys)
		{
			BaseMusic music;
			if (!m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music))
			{
				return CommonDefine.Grade.None;
			}
			gradeScores[0] += isMaster ? music.MasterRankBGreadeScore : music.BGreadeScore;
			gradeScores[1] += isMaster ? music.MasterRankAGreadeScore : music.AGradeScore;
			gradeScores[2] += isMaster ? music.MasterRankSGreadeScore : music.SGradeScore;
			gradeScores[3] += isMaster ? music.MasterRankSSGreadeScore : music.SSGradeScore;
		}
		if (musicKeys.Count == 0)
		{
			return CommonDefine.Grade.None;
		}
		return CommonDefine.Grade.SSGrade - Array.FindAll(gradeScores, x => score < x).Length;
	}

	public CommonDefine.Grade GetcurrentMusicGradeForGroup(int musicGroupKey)
	{
		AccountSingleMusicRankingInfo info;
		if (!Singleton<AccountRankingManager>.Instance.TryGetSingleRankingInfoForGroupTop(musicGroupKey, out info))
		{
			return CommonDefine.Grade.None;
		}
		return GetCurrentMusicGrade(info.musicKey, info.score);
	}

	public int GetLockPlayMoneyType(int musicKey)
	{
		BaseMusic music;
		return m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music) ? music.CashPlayType : 0;
	}

	public int GetLockPlayMoney(int musicKey)
	{
		BaseMusic music;
		return m_baseDataManager.BaseMusics_MusicKey.TryGetValue(musicKey, out music) ? music.CashPlayValue : 0;
	}

	public string GetModeBGData(int mode)
	{
		BaseModebg data;
		return m_baseDataManager.BaseModebgs_MusicGroupKey.TryGetValue(mode, out data) ? data.OriginalFlag2 : null;
	}

	public bool IsViewModeBG(int mode)
	{
		BaseModebg data;
		return m_baseDataManager.BaseModebgs_MusicGroupKey.TryGetValue(mode, out data) && data.UseSongInfo == 1;
	}

	public BaseFree_Music GetFreeMusic(int musicGroupKey)
	{
		return m_baseDataManager.BaseFree_Musics.Find(x => x.MusicList == musicGroupKey);
	}

	public List<BaseFree_Music> GetFreeMusicOfDaykey(int dayKey)
	{
		return m_baseDataManager.BaseFree_Musics.FindAll(x => x.ID == dayKey);
	}
	#endregion

	#region campaign
	public bool TryGetStageInfo(int stageKey, out BaseStage stage)
	{
		return m_baseDataManager.BaseStages_ID.TryGetValue(stageKey, out stage);
	}

	public List<BaseStage> GetStageInfos()
	{
		return m_baseDataManager.BaseStages;
	}

	public bool TryGetActInfo(int actKey, out BaseAct act)
	{
		return m_baseDataManager.BaseActs_ID.TryGetValue(actKey, out act);
	}

	public bool TryGetActInfo(int actId, CommonDefine.CampaignActType actType, out BaseAct act)
	{
		act = m_baseDataManager.BaseActs.Find(x => x.ActId == actId && x.ActType == (int)actType);
		return act != null;
	}

	public int GetMinActId()
	{
		return m_baseDataManager.BaseActs.Count > 0 ? m_baseDataManager.BaseActs.ConvertAll(x => x.ActId).Min() : 0;
	}

	public int GetMaxActId()
	{
		return m_baseDataManager.BaseActs.Count > 0 ? m_baseDataManager.BaseActs.ConvertAll(x => x.ActId).Max() : 0;
	}

	public bool TryGetActStarRewardInfo(int actKey, out BaseAct_Star_Reward reward)
	{
		reward = m_baseDataManager.BaseAct_Star_Rewards.Find(x => x.ID == actKey);
		return reward != null;
	}

	public bool GetActResourceID(int actId, out BaseAct_Resource resource)
	{
		return m_baseDataManager.BaseAct_Resources_ActId.TryGetValue(actId, out resource);
	}

	public List<string> GetActAtlasNameList()
	{
		List<string> names = new List<string>();
		foreach (BaseAct_Resource resource in m_baseDataManager.BaseAct_Resources)
		{
			if (!names.Contains(resource.MainAtlasAb))
			{
				names.Add(resource.MainAtlasAb);
			}
		}
		return names;
	}

	// the music groups that the stages of an act draw their songs from
	public List<int> GetActMusicGroupList(int actKey)
	{
		List<int> groups = new List<int>();
		foreach (BaseStage stage in m_baseDataManager.BaseStages.FindAll(x => x.ActKey == actKey))
		{
			foreach (BaseStage_Music_Group music in m_baseDataManager.BaseStage_Music_Groups.FindAll(x => x.StageMusicGroupKey == stage.StageMusicGroupKey))
			{
				if (!groups.Contains(music.MusicGroupKey))
				{
					groups.Add(music.MusicGroupKey);
				}
			}
		}
		return groups;
	}

	public bool TryGetStageRewardInfo(int rewardItemKey, out List<StageRewardInfo> rewards)
	{
		rewards = m_baseDataManager.BaseStage_Reward_Groups.FindAll(x => x.ID == rewardItemKey).ConvertAll(x => new StageRewardInfo { rewardType = (CommonDefine.RewardType)x.RewardType, rewardTypeValue = x.RewardValue });
		return rewards.Count > 0;
	}

	// the stages whose rewards hold the soul of a character
	public bool TryGetStageRewardInfo(int characterId, out List<BaseStage> stages)
	{
		stages = m_baseDataManager.BaseStages.FindAll(stage => m_baseDataManager.BaseStage_Reward_Groups.Exists(x => x.ID == stage.RewardItemKey && x.RewardType == (int)CommonDefine.RewardType.GameCharacterSoul && x.RewardValue == characterId));
		return stages.Count > 0;
	}

	// the stage's star modulus in percent: the main one up to Normal, the sub one above
	public float GetStarScoreModulus(int stageKey, CommonDefine.SongDifficult difficult)
	{
		BaseStage stage;
		if (!TryGetStageInfo(stageKey, out stage))
		{
			return 1f;
		}
		return (difficult <= CommonDefine.SongDifficult.Normal ? stage.StarScoreModulusMain : stage.StarScoreModulusSub) * 0.01f;
	}

	public List<BaseStage_Play_Condition_Group> GetPlayCondition(int groupKey)
	{
		return m_baseDataManager.BaseStage_Play_Condition_Groups.FindAll(x => x.ID == groupKey);
	}

	public List<BaseStage_Clear_Condition> GetStageClearCondition(int groupKey)
	{
		return m_baseDataManager.BaseStage_Clear_Conditions.FindAll(x => x.Id == groupKey);
	}

	public BaseStage_Effect_Condition GetStageEffectCondition(int effectId)
	{
		return m_baseDataManager.BaseStage_Effect_Conditions.Find(x => x.Id == effectId);
	}

	public List<BaseShowcase> GetShowcaseStageData()
	{
		return m_baseDataManager.BaseShowcases;
	}
	#endregion

	#region ranking
	public int GetSingleRankAttr(int season, int musicGroupKey)
	{
		BaseSingle_Attrib data = m_baseDataManager.BaseSingle_Attribs.Find(x => x.ID == season && x.MusicGroupKey == musicGroupKey);
		return data != null ? data.Attrib : 0;
	}

	public int GetSingleRankTeamSkill(int season, int musicGroupKey)
	{
		BaseSingle_Attrib data = m_baseDataManager.BaseSingle_Attribs.Find(x => x.ID == season && x.MusicGroupKey == musicGroupKey);
		return data != null ? data.ForceTeamskillEffectID : 0;
	}

	// a day of a daily challenge season is the group season * 10 + day
	public int GetDailyRankAttr(int season, int day)
	{
		BaseWeekly_Course_Att_Group data = m_baseDataManager.BaseWeekly_Course_Att_Groups.Find(x => x.AttribGroupId == season * 10 + day);
		return data != null ? data.AttribKey : 0;
	}

	public List<int> GetDailyRankDayMusicGroupkeys(int season, int day)
	{
		return m_baseDataManager.BaseWeekly_Music_Groups.FindAll(x => x.DayGroupId == season * 10 + day).ConvertAll(x => x.MusicKey);
	}

	public string GetDailyCourseTitle(int season, int day)
	{
		BaseWeekly_Music_Group data = m_baseDataManager.BaseWeekly_Music_Groups.Find(x => x.DayGroupId == season * 10 + day && x.CourseFlag != 0);
		return data != null ? data.CourseTitleText : string.Empty;
	}

	public List<string> GetDailyBuffTexts(int league)
	{
		return m_baseDataManager.BaseWeekly_Grade_Rewards.FindAll(x => x.DailyGroup == league).ConvertAll(x => x.DailyBuffDesc);
	}

	public bool TryGetWeeklyLeagueReward(int league, int rank, out BaseWeekly_League_Reward reward)
	{
		reward = m_baseDataManager.BaseWeekly_League_Rewards.Find(x => x.ID == league && x.RankReward == rank);
		return reward != null;
	}

	public List<BaseRanking_Reward> GetRankingReward(int rankType)
	{
		return m_baseDataManager.BaseRanking_Rewards.FindAll(x => x.ID == rankType);
	}
	#endregion

	#region character
	public List<BaseCharacter> GetBaseCharacters()
	{
		return m_baseDataManager.BaseCharacters;
	}

	public bool TryGetBaseCharacter(int id, out BaseCharacter character)
	{
		return m_baseDataManager.BaseCharacters_Id.TryGetValue(id, out character);
	}

	public bool TryGetBaseCharacterSkill(int id, out BaseCharacter_Skill_List skill)
	{
		return m_baseDataManager.BaseCharacter_Skill_Lists_Id.TryGetValue(id, out skill);
	}

	public bool TryGetBaseLevelEffect(int levelEffectKey, int level, out BaseCharacter_Level_Effect effect)
	{
		effect = m_baseDataManager.BaseCharacter_Level_Effects.Find(x => x.Id == levelEffectKey && x.Level == level);
		return effect != null;
	}

	public bool TryGetBaseGradeEffect(int gradeEffectKey, int grade, out BaseCharacter_Grade_Effect effect)
	{
		effect = m_baseDataManager.BaseCharacter_Grade_Effects.Find(x => x.Id == gradeEffectKey && x.Grade == grade);
		return effect != null;
	}

	public bool IsMaxLevel(int characterId, int level)
	{
		BaseCharacter character;
		return TryGetBaseCharacter(characterId, out character) && level >= character.MaxLv;
	}

	public int GetSDFalg(int characterId)
	{
		BaseCharacter character;
		return TryGetBaseCharacter(characterId, out character) ? character.CharSDFlag : 0;
	}

	// the exp the level starts at and the exp that ends it
	public void GetBaseLevelExp(int level, out int min, out int max)
	{
		BaseCharacter_Level_Exp exp;
		m_baseDataManager.BaseCharacter_Level_Exps_Id.TryGetValue(level, out exp);
		max = exp != null ? exp.Expsum : 0;
		min = exp != null ? exp.Expsum - exp.Exp : 0;
	}

	public void GetPlayerLevelExp(int level, out int min, out int max)
	{
		BasePlayer_Level_Exp exp;
		m_baseDataManager.BasePlayer_Level_Exps_Id.TryGetValue(level, out exp);
		max = exp != null ? exp.ExpSum : 0;
		min = exp != null ? exp.ExpSum - exp.Exp : 0;
	}

	// the character whose art is this texture
	public int? GetCharacterId(string textureName)
	{
		BaseCharacter character = m_baseDataManager.BaseCharacters.Find(x => x.Asset == textureName || x.Icon == textureName);
		return character != null ? character.Id : (int?)null;
	}

	public void GetCharacterArtData(int characterId, out int x, out int y, out int width, out int height)
	{
		BaseChar_For_Art art = m_baseDataManager.BaseChar_For_Arts.Find(a => a.Id == characterId) ?? new BaseChar_For_Art();
		x = art.CoordinateX;
		y = art.CoordinateY;
		width = art.WidthSize;
		height = art.HeightSize;
	}

	private BaseCharacter_Soul GetCharacterSoul(int soulNumKey, int grade)
	{
		return m_baseDataManager.BaseCharacter_Souls.Find(x => x.Id == soulNumKey && x.Grade == grade);
	}

	public int GetGradeUpgradeSoulNum(int soulNumKey, int grade)
	{
		BaseCharacter_Soul soul = GetCharacterSoul(soulNumKey, grade);
		return soul != null ? soul.Soulnum : 0;
	}

	public void GetGradeUpgradeMoney(int soulNumKey, int grade, out CommonDefine.MoneyType moneyType, out int moneyValue)
	{
		BaseCharacter_Soul soul = GetCharacterSoul(soulNumKey, grade) ?? new BaseCharacter_Soul();
		moneyType = (CommonDefine.MoneyType)soul.MoneyType;
		moneyValue = soul.MoneyValue;
	}

	public void GetRandomLevelUpMoney(int level, out CommonDefine.MoneyType moneyType, out int moneyValue)
	{
		BaseCharacter_Level_Exp exp;
		moneyType = CommonDefine.MoneyType.Cash;
		moneyValue = m_baseDataManager.BaseCharacter_Level_Exps_Id.TryGetValue(level, out exp) ? exp.RandLvCost : 0;
	}

	public void GetRandomSoulUpMoney(int grade, out CommonDefine.MoneyType moneyType, out int moneyValue)
	{
		BaseStore_Soulshop shop = m_baseDataManager.BaseStore_Soulshops.Find(x => x.ID == grade) ?? new BaseStore_Soulshop();
		moneyType = (CommonDefine.MoneyType)shop.SoulBuyType;
		moneyValue = shop.SoulBuyValue;
	}

	// the most souls the soul gacha of a grade can give
	public void GetRandomSoulUpGreateNum(int grade, out int upper)
	{
		BaseStore_Soulshop shop = m_baseDataManager.BaseStore_Soulshops.Find(x => x.ID == grade) ?? new BaseStore_Soulshop();
		upper = 0;
		foreach (BaseStore_Soulrate rate in m_baseDataManager.BaseStore_Soulrates.FindAll(x => x.ID == shop.SoulRateGroupKey))
		{
			upper = Math.Max(upper, rate.SoulCount);
		}
	}

	public void GetSoulSellMoney(int soul, out CommonDefine.MoneyType moneyType, out int moneyValue)
	{
		moneyType = CommonDefine.MoneyType.Gold;
		moneyValue = soul * GetGameConfigValueInt("SoulSellGold");
	}

	public bool TryGetSkillLevelupCost(int skillLevel, out int cost)
	{
		BaseSkill_Levelup_Cost data;
		bool found = m_baseDataManager.BaseSkill_Levelup_Costs_Id.TryGetValue(skillLevel, out data);
		cost = found ? data.SkillLevelUpGameMoneyValue : 0;
		return found;
	}

	public BaseTeam_Skill GetTeamSkill(int musicGroupKey)
	{
		BaseTeam_Skill skill;
		m_baseDataManager.BaseTeam_Skills_Id.TryGetValue(musicGroupKey, out skill);
		return skill;
	}

	public BaseTeam_Skill_Effect GetTeamSkillEffect(int skillId)
	{
		return m_baseDataManager.BaseTeam_Skill_Effects.Find(x => x.Id == skillId);
	}

	// the stat gauges: a value against the highest maximum of the grade table
	public float GetStatSing01(int sing)
	{
		int max = 0;
		m_baseDataManager.BaseCharacter_Grade_Effects.ForEach(x => max = Math.Max(max, x.SingMax));
		return max > 0 ? Math.Min(1f, (float)sing / max) : 0f;
	}

	public float GetStatHp01(int hp)
	{
		int max = 0;
		m_baseDataManager.BaseCharacter_Grade_Effects.ForEach(x => max = Math.Max(max, x.HpMax));
		return max > 0 ? Math.Min(1f, (float)hp / max) : 0f;
	}

	public float GetAttrValue01(CommonDefine.AddEquipType attribute, int value)
	{
		int max = 0;
		m_baseDataManager.BaseCharacter_Grade_Effects.FindAll(x => x.AttrId == (int)attribute).ForEach(x => max = Math.Max(max, x.AttrMax));
		return max > 0 ? Math.Min(1f, (float)value / max) : 0f;
	}
	#endregion

	#region schedule
	public bool TryGetScheduleInfo(int scheduleKey, out BaseSchedule_Type_List info)
	{
		return m_baseDataManager.BaseSchedule_Type_Lists_ID.TryGetValue(scheduleKey, out info);
	}

	public bool TryGetScheduleTypeText(int grade, out List<string> texts)
	{
		texts = m_baseDataManager.BaseSchedule_Type_Lists.FindAll(x => x.CharGrade == grade).ConvertAll(x => x.ScheduleTypeTitleDesc);
		return texts.Count > 0;
	}

	public int GetScheduleTime(int grade)
	{
		BaseSchedule_Reward reward;
		return m_baseDataManager.BaseSchedule_Rewards_ID.TryGetValue(grade, out reward) ? reward.ScheduleRewardMaxTime : 0;
	}

	public int GetScheduleReward(int grade)
	{
		BaseSchedule_Reward reward;
		return m_baseDataManager.BaseSchedule_Rewards_ID.TryGetValue(grade, out reward) ? reward.ScheduleMaxRewardValue : 0;
	}

	public string GetScheduleSpeech(int id)
	{
		BaseSchedule_Desc_List desc = m_baseDataManager.BaseSchedule_Desc_Lists.Find(x => x.ID == id);
		return desc != null ? desc.ScheduleDesc : string.Empty;
	}
	#endregion

	#region item
	public bool TryGetItem(int id, out BaseEquip_List item)
	{
		item = m_baseDataManager.BaseEquip_Lists.Find(x => x.Id == id);
		return item != null;
	}

	public bool TryGetItemEffect(int enchantKey, int enchant, out BaseEquip_Effect effect)
	{
		effect = m_baseDataManager.BaseEquip_Effects.Find(x => x.Id == enchantKey && x.EquipEnchant == enchant);
		return effect != null;
	}
	#endregion

	#region reward
	public BaseGift GetGiftInfo(int giftType, int giftValue)
	{
		return m_baseDataManager.BaseGifts.Find(x => x.GiftType == giftType && x.GiftValue == giftValue);
	}

	public bool IsLevelRewardCheck(int level)
	{
		return m_baseDataManager.BaseLevelrewards.Exists(x => x.ID == level && x.LevelRewardGift > 0);
	}

	// the gift of a level's reward: its gift type and value (see GetGiftInfo) and count
	public void GetBaseLevelReward(int level, out int type, out int value, out int count)
	{
		BaseLevelreward reward = m_baseDataManager.BaseLevelrewards.Find(x => x.ID == level) ?? new BaseLevelreward();
		BaseLevelrewardgift gift = m_baseDataManager.BaseLevelrewardgifts.Find(x => x.LevelRewardID == reward.LevelRewardGift) ?? new BaseLevelrewardgift();
		type = gift.GiftType;
		value = gift.GiftValue;
		count = gift.LevelRewardItemCount;
	}

	public int GetRegisterReward(CommonDefine.RewardType type)
	{
		BaseReward_Common reward = m_baseDataManager.BaseReward_Commons.Find(x => x.RewardType == (int)type);
		return reward != null ? reward.RewardCount : 0;
	}

	public BaseMonthlyreward[] GetDailyRewards(int type, int monthlyType)
	{
		List<BaseMonthlyreward> rewards = m_baseDataManager.BaseMonthlyrewards.FindAll(x => x.ID == type && x.MonthlyType == monthlyType);
		rewards.Sort((left, right) => left.DayCount.CompareTo(right.DayCount));
		return rewards.ToArray();
	}

	public BaseFriends_Share_Gift GetFriendShareGift(int id)
	{
		BaseFriends_Share_Gift gift;
		m_baseDataManager.BaseFriends_Share_Gifts_Id.TryGetValue(id, out gift);
		return gift;
	}

	public BaseFriends_Invite_Reward GetFriendsSendGift(int inviteCount)
	{
		return m_baseDataManager.BaseFriends_Invite_Rewards.Find(x => x.InviteCount == inviteCount);
	}

	public int GetInviteCount(int step)
	{
		BaseFriends_Invite_Reward reward;
		return m_baseDataManager.BaseFriends_Invite_Rewards_Id.TryGetValue(step, out reward) ? reward.InviteCount : 0;
	}
	#endregion

	#region store
	public List<BaseStore> GetStoreInfo()
	{
		return m_baseDataManager.BaseStores;
	}

	public bool GetStoreID(int storeId, out BaseStore store)
	{
		return m_baseDataManager.BaseStores_StoreID.TryGetValue(storeId, out store);
	}

	public BaseStore_Event GetEventStoreID(int eventId)
	{
		BaseStore_Event data;
		m_baseDataManager.BaseStore_Events_EventID.TryGetValue(eventId, out data);
		return data;
	}

	public BaseStore_Package GetPackageStoreID(int packageId)
	{
		return m_baseDataManager.BaseStore_Packages.Find(x => x.PackageID == packageId);
	}

	public BaseStore_Honor GetHonorStoreID(int honorId)
	{
		return m_baseDataManager.BaseStore_Honors.Find(x => x.HonorID == honorId);
	}

	public BaseStore_Monthly GetMonthlyID(int monthlyId)
	{
		BaseStore_Monthly data;
		m_baseDataManager.BaseStore_Monthlys_MonthlyID.TryGetValue(monthlyId, out data);
		return data;
	}

	public bool GetGachaID(int gachaId, out BaseStore_Gacha gacha)
	{
		return m_baseDataManager.BaseStore_Gachas_GachaID.TryGetValue(gachaId, out gacha);
	}

	// the store item that sells a gacha of the type (1 normal, 2 special)
	private BaseStore GetGachaStore(int gachaType)
	{
		BaseStore_Gacha gacha;
		return m_baseDataManager.BaseStores.Find(x => GetGachaID(x.StoreValue, out gacha) && gacha.GachaType == gachaType) ?? new BaseStore();
	}

	public BaseStore GetGachaNormalMoney()
	{
		return GetGachaStore(1);
	}

	public BaseStore GetGachaSpecialMoney()
	{
		return GetGachaStore(2);
	}

	public BaseStore GetTutoGacha()
	{
		BaseStore store;
		GetStoreID(GetGameConfigValueInt("TutorialGachaStoreID"), out store);
		return store;
	}

	public List<BaseHotdeal> HotDealIInfo()
	{
		return m_baseDataManager.BaseHotdeals;
	}

	public BaseHotdeal GetHotDeallID(int id)
	{
		return m_baseDataManager.BaseHotdeals.Find(x => x.ID == id);
	}

	public List<BaseAbpatchdata_Android> GetPatchData()
	{
		return m_baseDataManager.BaseAbpatchdata_Androids;
	}
	#endregion

	#region vip
	public BaseVip GetVipID(int vipGrade)
	{
		return m_baseDataManager.BaseVips.Find(x => x.ID == vipGrade);
	}

	public bool TryGetVipInfo(int vipGrade, out List<VipInfo> vips)
	{
		vips = m_baseDataManager.BaseVip_Effects.FindAll(x => x.ID == vipGrade).ConvertAll(x => new VipInfo { id = x.ID, vipGrade = vipGrade, effectType = x.Effect_Type, effectCount = x.Effect_Count, effectDesc = x.Effect_Desc });
		return vips.Count > 0;
	}

	public bool TryGetVipRewardInfo(int vipGrade, out List<VipRewardInfo> rewards)
	{
		rewards = m_baseDataManager.BaseVip_Rewards.FindAll(x => x.VipRewardID == vipGrade).ConvertAll(x => new VipRewardInfo { viprewardDesc = x.VipRewardItemDesc });
		return rewards.Count > 0;
	}

	// the most buffs a vip grade holds
	public int GetVipRewardBuffMaxCount()
	{
		int max = 0;
		foreach (BaseVip vip in m_baseDataManager.BaseVips)
		{
			max = Math.Max(max, m_baseDataManager.BaseVip_Effects.FindAll(x => x.ID == vip.ID).Count);
		}
		return max;
	}
	#endregion

	#region lobby
	public List<BaseEyecatch> GetEyeCatch(int type)
	{
		return m_baseDataManager.BaseEyecatchs.FindAll(x => x.IsFlag == type);
	}

	public List<BaseEyecatch> GetInitEyeCatch()
	{
		return GetEyeCatch((int)CommonDefine.EyeCatchType.Initial);
	}

	public int GetEyeCatchMinTime(int type)
	{
		BaseEyecatch data = m_baseDataManager.BaseEyecatchs.Find(x => x.IsFlag == type);
		return data != null ? data.EyeCatchMinTime : 0;
	}

	public string GetNoticeUrl(int type)
	{
		BaseNotice notice = m_baseDataManager.BaseNotices.Find(x => x.LinkLocate == type);
		return notice != null ? notice.LinkUrl : string.Empty;
	}
	#endregion
}
