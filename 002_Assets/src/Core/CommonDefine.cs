using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 게임 공용 정의: 씬, 열거형, 상수, 아이콘/문자열 표, 패턴 속성 도우미.
/// 표의 정수 값(테이블, 서버)으로 캐스팅되는 열거형은 그 번호를 따른다.
/// </summary>
public static class CommonDefine
{
	#region Scene
	public enum Scene
	{
		Invalid = -1,
		Initialize,
		InitTutorial,
		Title,
		Mainmenu,
		Game,
		Viewer,
	}
	#endregion

	#region 상수
	public const int framerate = 60;

	// 팀, 캐릭터
	public const int team_character_count = 5;
	// 팀 번호는 1 부터 (max_team_index - 1) 까지, 첫 팀이 마이룸 프리셋
	public const int max_team_index = 6;
	public const int myroom_preset_slot_index = 1;
	public const int character_leader_position = 0;
	public const int default_character_level = 1;
	public const int character_skill_default_grade = 1;
	public const int default_Character_wakeUp_level = 5;
	public const int character_randomlevelup_grade = 5;
	public const int character_hp_to_realhp = 10;
	public const float character_damage_defence_max = 0.8f;

	// 장비
	public const int max_equip_slot = 4;
	public const int max_equip_grade = 5;

	// 계정
	public const int facebook_check_level = 10;
	public const int facebook_check_play_count = 10;
	public const int review_check_level = 15;
	public const int hotdeal_min_level = 5;
	public const int levelRewardMinLv = 1;
	public const int kakao_refresh_time = 300;
	public const int max_gift_count = 100;
	public const int rankDefaultColorIndex = 0;

	// 인게임
	public const int game_ready_time = 3;
	public const int miss_damage = 10;
	public const float note_speedup = 1.5f;
	public const int default_tempo = 120;
	public const float note_view_time = 1.5f;
	public const float note_view_over_time = 0.25f;
	public const float dropnote_speed = 1.5f;
	public const int note_fade_start_tick = 960;
	public const int note_fade_end_tick = 480;
	public const int longnote_judgment_tick = 60;
	public const int song_sync_tick_delta = 0;
	public const float press_touch_size = 0.5f;
	public const float pressed_touch_size = 1f;
	public static readonly float[] INGAME_SPEED_EFFECT_VALUE = { 1f, 1.5f, 2f, 2.5f, 3f };
	#endregion

	#region 트랙
	// 패턴 트랙: 0~5 사용자 플레이, 6~10 게임 캐릭터(팀 순서), 11 템포
	public const int track_tempo = 11;
	public static readonly ObscuredInt[] track_userplay = { 0, 1, 2, 3, 4, 5 };
	public static readonly ObscuredInt[] track_gamecharacter = { 6, 7, 8, 9, 10 };

	public static bool IsUserPlayTrack(int track)
	{
		for (int i = 0; i < track_userplay.Length; ++i)
		{
			if ((int)track_userplay[i] == track)
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsGameCharacterTrack(int track)
	{
		return TrackToGameCharacterIdx(track) >= 0;
	}

	/// <summary>게임 캐릭터 트랙의 팀 순서 (아니면 -1).</summary>
	public static int TrackToGameCharacterIdx(int track)
	{
		for (int i = 0; i < track_gamecharacter.Length; ++i)
		{
			if ((int)track_gamecharacter[i] == track)
			{
				return i;
			}
		}
		return -1;
	}
	#endregion

	#region 패턴 노트 속성
	public enum PatternEventType
	{
		Default,
		Drag,
		Drop,
		Hidden,
		LongStart,
		LongMiddle,
		LongEnd,
	}

	public enum LongNonteSide
	{
		None = -1,
	}

	// 패턴 파일의 note attr: 0 기본, 1 드래그, 2 드롭, 3 히든,
	// 롱노트는 10/11/12 (왼쪽 시작/중간/끝), 20/21/22 (오른쪽 시작/중간/끝)
	private const int LONG_LEFT = 10;
	private const int LONG_RIGHT = 20;

	public static PatternEventType PatternAttrToEventType(int attr)
	{
		if (attr >= LONG_LEFT)
		{
			return PatternEventType.LongStart + (attr % 10);
		}
		return (PatternEventType)attr;
	}

	public static LongNonteSide GetLongNoteSide(int attr)
	{
		if (attr >= LONG_LEFT)
		{
			return (LongNonteSide)(attr / 10 - 1);
		}
		return LongNonteSide.None;
	}

	/// <summary>롱노트의 앞 노트가 가질 수 있는 속성 (같은 쪽의 시작, 중간).</summary>
	public static ObscuredInt[] GetPrevAttr(int attr)
	{
		int side = attr / 10 * 10;
		return new ObscuredInt[] { side, side + 1 };
	}

	/// <summary>롱노트의 다음 노트가 가질 수 있는 속성 (같은 쪽의 중간, 끝).</summary>
	public static ObscuredInt[] GetNextAttr(int attr)
	{
		int side = attr / 10 * 10;
		return new ObscuredInt[] { side + 1, side + 2 };
	}
	#endregion

	#region 판정
	public enum Judgment
	{
		Perfect,
		Good,
		Miss,
		None,
	}

	public enum GameJudgment
	{
		Miss = 2,
	}

	public static readonly string[] INGAME_JUDGMENT_ICON_NAMES = { "JudgmentPerfect", "JudgmentGood", "JudgmentMiss" };
	public static readonly string[] INGAME_JUDGMENT_ANIM_NAMES = { "JudgmentPerfect", "JudgmentGood", "JudgmentMiss" };
	#endregion

	#region 능력치, 속성
	/// <summary>캐릭터 능력치와 속성. 6(Vocal=AIR)부터 속성, 10 은 모든 속성.</summary>
	public enum AddEquipType
	{
		None = 0,
		NONE = None,
		Invalid = None,
		Sing = 1,
		HP = 2,
		Mental = 3,
		CriticalRate = 4,
		CriticalPlus = 5,
		Vocal = 6,
		AIR = Vocal,
		Dance = 7,
		Rap = 8,
		Entertainment = 9,
		Attrib = 10,
		Max = 11,
	}

	// 속성 없음을 부르는 다른 이름들: 값은 AddEquipType 과 비교된다.
	public static class GameCharacterAttributeType
	{
		public const AddEquipType None = AddEquipType.None;
	}

	public static class AttributeType
	{
		public const AddEquipType None = AddEquipType.None;
	}

	public static class AttributeName
	{
		public const AddEquipType none = AddEquipType.None;
	}

	public static class NoteAttribute
	{
		public const AddEquipType Null = AddEquipType.None;
	}

	public enum AddType
	{
		Plus = 1,
		Percent = 2,
	}

	[System.Flags]
	public enum StatEffType
	{
		Equip = 1 << 0,
		Costume = 1 << 1,
		All = Equip | Costume,
	}

	/// <summary>속성 아이콘/이름 표의 인덱스: 0 없음, 1~4 속성.</summary>
	public static int GetAttributeImageIndex(AddEquipType attr)
	{
		if (attr < AddEquipType.AIR || attr >= AddEquipType.Attrib)
		{
			return 0;
		}
		return attr - AddEquipType.AIR + 1;
	}

	public static readonly string[] ATTRIB_ICON_NAMES = { "blank", "IconAttrVocal", "IconAttrDance", "IconAttrRap", "IconAttrEntertainment" };
	public static readonly string[] ATTRIB_SMALL_ICON_NAMES = { "blank", "IconAttrVocalS", "IconAttrDanceS", "IconAttrRapS", "IconAttrEntertainmentS" };
	public static readonly string[] ATTRIB_NAME = { "GameCharacterAttribute_None", "GameCharacterAttribute_1", "GameCharacterAttribute_2", "GameCharacterAttribute_3", "GameCharacterAttribute_4" };
	public static readonly string[] ADDSTAT_TYPE_NAME =
	{
		"AddStatType_0", "AddStatType_1", "AddStatType_2", "AddStatType_3", "AddStatType_4", "AddStatType_5",
		"AddStatType_6", "AddStatType_7", "AddStatType_8", "AddStatType_9", "AddStatType_10",
	};
	#endregion

	#region 아이템, 등급
	/// <summary>장비 슬롯 (1부터, 슬롯 인덱스는 값 - 1).</summary>
	public enum ItemType
	{
		None = 0,
		Mike = 1,
		Belongings = 2,
		Accessory = 3,
		Food = 4,
	}

	public static int GetSlotIndex(ItemType type)
	{
		return (int)type - 1;
	}

	public enum Grade
	{
		None = 0,
		SSGrade = 5,
	}

	public static readonly string[] CHAR_GRADE_ICON_NAMES = { "blank", "IconStar1", "IconStar2", "IconStar3", "IconStar4", "IconStar5", "IconStar6" };
	public static readonly string[] CHAR_GRADE_SHADOW_ICON_NAMES = { "blank", "IconStarShadow1", "IconStarShadow2", "IconStarShadow3", "IconStarShadow4", "IconStarShadow5", "IconStarShadow6" };
	public static readonly string[] EQUIP_GRADE_ICON_NAMES = { "IconEquipGrade0", "IconEquipGrade1", "IconEquipGrade2", "IconEquipGrade3", "IconEquipGrade4", "IconEquipGrade5" };
	public static readonly string[] ENCHANT_ICON_NAMES = { "IconEnchant0", "IconEnchant1", "IconEnchant2", "IconEnchant3", "IconEnchant4", "IconEnchant5", "IconEnchant6", "IconEnchant7", "IconEnchant8", "IconEnchant9", "IconEnchant10" };
	// 점수 등급 D, C, B, A, S, SS 와 올다이 D
	public static readonly string[] GRADE_ICON_NAMES = { "IconGradeD", "IconGradeC", "IconGradeB", "IconGradeA", "IconGradeS", "IconGradeSS", "IconGradeD" };
	public static readonly string[] CampaignRewardBoxType = { "RewardBoxNormal", "RewardBoxBronze", "RewardBoxSilver", "RewardBoxGold" };
	public static readonly string[] RankingRewardBoxType = { "RewardBoxNormal", "RewardBoxNormal", "RewardBoxBronze", "RewardBoxSilver", "RewardBoxGold", "RewardBoxGold" };

	/// <summary>팀 별점과 권장 별점을 비교한 색.</summary>
	public static Color GetStarColor(int current, int recommend)
	{
		return current >= recommend ? Color.white : new Color(1f, 0.3f, 0.3f);
	}
	#endregion

	#region 재화, 상점, 보상
	/// <summary>RCommon.eUseType 과 같은 번호.</summary>
	public enum UseType
	{
		Cash = 1,
		Gold = 2,
		SkillPoint = 3,
		HonorPoint = 4,
		CampaignSta = 9,
		SingleRankingSta = 10,
		ShowCaseStaminaType = 11,
	}

	/// <summary>상점 가격 종류 (UseType 번호, 99 는 현금 결제).</summary>
	public enum MoneyType
	{
		Cash = 1,
		Gold = 2,
		SkillPoint = 3,
		Honor = 4,
		Real = 99,
	}

	public enum StoreMenuType
	{
		Gacha = 1,			// PanelPopupStore.OnStoreBuy: 1 → the gacha results
		GameMoney = 2,
		Cash = 3,
		Event = 4,
		CampaignStamina = 5,
		Ticket = 6,
		Honor = 7,			// PanelPopupStoreSlot / OnStoreBuy: 7 → an honor item
		Vip = 8,
	}

	public enum StoreSaleType
	{
		None = 0,
		TimeSales = 1,
		DaySales = 2,
	}

	/// <summary>RCommon.eRewardType 과 같은 번호 (Package 는 상점 패키지).</summary>
	public enum RewardType
	{
		Cash = 1,
		Gold = 2,
		SkillPoint = 3,
		HonorPoint = 4,
		GameCharacter = 5,
		GameCharacterItem = 6,
		GameCharacterSoul = 7,
		CampaignStamina = 8,
		SingleStamina = 9,
		NormalGacha = 10,
		HighlyGacha = 11,
		SongUnlock = 14,
		Package = 15,
	}

	/// <summary>RCommon.eGiftRewardType 과 같은 번호.</summary>
	public enum GiftType
	{
		None = 0,
		User = 1,
		SoulGacha = 2,
		CharacterGacha = 3,
		ItemGacha = 4,
		Character = 5,
		Item = 6,
		CharacterSoul = 7,
	}

	public static readonly string[] STORE_MONEY = { "blank", "IconCash", "IconGameMoney", "IconSkillPoint", "IconVSPoint", "IconCash" };
	public static readonly string[] USE_MONEY_TYPE = { "blank", "IconCash", "IconGameMoney", "IconSkillPoint", "IconVSPoint", "blank", "blank", "blank", "blank", "IconStamina", "IconStaminaSingle", "IconStaminaShowCase" };
	public static readonly string[] REWARD_ICON_NAME =
	{
		"blank", "IconCash", "IconGameMoney", "IconSkillPoint", "IconVSPoint", "IconCharacter", "IconItem", "IconSoul",
		"IconStamina", "IconStaminaSingle", "IconGachaFree1", "IconGachaFree2", "IconItem", "IconItem", "IconMusic", "IconPackage",
	};
	// RCommon.eGiftRewardSubUserType 순서
	public static readonly string[] Gift_ITEM_TYPE = { "blank", "IconStamina", "IconStaminaSingle", "IconGameMoney", "IconCash", "IconVSPoint", "IconGachaFree1" };
	public static readonly string[] STORE_DEAL = { "blank", "IconDealHot", "IconDealNew", "IconDealBest" };
	public static readonly string[] STORE_EVENT_TYPE_NAME = { "blank", "EventStore1", "EventStore2", "EventStore3" };
	public static readonly string[] STORE_EVENT_TEAM_TYPE_NAME = { "blank", "EventTeam1", "EventTeam2", "EventTeam3" };
	public static readonly string[] STORE_EVENT_SOUL_TYPE_NAME = { "blank", "EventSoul1", "EventSoul2", "EventSoul3" };
	public static readonly string[] STORE_EVENT_LEVELUP_TYPE_NAME = { "blank", "EventLevelUp1", "EventLevelUp2", "EventLevelUp3" };

	public enum HotDealConditionType
	{
		None = 0,
		PlayerLv = 1,
		GamePlay = 2,
		SingleGamePlay = 3,
		StageSuccessFaill = 4,
	}
	#endregion

	#region VIP
	public enum VipAchieveType
	{
		FreeGachaNormal = 4,
		FreeGachaSpecial = 6,
		SingleStamina = 9,
		MultiStamina = 10,
		MaxBoastStamina = 11,
	}

	public static readonly string[] VIP_GRADE_TYPE = { "IconVip0", "IconVip1", "IconVip2", "IconVip3", "IconVip4", "IconVip5", "IconVip6", "IconVip7", "IconVip8", "IconVip9", "IconVip10", "IconVip11", "IconVip12", "IconVip13", "IconVip14", "IconVip15" };

	/// <summary>VIP 효과 값이 비율(%)이면 true, 횟수/수치면 false.</summary>
	public static bool GetVipAchieve(int vipType)
	{
		switch ((VipAchieveType)vipType)
		{
		case VipAchieveType.FreeGachaNormal:
		case VipAchieveType.FreeGachaSpecial:
		case VipAchieveType.SingleStamina:
		case VipAchieveType.MultiStamina:
		case VipAchieveType.MaxBoastStamina:
			return false;
		}
		return true;
	}
	#endregion

	#region 스킬
	/// <summary>BaseSkill.SkillEffect 번호.</summary>
	public enum SkillType
	{
		None = 0,
		HpUp,
		HpRecoveryRate,
		HpRecoveryPlus,
		PassDamage,
		PassMiss,
		MissToGood,
		GoodToPerfect,
		GoodToPerfectCount,
		AutoInputRate,
		JudgmentTimeUp,
		PlayTimeUp,
		FirstRevival,
		StartScore,
		AddScore,
		AttriScoreUp,
		HeartScoreUp,
		LongScoreUp,
		ComboPoten,
		PotenRateUp,
		PotenScoreUp,
		SingerUp,
		ComboMissionReduce,
		MissMissionReduce,
		PerfectMissionReduce,
		GoldGainUp,
		ExpUp,
		UserExpUp,
		PassIngameEffect,
	}

	/// <summary>BaseSkill.SkillEffectApplyType 번호. 0 은 게임 준비 때 적용.</summary>
	public enum SkillEffectType
	{
		FullType = 1,
		OnceType = 2,
		TimeType = 3,
	}

	public static class GameCharacterSkillEffectApplyType
	{
		public const int Ready = 0;
	}

	/// <summary>BaseSkill.SkillCondition 번호 (InGamePlayer 의 조건 값 배열 인덱스).</summary>
	public enum GameCharacterSkillConditionType
	{
		None,
		NoteCount,
		Combo,
		Perfect,
		Score,
		Miss,
		InGameEffect,
	}

	public enum SkillColorType
	{
		Red,
		Orange,
		Yellow,
		Green,
		Blue,
		Purple,
		Pink,
	}
	#endregion

	#region 캠페인, 스테이지
	public enum CampaignActType
	{
		Setting = 0,
		Normal = 1,
		Hard = 2,
		Pro = 3,
	}

	public enum ActDifficultType
	{
		None = 0,
		Advanced = 1,
		Expert = 2,
	}

	public enum StageType
	{
		None = 0,
		Normal = 1,
		SubBoss = 2,
		Boss = 3,
		Hidden = 4,
	}

	public enum BGModeType
	{
		None,
		TourNormal,
		TourSubBoss,
		TourBoss,
		Hidden,
		SingleRank,
		DailyChallenge,
		Hardcore,
	}

	public enum BGAnimationType
	{
	}

	public enum ClearConditionType
	{
		StarCount = 1,
		Score = 2,
		Combo = 3,
		Miss = 4,
		PerfectCount = 5,
		AllCombo = 6,
		AllSurvive = 7,
	}

	public enum PlayConditionType
	{
		ClearStageCount = 1,
		StageClearCount = 2,
		StarStageCount = 3,
		StageStarCount = 4,
		ActStarCount = 5,
		AllComboStageCount = 6,
	}

	public enum StageEffect
	{
		Blink = 1,
		FadeIn = 2,
		FadeOut = 3,
		SpeedUp = 4,
	}

	public enum StageEffectCondition
	{
		ForPlayTime = 1,
		HpUp = 2,
		HpDown = 3,
	}

	public enum ShowCaseStageState
	{
		Lock,
		New,
		Clear,
	}
	#endregion

	#region 곡
	public enum SongDifficult
	{
		None = 0,
		Easy = 1,
		Normal = 2,
		Hard = 3,
		Pro = 4,
	}

	public enum SongUnlockFlag
	{
		Lock = 0,
		DefaultSingle = 1,
		UnlockOnlyCampaign = 2,
		Both = 3,
	}

	public enum SongOriginalFlag
	{
		Original = 1,
	}

	public enum SongTagFlag
	{
		None = 0,
	}

	public enum SongSortType
	{
		All = 0,
		OriginalSong = 1,
		PopSong = 2,
		None = -1,
	}

	public static readonly string[] MODE_ICON_NAMES = { "blank", "IconModeEasy", "IconModeNormal", "IconModeHard", "IconModePro" };
	public static readonly string[] MODE_ICON_BIG_NAMES = { "blank", "IconModeEasyBig", "IconModeNormalBig", "IconModeHardBig", "IconModeProBig" };
	#endregion

	#region 랭킹, 리그
	public enum LEAGUE_REWARD_TYPE
	{
		WEEK,
		DAY_UP,
		DAY_DOWN,
	}

	// RCommon.eLeagueType 순서
	public static readonly string[] LEAGUE_ICON_NAMES = { "blank", "IconLeagueBeginner", "IconLeagueBronze", "IconLeagueSilver", "IconLeagueGold", "IconLeaguePlatinum" };
	public static readonly string[] LEAGUE_STRING_NAMES = { "", "Beginner", "Bronze", "Silver", "Gold", "Platinum" };
	// 요일 키(1~7)의 이름
	public static readonly string[] LEAGUE_LIST = { "", "DayKey_1", "DayKey_2", "DayKey_3", "DayKey_4", "DayKey_5", "DayKey_6", "DayKey_7" };
	public static readonly string[] RANK_ICON_NAMES = { "blank", "IconRank1", "IconRank2", "IconRank3" };
	public static readonly string[] TROPHY_TOP_ICON_NAMES = { "blank", "IconTrophy1", "IconTrophy2", "IconTrophy3" };
	public static readonly Color[] RANK_COLOR_TOP = { Color.white, new Color(1f, 0.85f, 0.2f), new Color(0.85f, 0.85f, 0.9f), new Color(0.85f, 0.55f, 0.3f) };
	public static readonly Color[] RANK_COLOR_BOTTOM = { Color.white, new Color(0.8f, 0.55f, 0f), new Color(0.55f, 0.55f, 0.6f), new Color(0.55f, 0.3f, 0.1f) };
	#endregion

	#region 카카오, 튜토리얼, 팝업
	public enum KaKaoType
	{
		None,
		Friend,
		InviteFriend,
		Boast,
		Success,
		FriendSuccess,
		InvateFriendSuccess,
		BoastSuccess,
	}

	public enum KaKaoErrorType
	{
		addresseeInviteBlock = 1,
		addresseeKaKaoMessage = 2,
		GameInvatequarterOver = 3,
		MessageInvatequarterOver = 4,
		sameUserMessageInvatequarterOver = 5,
	}

	/// <summary>튜토리얼 완료 비트. ALLCLEAR 이상이면 모두 끝.</summary>
	public enum TutoStep
	{
		MUST_RANKING_COMPLETE = 1 << 0,
		MUST_TOUR_COMPLETE = 1 << 1,
		SHOP_COMPLETE = 1 << 2,
		ALLCLEAR = SHOP_COMPLETE | MUST_RANKING_COMPLETE | MUST_TOUR_COMPLETE,
		Last = 1 << 3,
		All = Last,
		Max = ALLCLEAR | Last,
	}

	public enum EyeCatchType
	{
		Initial,
		InGameEnter,
	}

	public enum Message_Type
	{
		MessageBox,
		NotifyBox,
		HeadMessageBox,
		Alert,
		CostAlert,
	}

	/// <summary>PopupUI 에서 찾는 패널 이름.</summary>
	public static class PopupType
	{
		public const string PanelPopupStore = "PanelPopupStore";
		public const string PanelPopupGradeUpResult = "PanelPopupGradeUpResult";
	}

	public class TextData
	{
		public string text;
		public float progress;

		public TextData(string _text, float _progress)
		{
			text = _text;
			progress = _progress;
		}
	}
	#endregion
}
