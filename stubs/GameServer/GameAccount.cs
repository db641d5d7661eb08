// Stand-in for the game server's account logic: one account kept in memory (user, characters, teams, schedules,
// items, gifts, attendance, campaign, best scores), so that each answer follows from the requests before it.
// Requests are read and answers written with the game's own RCommon.MiniJsonConvert (Deserialize_<Command>Request,
// Serialize_<Command>Notify). A command without a method here gets its notify with ErrorCode 0, empty lists and
// the Refresh<value> fields of the account (Refresh<value> fields always report the account's current value).
// Starting values, prices and rewards come from the server's tables (bt_game_config, bt_character, bt_reward_common,
// bt_monthlyreward, bt_levelreward(gift), bt_player_level_exp, bt_stage(_music_group, _clear_condition, _reward_group),
// bt_schedule_*, bt_store*, bt_equip_list); the coupons it has issued from Coupons.txt beside the program. The other
// players (app friends) are accounts of their own, made as new users when first seen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RCommon;
using ZenvoNia.Common;

namespace GameServer
{
	// not the showcase's StageInfo and the SingleHistInfo of the global namespace
	using StageInfo = RCommon.StageInfo;
	using SingleHistInfo = RCommon.SingleHistInfo;

	public class GameAccount
	{
		private readonly object m_Lock = new object();
		private readonly BaseCommon.DataManager m_Tables;

		// 계정 (UserCreate 로 생김, UserSignOut 으로 지움)
		private UserInfo m_User;
		private string m_PlatformProfileID;
		private readonly List<CharacterInfo> m_Characters = new List<CharacterInfo>();
		private readonly List<PresetCharacterInfo> m_Presets = new List<PresetCharacterInfo>();
		private readonly List<ScheduleInfo> m_Schedules = new List<ScheduleInfo>();
		private readonly Dictionary<long, DateTime> m_ScheduleStarts = new Dictionary<long, DateTime>();
		private readonly List<ItemInfo> m_Items = new List<ItemInfo>();
		private readonly List<GiftInfo> m_Gifts = new List<GiftInfo>();
		private readonly List<GiftInfo> m_Storage = new List<GiftInfo>();
		private readonly List<StageInfo> m_Stages = new List<StageInfo>();
		private readonly List<ActInfo> m_Acts = new List<ActInfo>();
		private readonly List<MusicInfo> m_Musics = new List<MusicInfo>();
		private List<CampaignReward> m_CampaignRewards = new List<CampaignReward>();
		private readonly List<int> m_EventBoughts = new List<int>();
		private readonly List<StorePeriodInfo> m_Periods = new List<StorePeriodInfo>();
		private readonly Dictionary<string, int> m_Purchases = new Dictionary<string, int>();
		private List<StoreHonorItemInfo> m_HonorList;
		private readonly List<int> m_HonorBoughts = new List<int>();
		private readonly List<string> m_Coupons = new List<string>();		// 받은 쿠폰 번호
		private CampaignInfo m_Campaign;
		private byte m_PlaySlot;
		private AttendanceInfo m_Attendance;
		private DateTime m_AttendanceDate;
		private FriendInfo m_Friend;
		private readonly Dictionary<string, GameAccount> m_Players = new Dictionary<string, GameAccount>();		// 다른 유저들 (게임을 하는 친구)
		private readonly List<SingleMusicHistInfo> m_MusicHists = new List<SingleMusicHistInfo>();
		private int m_SingleMusicKey;
		private readonly Dictionary<int, int> m_BestMusicKeys = new Dictionary<int, int>();		// 곡 (MusicGroup) 마다 가장 높은 점수를 낸 난이도의 MusicKey
		private int m_SinglePoint;
		private readonly Dictionary<int, long> m_ChallengeScores = new Dictionary<int, long>();
		private int m_ChallengeWeek;
		private int m_ChallengeSeason;
		private int m_ChallengeDayKey;
		private ShowcaseInfo m_Showcase;
		private int m_ShowcaseFloor;
		private int m_FailCount;		// 투어의 실패한 플레이 (bt_fail_reward 의 FailCount 마다 선물)
		private long m_NextSrl = 1;
		private DateTime m_CampaignStaTime;
		private DateTime m_RankingStaTime;
		private DateTime m_SkillPointTime;
		private DateTime m_DailyResetDay;

		public bool IsLogin { get; private set; }
		public long UID { get { return m_User != null ? m_User.Uid : 0; } }
		public UserInfo User { get { return m_User; } }		// for tests: an account the server holds before the client logs in
		public List<CharacterInfo> Characters { get { return m_Characters; } }		// for tests: the held account's characters (their serials for the server's commands)

		public GameAccount(BaseCommon.DataManager tables)
		{
			m_Tables = tables;
		}

		/// <summary>
		/// 요청 (command 이름, json) 에 대한 응답 json
		/// </summary>
		public string Answer(string command, Dictionary<string, object> content)
		{
			Assembly protocol = typeof(RCommon.MiniJsonConvert).Assembly;
			Type requestType = protocol.GetType("RCommon." + command + "Request", true);
			Type notifyType = protocol.GetType("RCommon." + command + "Notify", true);

			var args = new object[] { Activator.CreateInstance(requestType), content };
			typeof(RCommon.MiniJsonConvert).GetMethod("Deserialize_" + command + "Request").Invoke(null, args);

			MethodInfo handler = GetType().GetMethod(command, new[] { requestType });
			var json = new Dictionary<string, object>();
			lock (m_Lock)
			{
				BaseNotify notify;
				_Regain();
				if (handler != null && m_User == null && !s_LoginCommands.Contains(command))
					notify = _Error((BaseNotify)Activator.CreateInstance(notifyType), eErrorType.Login_UserNotFound);
				else
					notify = handler != null ? (BaseNotify)handler.Invoke(this, new[] { args[0] }) : (BaseNotify)Activator.CreateInstance(notifyType);
				_Regain();
				_Complete(notify);
				var serializeArgs = new object[] { notify, json };
				typeof(RCommon.MiniJsonConvert).GetMethod("Serialize_" + command + "Notify", new[] { notifyType, typeof(Dictionary<string, object>).MakeByRefType() }).Invoke(null, serializeArgs);
			}
			return MiniJSON.Json.Serialize(json);
		}

		/// <summary>
		/// 빈 목록은 빈 목록으로 (클라이언트는 null 검사 없이 읽음), Refresh<값> 은 계정의 지금 값 (RefreshGold = Gold ...)
		/// </summary>
		private void _Complete(BaseNotify notify)
		{
			foreach (FieldInfo field in notify.GetType().GetFields())
			{
				Type type = field.FieldType;
				if (field.GetValue(notify) == null && type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
					field.SetValue(notify, Activator.CreateInstance(type));

				if (notify.ErrorCode != 0 || m_User == null || type != typeof(int) || !field.Name.StartsWith("Refresh"))
					continue;
				string name = field.Name.Substring("Refresh".Length);
				string alias;
				if (s_UserAliases.TryGetValue(name, out alias))
					name = alias;
				FieldInfo userField = typeof(UserInfo).GetField(name);
				if (userField != null && userField.FieldType == typeof(int))
					field.SetValue(notify, userField.GetValue(m_User));
			}
		}

		// 계정 없이 답하는 명령
		private static readonly HashSet<string> s_LoginCommands = new HashSet<string> { "PlatformLogin", "UserCreate", "Login" };

		private static readonly Dictionary<string, string> s_UserAliases = new Dictionary<string, string>
		{
			{ "HonorPoint", "Honor" }, { "GachaTicket", "GachaTicketCount" }, { "GachaSpecialTicket", "GachaSpecialTicketCount" },
		};

		#region Login
		public PlatformLoginNotify PlatformLogin(PlatformLoginRequest request)
		{
			// IsUserCreate : 이미 만든 유저인가 (AccountManager.IsResistration). 모르는 플랫폼 ID 면 Title 이 UserCreate 다음 Login
			m_PlatformProfileID = request.ProfileID;
			bool created = m_User != null && m_User.ProfileID == request.ProfileID;
			return new PlatformLoginNotify { UID = created ? m_User.Uid : 0, IsUserCreate = created, LoginMode = request.LoginMode };
		}

		public UserCreateNotify UserCreate(UserCreateRequest request)
		{
			if (string.IsNullOrEmpty(request.Nick))
				return _Error(new UserCreateNotify(), eErrorType.UserCreate_NickName_Needed);
			if (m_User != null && m_User.ProfileID == request.ProfileID)
				return _Error(new UserCreateNotify(), eErrorType.UserCreate_User_Already_Exists);

			m_User = new UserInfo
			{
				Uid = m_User != null ? m_User.Uid + 1 : 1,
				ProfileID = request.ProfileID,
				Nick = request.Nick,
				Level = 1,
				CampaignSta = _Config("SingleStaminaMax"),
				SingleRankingSta = _Config("RankingStaminaMax"),
				SkillPoint = _Config("SkillPointMax"),
				ShowcaseSta = _Config("ShowCasePlayCountMax"),
				FreeGachaCount = _Config("FreeGachaNormalMaxCount"),
				FreeGachaSpecialCount = _Config("FreeGachaSpecialMaxCount"),
				AllowNotify = 1,
				AllowMyInfo = 1,
				InducementPopups = new List<int>(),
			};
			m_Characters.Clear();
			m_Presets.Clear();
			m_Schedules.Clear();
			m_ScheduleStarts.Clear();
			m_Items.Clear();
			m_Gifts.Clear();
			m_Storage.Clear();
			m_Stages.Clear();
			m_Acts.Clear();
			m_Musics.Clear();
			m_EventBoughts.Clear();
			m_Periods.Clear();
			m_HonorList = null;
			m_CampaignStaTime = m_RankingStaTime = m_SkillPointTime = DateTime.Now;		// the regain clocks start with the account
			m_HonorBoughts.Clear();
			m_Coupons.Clear();
			m_MusicHists.Clear();
			m_BestMusicKeys.Clear();
			m_SinglePoint = 0;
			m_ChallengeScores.Clear();
			m_Showcase = new ShowcaseInfo { Season = 1 };
			m_Campaign = new CampaignInfo();
			m_Attendance = new AttendanceInfo { AttendanceType = 1, AttendanceRewardStep = 1 };
			m_AttendanceDate = DateTime.MinValue;
			m_Friend = new FriendInfo { MyProfileID = request.ProfileID, FriendList = new List<FriendListInfo>() };

			// 가입 보상 (bt_reward_common 의 Gold, Cash : PanelPopupRewardRegister 가 보여줌)
			var gold = m_Tables.BaseReward_Commons.Find(x => x.RewardType == (int)eRewardType.Gold);
			var cash = m_Tables.BaseReward_Commons.Find(x => x.RewardType == (int)eRewardType.Cash);
			m_User.Gold += gold != null ? gold.RewardCount : 0;
			m_User.Cash += cash != null ? cash.RewardCount : 0;

			// bt_character 의 앞 다섯 캐릭터로 시작, 모든 팀 (1 ~ max_team_index - 1) 이 그 다섯 (클라이언트는 팀의 다섯 자리를 모두 읽음)
			var team = m_Tables.BaseCharacters.OrderBy(x => x.Id).Take(CommonDefine.team_character_count).Select(x => _AddCharacter(x.Id).CharacterSrl).ToList();
			for (int slot = 1; slot < CommonDefine.max_team_index; slot++)
				m_Presets.Add(_Preset((byte)slot, team));
			_RefreshSchedules();

			return new UserCreateNotify { ProfileID = m_User.ProfileID, Nick = m_User.Nick };
		}

		public LoginNotify Login(LoginRequest request)
		{
			if (m_User == null || m_User.ProfileID != m_PlatformProfileID)
				return _Error(new LoginNotify(), eErrorType.Login_UserNotFound);

			if (!string.IsNullOrEmpty(request.Nick))
				m_User.Nick = request.Nick;
			if (request.Friend != null)
			{
				m_Friend.MyProfileImg = request.Friend.MyProfileImg;
				m_User.ProfileImg = request.Friend.MyProfileImg;
				if (request.Friend.FriendList != null)
					FriendListSync(new FriendListSyncRequest { FriendList = request.Friend.FriendList });
			}
			m_Friend.LastLoginTime = _Now();
			IsLogin = true;

			return new LoginNotify
			{
				User = m_User,
				Characters = m_Characters,
				PresetCharacters = m_Presets,
				Items = m_Items,
				Campaign = m_Campaign,
				Stages = m_Stages,
				Acts = m_Acts,
				Musics = m_Musics,
				Schedules = _Schedules(),
				Friend = m_Friend,
				Attendance = m_Attendance,
				StoreEventBoughts = m_EventBoughts,
				Periods = m_Periods,
				TutorialStep = m_User.TutorialStep,
				Showcase = m_Showcase,
				DailyChallengeLeagueType = _MyLeague().League,
			};
		}

		public RefreshInfoNotify RefreshInfo(RefreshInfoRequest request)
		{
			return new RefreshInfoNotify { GiftCount = m_Gifts.Count };
		}

		public UserSignOutNotify UserSignOut(UserSignOutRequest request)
		{
			m_User = null;
			IsLogin = false;
			return new UserSignOutNotify();
		}
		#endregion

		#region Lobby
		public RefreshSettingNotify RefreshSetting(RefreshSettingRequest request)
		{
			m_User.AllowNotify = request.AllowNotify;
			m_User.AllowMyInfo = request.AllowMyInfo;
			return new RefreshSettingNotify { RefreshAllowNotify = m_User.AllowNotify, RefreshAllowMyInfo = m_User.AllowMyInfo };
		}

		public RefreshTutorialNotify RefreshTutorial(RefreshTutorialRequest request)
		{
			m_User.TutorialStep = request.TutorialStep;
			return new RefreshTutorialNotify();
		}

		public AttendanceCheckNotify AttendanceCheck(AttendanceCheckRequest request)
		{
			// 하루에 한 번 : 출석 보상 (bt_monthlyreward 의 ID = AttendanceType, MonthlyType = AttendanceRewardStep 차례,
			// DayCount = AttendanceStackCount 날; PanelPopupDailyReward 가 같게 읽음) 은 우편함으로. 차례의 날을 다 채우면 다음 차례 (없으면 처음)
			m_Attendance.IsReward = m_AttendanceDate != DateTime.Today;
			if (m_Attendance.IsReward)
			{
				m_AttendanceDate = DateTime.Today;
				m_Attendance.AttendanceTotalCount++;
				m_Attendance.AttendanceStackCount++;
				if (!_AttendanceRewards(m_Attendance.AttendanceRewardStep).Exists(x => x.DayCount >= m_Attendance.AttendanceStackCount))
				{
					m_Attendance.AttendanceRewardStep = _AttendanceRewards(m_Attendance.AttendanceRewardStep + 1).Count > 0 ? m_Attendance.AttendanceRewardStep + 1 : 1;
					m_Attendance.AttendanceStackCount = 1;
				}
				var reward = _AttendanceRewards(m_Attendance.AttendanceRewardStep).Find(x => x.DayCount == m_Attendance.AttendanceStackCount);
				if (reward != null)
					_AddGift(eGiftCategoryType.AttendanceReward, (eGiftRewardType)reward.RewardGiftType, reward.RewardGiftValue, reward.RewardCount);
			}
			return new AttendanceCheckNotify { Attendance = m_Attendance };
		}

		private List<BaseCommon.BaseMonthlyreward> _AttendanceRewards(int step)
		{
			return m_Tables.BaseMonthlyrewards.FindAll(x => x.ID == m_Attendance.AttendanceType && x.MonthlyType == step);
		}

		public LevelRewardNotify LevelReward(LevelRewardRequest request)
		{
			// 받지 않은 다음 레벨 보상 (bt_levelreward 의 ID 가 레벨, 선물은 bt_levelrewardgift) 은 우편함으로
			var reward = m_Tables.BaseLevelrewards.OrderBy(x => x.ID).FirstOrDefault(x => x.ID > m_User.LevelRewardStep && x.ID <= m_User.Level && x.LevelRewardGift > 0);
			if (reward != null)
			{
				m_User.LevelRewardStep = reward.ID;
				var gift = m_Tables.BaseLevelrewardgifts.Find(x => x.LevelRewardID == reward.LevelRewardGift);
				if (gift != null)
					_AddGift(eGiftCategoryType.None, (eGiftRewardType)gift.GiftType, gift.GiftValue, gift.LevelRewardItemCount);
			}
			return new LevelRewardNotify();
		}

		public InducementPopupNotify InducementPopup(InducementPopupRequest request)
		{
			// 권유 팝업 (페이스북 좋아요) 은 한 번 : 받은 것은 UserInfo.InducementPopups 에
			if (m_User.InducementPopups.Contains((int)request.Type))
				return _Error(new InducementPopupNotify(), eErrorType.InducementPopup_Already_Receive_Reward);
			m_User.InducementPopups.Add((int)request.Type);
			return new InducementPopupNotify();
		}

		public CouponRegisterNotify CouponRegister(CouponRegisterRequest request)
		{
			// 발행된 쿠폰 (Coupons.txt : 번호, 선물의 eGiftRewardType, 값, 개수) 은 계정마다 한 번 : 선물은 우편함으로
			string[] coupon = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Coupons.txt")).Select(x => x.Split(' ')).FirstOrDefault(x => x[0] == request.CouponNumber);
			if (coupon == null)
				return _Error(new CouponRegisterNotify(), eErrorType.CouponRegister_Invalid_Coupon_Code);
			if (m_Coupons.Contains(request.CouponNumber))
				return _Error(new CouponRegisterNotify(), eErrorType.CouponRegister_Coupons_Receive_Already);
			m_Coupons.Add(request.CouponNumber);
			_AddGift(eGiftCategoryType.CouponReward, (eGiftRewardType)Enum.Parse(typeof(eGiftRewardType), coupon[1]), int.Parse(coupon[2]), int.Parse(coupon[3]));
			return new CouponRegisterNotify();
		}

		public GiftListNotify GiftList(GiftListRequest request)
		{
			return new GiftListNotify { GiftInfos = m_Gifts.ToList(), StorageInfos = m_Storage.ToList() };
		}

		public GiftReciveNotify GiftRecive(GiftReciveRequest request)
		{
			var notify = new GiftReciveNotify { RefreshCharacters = new List<CharacterInfo>(), RefreshItems = new List<ItemInfo>() };
			var gifts = request.ReciveType == eGiftReciveType.ReciveOne ? m_Gifts.FindAll(x => x.GiftSrl == request.GiftSrl) : m_Gifts.ToList();
			foreach (var gift in gifts)
			{
				m_Gifts.Remove(gift);
				if (gift.RewardType == eGiftRewardType.User)
					_AddUser((eGiftRewardSubUserType)gift.RewardValue, gift.RewardCount);
				else if (gift.RewardType == eGiftRewardType.Character || gift.RewardType == eGiftRewardType.Item || gift.RewardType == eGiftRewardType.CharacterSoul)
					_AddReward((eRewardType)(int)gift.RewardType, gift.RewardValue, gift.RewardCount, notify.RefreshCharacters, notify.RefreshItems); // 5, 6, 7 : eRewardType 와 같은 값
			}
			notify.RefreshGiftInfos = m_Gifts.ToList();
			notify.RefreshGiftCount = m_Gifts.Count;
			notify.RefreshGachaTicket = m_User.GachaTicketCount;
			notify.RefreshGachaSpecialTicket = m_User.GachaSpecialTicketCount;
			return notify;
		}

		public StorageReceiveNotify StorageReceive(StorageReceiveRequest request)
		{
			// 보관함의 아이템을 가방에 자리가 있는 만큼
			var notify = new StorageReceiveNotify { RefreshCharacters = new List<CharacterInfo>(), RefreshItems = new List<ItemInfo>() };
			var stored = request.ReciveType == eGiftReciveType.ReciveOne ? m_Storage.FindAll(x => x.GiftSrl == request.GiftSrl) : m_Storage.ToList();
			foreach (var gift in stored)
			{
				if (m_Items.Count >= (m_User.ItemSlotGrade + 1) * _Config("InventorySlotIncrease"))
					break;
				m_Storage.Remove(gift);
				notify.RefreshItems.Add(_AddItem(gift.RewardValue));
			}
			notify.RefreshGiftInfos = m_Storage.ToList();
			notify.RefreshGiftCount = m_Gifts.Count;
			notify.RefreshGachaTicket = m_User.GachaTicketCount;
			notify.RefreshGachaSpecialTicket = m_User.GachaSpecialTicketCount;
			return notify;
		}
		#endregion

		#region Team and items
		public PresetCharacterEquipNotify PresetCharacterEquip(PresetCharacterEquipRequest request)
		{
			var team = new List<long> { request.CharacterEquip1, request.CharacterEquip2, request.CharacterEquip3, request.CharacterEquip4, request.CharacterEquip5 };
			if (team.Exists(srl => !m_Characters.Exists(x => x.CharacterSrl == srl)))
				return _Error(new PresetCharacterEquipNotify(), eErrorType.Equip_Character_NotFound);

			m_Presets.RemoveAll(x => x.Slot == request.Slot);
			var preset = _Preset(request.Slot, team);
			m_Presets.Add(preset);
			var notify = new PresetCharacterEquipNotify { RefreshPresetCharacter = preset };
			if (request.Slot == CommonDefine.myroom_preset_slot_index)
			{
				_RefreshSchedules();
				notify.RefreshScheduleInfos = _Schedules();
			}
			return notify;
		}

		public ScheduleRewardNotify ScheduleReward(ScheduleRewardRequest request)
		{
			// 마이룸 캐릭터의 스케줄 : 지난 시간 (최대 ScheduleRewardMaxTime) 의 AddTimePeriod 마다 골드, 운이 좋으면 LuckyBonusValue 배
			var schedule = m_Schedules.Find(x => x.Slot == request.Slot);
			var character = schedule != null ? m_Characters.Find(x => x.CharacterSrl == schedule.CharacterSrl) : null;
			BaseCommon.BaseSchedule_Reward reward;
			if (character == null || !m_Tables.BaseSchedule_Rewards_ID.TryGetValue(character.Grade, out reward))
				return _Error(new ScheduleRewardNotify(), eErrorType.Equip_Character_NotFound);

			int elapse = Math.Min((int)(DateTime.Now - m_ScheduleStarts[schedule.CharacterSrl]).TotalSeconds, reward.ScheduleRewardMaxTime);
			int periods = reward.ScheduleRewardAddTimePeriod > 0 ? elapse / reward.ScheduleRewardAddTimePeriod : 0;
			int maxPeriods = reward.ScheduleRewardAddTimePeriod > 0 ? Math.Max(1, reward.ScheduleRewardMaxTime / reward.ScheduleRewardAddTimePeriod) : 1;
			var notify = new ScheduleRewardNotify { RewardGold = reward.ScheduleMaxRewardValue * periods / maxPeriods };
			if (Random.Shared.Next(100) < reward.LuckyBonusProb)
				notify.BonusBold = notify.RewardGold * (reward.LuckyBonusValue - 1);
			m_User.Gold += notify.RewardGold + notify.BonusBold;

			// 새 스케줄
			m_ScheduleStarts.Remove(schedule.CharacterSrl);
			_RefreshSchedules();
			notify.RefreshScheduleInfo = _Schedules().Find(x => x.Slot == request.Slot);
			return notify;
		}

		public ItemEquipNotify ItemEquip(ItemEquipRequest request)
		{
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			var item = m_Items.Find(x => x.ItemSrl == request.ItemSrl);
			if (character == null || item == null)
				return _Error(new ItemEquipNotify(), eErrorType.Equip_Character_NotFound);

			_SetEquip(character, request.Slot, item.ItemSrl);
			item.EquipCharacterSrl = character.CharacterSrl;
			return new ItemEquipNotify { RefreshCharacterInfo = character, RefreshItemInfo = item };
		}

		public ItemUnEquipNotify ItemUnEquip(ItemUnEquipRequest request)
		{
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			if (character == null)
				return _Error(new ItemUnEquipNotify(), eErrorType.Equip_Character_NotFound);

			var item = m_Items.Find(x => x.EquipCharacterSrl == character.CharacterSrl && _GetEquip(character, request.Slot) == x.ItemSrl);
			_SetEquip(character, request.Slot, 0);
			if (item != null)
				item.EquipCharacterSrl = 0;
			return new ItemUnEquipNotify { RefreshCharacterInfo = character, RefreshItemInfo = item };
		}

		public ItemSaleNotify ItemSale(ItemSaleRequest request)
		{
			// 판 값은 bt_equip_list 의 SellCostValue
			var sold = m_Items.FindAll(x => request.SaleItems.Contains(x.ItemSrl) && x.EquipCharacterSrl == 0);
			foreach (var item in sold)
			{
				var equip = m_Tables.BaseEquip_Lists.Find(x => x.Id == item.ItemKey);
				m_User.Gold += equip != null ? equip.SellCostValue : 0;
				m_Items.Remove(item);
			}
			return new ItemSaleNotify { DeleteItems = sold.Select(x => x.ItemSrl).ToList() };
		}
		#endregion

		#region Characters and equipment
		public CharacterUpgradeNotify CharacterUpgrade(CharacterUpgradeRequest request)
		{
			// 등급 올리기 : bt_character_soul (캐릭터의 SoulNumKey, 지금 등급) 의 소울과 값
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			var baseCharacter = character != null ? m_Tables.BaseCharacters.Find(x => x.Id == character.CharacterKey) : null;
			if (baseCharacter == null)
				return _Error(new CharacterUpgradeNotify(), eErrorType.DB_Character_NotFound);
			var soul = m_Tables.BaseCharacter_Souls.Find(x => x.Id == baseCharacter.SoulNumKey && x.Grade == character.Grade);
			if (soul == null || character.Grade >= baseCharacter.GradeMax || character.Soul < soul.Soulnum)
				return _Error(new CharacterUpgradeNotify(), eErrorType.DB_CharacterUpdate_Failed);
			if (!_Pay(soul.MoneyType, soul.MoneyValue))
				return _Error(new CharacterUpgradeNotify(), eErrorType.DB_GameMoney_Update_Failed);

			character.Soul -= soul.Soulnum;
			character.Grade++;
			return new CharacterUpgradeNotify { RefreshCharacterInfo = character, RefreshScheduleInfo = _Schedules().Find(x => x.CharacterSrl == character.CharacterSrl) };
		}

		public CharacterRandomLevelUpNotify CharacterRandomLevelUp(CharacterRandomLevelUpRequest request)
		{
			// 값 (bt_character_level_exp 의 RandLvCost 캐시) 을 내고 bt_character_random_level_up 의 한 줄만큼 경험치
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			BaseCommon.BaseCharacter_Level_Exp level;
			if (character == null || !m_Tables.BaseCharacter_Level_Exps_Id.TryGetValue(character.Level, out level))
				return _Error(new CharacterRandomLevelUpNotify(), eErrorType.DB_Character_NotFound);
			if (!_Pay((int)CommonDefine.MoneyType.Cash, level.RandLvCost))
				return _Error(new CharacterRandomLevelUpNotify(), eErrorType.DB_GameMoney_Update_Failed);

			var exp = _Pick(m_Tables.BaseCharacter_Random_Level_Ups, x => 1);
			_AddCharacterExp(character, exp != null ? exp.Exp : 0);
			return new CharacterRandomLevelUpNotify { RefreshCharacterInfo = character };
		}

		public CharacterSkillUpgradeNotify CharacterSkillUpgrade(CharacterSkillUpgradeRequest request)
		{
			// 스킬 포인트 하나와 bt_skill_levelup_cost (올릴 등급) 의 골드
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			BaseCommon.BaseSkill_Levelup_Cost cost;
			if (character == null || !m_Tables.BaseSkill_Levelup_Costs_Id.TryGetValue(character.SkillGrade + 1, out cost))
				return _Error(new CharacterSkillUpgradeNotify(), eErrorType.DB_Character_NotFound);
			if (m_User.SkillPoint < 1 || m_User.Gold < cost.SkillLevelUpGameMoneyValue)
				return _Error(new CharacterSkillUpgradeNotify(), eErrorType.DB_GameMoney_Update_Failed);

			m_User.SkillPoint--;
			m_User.Gold -= cost.SkillLevelUpGameMoneyValue;
			character.SkillGrade++;
			return new CharacterSkillUpgradeNotify { RefreshCharacterInfo = character };
		}

		public BuySkillPointNotify BuySkillPoint(BuySkillPointRequest request)
		{
			// SkillPointMoneyValue 캐시로 SkillPointValue 포인트
			if (!_Pay((int)CommonDefine.MoneyType.Cash, _Config("SkillPointMoneyValue")))
				return _Error(new BuySkillPointNotify(), eErrorType.BuySkillPoint_The_Cache_Is_Low);
			m_User.SkillPoint += _Config("SkillPointValue");
			return new BuySkillPointNotify();
		}

		public CharacterSoulSaleNotify CharacterSoulSale(CharacterSoulSaleRequest request)
		{
			// 소울 하나에 SoulSellGold
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			if (character == null || request.Count < 1 || character.Soul < request.Count)
				return _Error(new CharacterSoulSaleNotify(), eErrorType.DB_Character_NotFound);
			character.Soul -= request.Count;
			m_User.Gold += request.Count * _Config("SoulSellGold");
			return new CharacterSoulSaleNotify { RefreshCharacterInfo = character };
		}

		public CharacterSoulGachaNotify CharacterSoulGacha(CharacterSoulGachaRequest request)
		{
			// 등급의 소울 상점 (bt_store_soulshop) 값을 내고 bt_store_soulrate 에서 소울 수를 뽑음
			var character = m_Characters.Find(x => x.CharacterSrl == request.CharacterSrl);
			var shop = character != null ? m_Tables.BaseStore_Soulshops.Find(x => x.ID == character.Grade) : null;
			if (shop == null)
				return _Error(new CharacterSoulGachaNotify(), eErrorType.DB_Character_NotFound);
			if (!_Pay(shop.SoulBuyType, shop.SoulBuyValue))
				return _Error(new CharacterSoulGachaNotify(), eErrorType.DB_GameMoney_Update_Failed);

			var rate = _Pick(m_Tables.BaseStore_Soulrates.FindAll(x => x.ID == shop.SoulRateGroupKey), x => x.SoulRate);
			int count = rate != null ? rate.SoulCount : 0;
			character.Soul += count;
			return new CharacterSoulGachaNotify { RewardGachaCount = count, RefreshCharacterInfo = character };
		}

		public BuyItemSlotNotify BuyItemSlot(BuyItemSlotRequest request)
		{
			// 가방 늘리기 : (등급 + 1) * InventoryIncreaseMoneySeed 캐시, InventoryMaxGrade 까지 (AccountManager.GetNextInvenSlotCost)
			if (m_User.ItemSlotGrade >= _Config("InventoryMaxGrade"))
				return _Error(new BuyItemSlotNotify(), eErrorType.BuyItemSlot_No_Longer_Extension);
			if (!_Pay((int)CommonDefine.MoneyType.Cash, (m_User.ItemSlotGrade + 1) * _Config("InventoryIncreaseMoneySeed")))
				return _Error(new BuyItemSlotNotify(), eErrorType.BuyItemSlot_The_Cache_Is_Low);
			m_User.ItemSlotGrade++;
			return new BuyItemSlotNotify { RefreshItemSlotGrade = (byte)m_User.ItemSlotGrade };
		}

		public ItemEnchantNotify ItemEnchant(ItemEnchantRequest request)
		{
			// 재료마다 경험치 EquipExp + 재료 경험치 * 0.8, 값 CostValue * (CostRate + 재료 강화 * 0.2) 골드 (AccountItemManager.GetItemCost)
			var item = m_Items.Find(x => x.ItemSrl == request.ItemSrl);
			var baseItem = item != null ? m_Tables.BaseEquip_Lists.Find(x => x.Id == item.ItemKey) : null;
			var materials = m_Items.FindAll(x => request.Materials.Contains(x.ItemSrl) && x.ItemSrl != request.ItemSrl && x.EquipCharacterSrl == 0);
			if (baseItem == null || materials.Count == 0)
				return _Error(new ItemEnchantNotify(), eErrorType.DB_Equip_NotFound);
			int exp = 0;
			int cost = 0;
			foreach (var material in materials)
			{
				var baseMaterial = m_Tables.BaseEquip_Lists.Find(x => x.Id == material.ItemKey);
				if (baseMaterial == null || baseMaterial.CostType != (int)CommonDefine.MoneyType.Gold)
					continue;
				exp += (int)(baseMaterial.EquipExp + material.Exp * 0.8f);
				cost += (int)(baseMaterial.CostValue * (baseMaterial.CostRate + material.Enchant * 0.2f));
			}
			if (!_Pay((int)CommonDefine.MoneyType.Gold, cost))
				return _Error(new ItemEnchantNotify(), eErrorType.DB_GameMoney_Update_Failed);

			materials.ForEach(x => m_Items.Remove(x));
			item.Exp += exp;
			// 강화 단계 : bt_equip_effect (EquipEnchantKey) 의 누적 경험치 EquipExpSum 에 아직 닿지 않은 첫 단계, 다 닿으면 EquipEnchantMax (AccountItemManager.GetExpValues)
			item.Enchant = (byte)baseItem.EquipEnchantMax;
			for (int i = 0; i < baseItem.EquipEnchantMax; i++)
			{
				var effect = m_Tables.BaseEquip_Effects.Find(x => x.Id == baseItem.EquipEnchantKey && x.EquipEnchant == i);
				if (effect != null && item.Exp < effect.EquipExpSum)
				{
					item.Enchant = (byte)i;
					break;
				}
			}
			return new ItemEnchantNotify { RefreshItemInfo = item, DeleteItems = materials.ConvertAll(x => x.ItemSrl) };
		}

		public ItemCombineNotify ItemCombine(ItemCombineRequest request)
		{
			// 다 강화한 (Enchant = EquipEnchantMax) 두 아이템을 bt_equip_mix (주 아이템의 EquipMixGroupID) 의 결과 하나로, 값은 EquipMixCost
			var main = m_Items.Find(x => x.ItemSrl == request.CombineItemMain);
			var second = m_Items.Find(x => x.ItemSrl == request.CombineItemSecond);
			var baseMain = main != null ? m_Tables.BaseEquip_Lists.Find(x => x.Id == main.ItemKey) : null;
			if (baseMain == null || second == null || main == second || main.EquipCharacterSrl != 0 || second.EquipCharacterSrl != 0)
				return _Error(new ItemCombineNotify(), eErrorType.DB_Equip_NotFound);
			var mix = _Pick(m_Tables.BaseEquip_Mixs.FindAll(x => x.Id == baseMain.EquipMixGroupID), x => x.EquipMixResultRate);
			if (mix == null || main.Enchant != baseMain.EquipEnchantMax || second.Enchant != baseMain.EquipEnchantMax)
				return _Error(new ItemCombineNotify(), eErrorType.DB_Equip_Update_Failed);
			if (!_Pay(baseMain.EquipMixCostType, baseMain.EquipMixCostValue))
				return _Error(new ItemCombineNotify(), eErrorType.DB_GameMoney_Update_Failed);

			m_Items.Remove(main);
			m_Items.Remove(second);
			return new ItemCombineNotify { RefreshItemInfo = _AddItem(mix.EquipMixResultID), DeleteItemMain = main.ItemSrl, DeleteItemSecond = second.ItemSrl };
		}
		#endregion

		#region Play
		public CampaignMusicNotify CampaignMusic(CampaignMusicRequest request)
		{
			BaseCommon.BaseStage stage;
			if (!m_Tables.BaseStages_ID.TryGetValue(request.StageKey, out stage))
				return _Error(new CampaignMusicNotify(), eErrorType.CampaignMusic_Is_Not_Found_StageInfo);

			// 슬롯머신 : 처음 돌리기는 그냥, 다시 돌리기 (IsCash) 는 Campaign_SlotMachine_Cost
			if (request.IsCash && !_Pay(_Config("Campaign_SlotMachine_Cost_Type"), _Config("Campaign_SlotMachine_Cost_Num")))
				return _Error(new CampaignMusicNotify(), eErrorType.CampaignMusic_The_Money_Is_Low);
			var info = _Stage(stage);
			var music = _Pick(m_Tables.BaseStage_Music_Groups.FindAll(x => x.StageMusicGroupKey == stage.StageMusicGroupKey), x => x.Prob);
			info.MusicGroupKey = music != null ? music.MusicGroupKey : 0;
			return new CampaignMusicNotify { RefreshStage = info };
		}

		public CampaignEnterNotify CampaignEnter(CampaignEnterRequest request)
		{
			BaseCommon.BaseStage stage;
			int needStamina = m_Tables.BaseStages_ID.TryGetValue(request.StageKey, out stage) ? stage.NeedStamina : 0;
			if (m_User.CampaignSta < needStamina)
				return _Error(new CampaignEnterNotify(), eErrorType.CampaignEnter_Stamina_is_Lack);

			m_User.CampaignSta -= needStamina;
			m_Campaign.EnterStageKey = request.StageKey;
			m_Campaign.EnterMusicKey = request.MusicKey;
			m_PlaySlot = request.PlaySlot;
			m_Campaign.IsLeave = false;
			return new CampaignEnterNotify { RefreshCampaign = m_Campaign };
		}

		public CampaignLeaveNotify CampaignLeave(CampaignLeaveRequest request)
		{
			var notify = new CampaignLeaveNotify { IsStop = request.IsStop, IsAllCharacterDie = request.IsAllCharacterDie, IsMissionComplete = request.IsMissionComplete };
			m_Campaign.IsLeave = true;

			// 클리어 : 그만두지 않고, 팀이 살아 있고, 스테이지의 미션 (SubClearConditionGroupKey) 을 모두 채우면
			BaseCommon.BaseStage stage;
			bool known = m_Tables.BaseStages_ID.TryGetValue(m_Campaign.EnterStageKey, out stage);
			notify.IsClear = !request.IsStop && !request.IsAllCharacterDie && known && m_Tables.BaseStage_Clear_Conditions.FindAll(x => x.Id == stage.SubClearConditionGroupKey).TrueForAll(x => _Met(x, request));
			m_Campaign.RewardCount = 0;
			m_CampaignRewards = new List<CampaignReward>();
			if (notify.IsClear)
			{
				// 별 : 클리어 1, 스테이지의 클리어 조건 (bt_stage_clear_condition, PrimaryClearConditionGroupKey) 을 모두 채우면 +1, 올콤보 +1
				var conditions = m_Tables.BaseStage_Clear_Conditions.FindAll(x => x.Id == stage.PrimaryClearConditionGroupKey);
				notify.StarCount = 1 + (conditions.Count > 0 && conditions.TrueForAll(x => _Met(x, request)) ? 1 : 0) + (request.IsAllCombo ? 1 : 0);
				var info = _Stage(stage);
				info.ClearCount++;
				info.StarCount = Math.Max(info.StarCount, notify.StarCount);
				info.IsAllCombo |= request.IsAllCombo;
				m_Campaign.CampaignStep = Math.Max(m_Campaign.CampaignStep, stage.ID);
				_AddExp(stage.RewardExp);
				notify.RefreshCharacters = _AddTeamExp(stage.RewardCharacterExp);
				notify.RefreshStage = info;
				notify.RefreshAct = _Act(stage.ActKey);

				// 보상 상자 둘 (bt_stage_reward_group, 스테이지의 RewardItemKey) : 첫째는 지금, 둘째는 CampaignBonus 로
				var rewards = m_Tables.BaseStage_Reward_Groups.FindAll(x => x.ID == stage.RewardItemKey);
				for (int number = 1; number <= 2 && rewards.Count > 0; number++)
				{
					var reward = _Pick(rewards, x => x.Prob);
					m_CampaignRewards.Add(new CampaignReward { Number = number, Type = (eRewardType)reward.RewardType, Value = reward.RewardValue, Count = reward.RewardCount });
				}
				notify.RefreshItems = new List<ItemInfo>();
				if (m_CampaignRewards.Count > 0)
				{
					_AddReward(m_CampaignRewards[0].Type, m_CampaignRewards[0].Value, m_CampaignRewards[0].Count, notify.RefreshCharacters, notify.RefreshItems);
					m_Campaign.RewardCount = 1;
				}
				notify.Rewards = m_CampaignRewards;

				// 곡의 최고 점수 (처음 깬 곡은 클라이언트에서 해금)
				var music = m_Musics.Find(x => x.MusicKey == m_Campaign.EnterMusicKey);
				if (music == null)
					m_Musics.Add(music = new MusicInfo { MusicKey = m_Campaign.EnterMusicKey });
				music.Score = Math.Max(music.Score, request.Score);
				notify.RefreshMusic = music;
			}
			else if (!request.IsStop && m_Tables.BaseFail_Rewards.Count > 0 && ++m_FailCount >= m_Tables.BaseFail_Rewards[0].FailCount)
			{
				// FailCount 번 실패하면 선물 하나를 우편함으로 (로비의 PanelPopupMsgGiftInfoResult)
				var fail = m_Tables.BaseFail_Rewards[0];
				m_FailCount = 0;
				_AddGift(eGiftCategoryType.None, (eGiftRewardType)fail.GiftType, fail.GiftValue, fail.GiftCount);
				notify.FailedReward = m_Gifts[m_Gifts.Count - 1];
				notify.FailedReward.Subject = fail.FailTextTitle;
				notify.FailedReward.Content = fail.FailTextDesc;
			}
			notify.RefreshCampaign = m_Campaign;
			return notify;
		}

		// 클리어 조건 (CommonDefine.ClearConditionType) 을 보낸 점수, 콤보, 미스로
		private static bool _Met(BaseCommon.BaseStage_Clear_Condition condition, CampaignLeaveRequest request)
		{
			switch ((CommonDefine.ClearConditionType)condition.ClearCondition)
			{
				case CommonDefine.ClearConditionType.Score: return request.Score >= condition.ClearConditionNum;
				case CommonDefine.ClearConditionType.Combo: return request.Combo >= condition.ClearConditionNum;
				case CommonDefine.ClearConditionType.Miss: return request.Miss <= condition.ClearConditionNum;
				case CommonDefine.ClearConditionType.AllCombo: return request.IsAllCombo;
				default: return request.IsMissionComplete;		// 보내지 않는 값 (별, 퍼펙트, 팀 생존) 은 클라이언트가 본 미션으로
			}
		}

		public CampaignBonusNotify CampaignBonus(CampaignBonusRequest request)
		{
			// 다음 보상 상자를 값 (Campaign_ReSelect_Cost) 을 내고
			if (m_Campaign.RewardCount >= m_CampaignRewards.Count)
				return _Error(new CampaignBonusNotify(), eErrorType.DB_Update_Failed);
			if (!_Pay(_Config("Campaign_ReSelect_Cost_Type"), _Config("Campaign_ReSelect_Cost_Num")))
				return _Error(new CampaignBonusNotify(), eErrorType.DB_GameMoney_Update_Failed);

			var reward = m_CampaignRewards[m_Campaign.RewardCount++];
			var characters = new List<CharacterInfo>();
			var items = new List<ItemInfo>();
			_AddReward(reward.Type, reward.Value, reward.Count, characters, items);
			return new CampaignBonusNotify { Reward = reward, RefreshCampaign = m_Campaign, RefreshCharacter = characters.FirstOrDefault(), RefreshItem = items.FirstOrDefault() };
		}

		public CampaignActRewardNotify CampaignActReward(CampaignActRewardRequest request)
		{
			// 막의 별 보상 (bt_act_star_reward) : 막의 스테이지 별을 모아서 한 번
			var reward = m_Tables.BaseAct_Star_Rewards.Find(x => x.ID == request.ActKey);
			if (reward == null)
				return _Error(new CampaignActRewardNotify(), eErrorType.CampaignActReward_Is_Not_Found_ActRewardInfo);
			var act = _Act(request.ActKey);
			if (act.RewardStarCount >= reward.StarCount)
				return _Error(new CampaignActRewardNotify(), eErrorType.CampaignActReward_Already_Receive_ActReward);
			int stars = m_Stages.FindAll(x => m_Tables.BaseStages_ID.ContainsKey(x.StageKey) && m_Tables.BaseStages_ID[x.StageKey].ActKey == request.ActKey).Sum(x => x.StarCount);
			if (stars < reward.StarCount)
				return _Error(new CampaignActRewardNotify(), eErrorType.CampaignActReward_The_Star_Is_Low);

			act.RewardStarCount = reward.StarCount;
			var characters = new List<CharacterInfo>();
			var items = new List<ItemInfo>();
			_AddReward((eRewardType)reward.RewardType, reward.RewardValue, reward.RewardCount, characters, items);
			return new CampaignActRewardNotify { RefreshAct = act, RefreshCharacter = characters.FirstOrDefault(), RefreshItem = items.FirstOrDefault() };
		}

		public SingleEnterNotify SingleEnter(SingleEnterRequest request)
		{
			// 잠긴 곡 (난이도) 은 bt_music 의 CashPlayType 재화로 CashPlayValue, 자유 곡이 아니면 랭킹 스태미나 하나
			BaseCommon.BaseMusic music;
			if (request.IsLockPlay)
			{
				if (!m_Tables.BaseMusics_MusicKey.TryGetValue(request.MusicKey, out music) || !_Pay(music.CashPlayType, music.CashPlayValue))
					return _Error(new SingleEnterNotify(), eErrorType.SingleEnter_Cash_is_Lack);
			}
			else if (!request.IsFreePlay)
			{
				if (m_User.SingleRankingSta < 1)
					return _Error(new SingleEnterNotify(), eErrorType.SingleEnter_Stamina_is_Lack);
				m_User.SingleRankingSta--;
			}
			m_SingleMusicKey = request.MusicKey;
			m_PlaySlot = request.PlaySlot;
			return new SingleEnterNotify { SingleRankingSta = m_User.SingleRankingSta };
		}

		public SingleLeaveNotify SingleLeave(SingleLeaveRequest request)
		{
			var notify = new SingleLeaveNotify { IsStop = request.IsStop, IsAllCharacterDie = request.IsAllCharacterDie, CharacterPlusPoint = request.CharacterPlusPoint };
			notify.IsClear = !request.IsStop && !request.IsAllCharacterDie;
			if (notify.IsClear)
			{
				// 곡마다 가장 높은 점수
				BaseCommon.BaseMusic music;
				int group = m_Tables.BaseMusics_MusicKey.TryGetValue(m_SingleMusicKey, out music) ? music.MusicGroupKey : m_SingleMusicKey;
				var hist = m_MusicHists.Find(x => x.MusicGroup == group);
				if (hist == null)
				{
					hist = new SingleMusicHistInfo { MusicGroup = group };
					m_MusicHists.Add(hist);
				}
				// 플레이 전의 순위 (점수가 없으면 Ranking 0)
				notify.PreMyMusicRank = _MyRank(hist.Score, group, m_SingleMusicKey);
				notify.PreMyScoreRank = _MyRank(m_MusicHists.Sum(x => x.Score), 0, 0);
				notify.PreMyPointRank = _MyRank(m_SinglePoint, 0, 0);
				if (request.Score > hist.Score)
					m_BestMusicKeys[group] = m_SingleMusicKey;
				hist.Score = Math.Max(hist.Score, request.Score);
				hist.AllCombo |= request.IsAllCombo;
				m_SinglePoint += request.CharacterPlusPoint;
				notify.MusicHist = hist;
				notify.RecentMyMusicRank = _MyRank(hist.Score, group, m_SingleMusicKey);
				notify.MusicLeaderboard = new List<RankInfo> { notify.RecentMyMusicRank };
				notify.RecentMyScoreRank = _MyRank(m_MusicHists.Sum(x => x.Score), 0, 0);
				notify.ScoreLeaderboard = new List<RankInfo> { notify.RecentMyScoreRank };
				notify.RecentMyPointRank = _MyRank(m_SinglePoint, 0, 0);
				notify.PointLeaderboard = new List<RankInfo> { notify.RecentMyPointRank };

				// 등급 (C 1 ~ SS 5) 의 보상 그룹 (bt_music 의 …GradeRewardGroupId) 에서 보상 하나 (bt_single_reward_group), 경험치는 SinglePlayerExp, 팀은 SingleCharExp
				if (music != null)
				{
					int[] groups = { music.CGradeRewardGroupId, music.BGradeRewardGroupId, music.AGradeRewardGroupId, music.SGradeRewardGroupId, music.SSGradeRewardGroupId };
					var reward = _Pick(m_Tables.BaseSingle_Reward_Groups.FindAll(x => x.ID == groups[Math.Clamp(request.Grade, 1, 5) - 1]), x => x.Prob);
					notify.RefreshCharacters = new List<CharacterInfo>();
					notify.RefreshItems = new List<ItemInfo>();
					if (reward != null)
					{
						notify.Rewards = new List<CampaignReward> { new CampaignReward { Number = 1, Type = (eRewardType)reward.RewardType, Value = reward.RewardValue, Count = reward.RewardCount } };
						_AddReward(notify.Rewards[0].Type, reward.RewardValue, reward.RewardCount, notify.RefreshCharacters, notify.RefreshItems);
					}
					_AddExp(music.SinglePlayerExp);
					notify.RefreshCharacters.AddRange(_AddTeamExp(music.SingleCharExp));
				}
			}
			return notify;
		}
		#endregion

		#region Ranking (the one account is the only player on the boards)
		public ModeInfoSingleRankNotify ModeInfoSingleRank(ModeInfoSingleRankRequest request)
		{
			var season = _SingleSeason();
			var notify = new ModeInfoSingleRankNotify { IsSimple = request.IsSimple, SeasonIndex = season != null ? season.ID : 0 };
			if (season != null)
				notify.SingleRankingRemainTime = (int)(DateTime.Today.AddDays((season.SingleRankingScoreResetDay - (int)DateTime.Today.DayOfWeek + 6) % 7 + 1) - DateTime.Now).TotalSeconds;		// 다음 리셋 요일 (SingleRankingScoreResetDay, DayOfWeek) 의 0 시까지
			notify.SingleMusicRanks = m_MusicHists.ConvertAll(x => _MyRank(x.Score, x.MusicGroup, 0));
			return notify;
		}

		public SingleMusicRankNotify SingleMusicRank(SingleMusicRankRequest request)
		{
			var hist = m_MusicHists.Find(x => x.MusicGroup == request.MusicGroupKey) ?? new SingleMusicHistInfo { MusicGroup = request.MusicGroupKey };
			var notify = new SingleMusicRankNotify { MusicHist = hist, MyMusicRank = _MyRank(hist.Score, request.MusicGroupKey, request.MusicKey) };
			if (hist.Score > 0)
				notify.MusicLeaderboard = new List<RankInfo> { notify.MyMusicRank };
			return notify;
		}

		public SingleMusicRankTopNotify SingleMusicRankTop(SingleMusicRankTopRequest request)
		{
			int score;
			switch (request.RankType)
			{
				case eRankType.SingleMatchScoreRank: score = m_MusicHists.Sum(x => x.Score); break;
				case eRankType.SingleMatchPointRank: score = m_SinglePoint; break;
				default:
					var hist = m_MusicHists.Find(x => x.MusicGroup == request.MusicGroupKey);
					score = hist != null ? hist.Score : 0;
					break;
			}
			var notify = new SingleMusicRankTopNotify { RankType = request.RankType };
			if (score > 0 && request.RankTopCount > 0)
				notify.Leaderboard = new List<RankInfo> { _MyRank(score, request.MusicGroupKey, request.MusicKey) };
			return notify;
		}

		public SingleScoreRankNotify SingleScoreRank(SingleScoreRankRequest request)
		{
			// 시즌 점수 : 곡마다 가장 높은 점수의 합
			int score = m_MusicHists.Sum(x => x.Score);
			var season = _SingleSeason();
			var notify = new SingleScoreRankNotify { MyScoreRank = _MyRank(score, 0, 0) };
			notify.MyScoreHistory = new SingleHistInfo { SeasonNum = season != null ? season.ID : 0, Rank = notify.MyScoreRank.Ranking, Score = score };
			if (score > 0)
				notify.ScoreLeaderboard = new List<RankInfo> { notify.MyScoreRank };
			return notify;
		}

		public SinglePointRankNotify SinglePointRank(SinglePointRankRequest request)
		{
			// 포인트 : 싱글 플레이의 CharacterPlusPoint 합
			var notify = new SinglePointRankNotify { MyPointRank = _MyRank(m_SinglePoint, 0, 0) };
			if (m_SinglePoint > 0)
				notify.PointLeaderboard = new List<RankInfo> { notify.MyPointRank };
			return notify;
		}

		public SingleScoreWeeklyTopNotify SingleScoreWeeklyTop(SingleScoreWeeklyTopRequest request)
		{
			if (request.ProfileID != m_User.ProfileID)
				return _Error(new SingleScoreWeeklyTopNotify(), eErrorType.Community_Friend_NotFound);
			var top = m_MusicHists.OrderByDescending(x => x.Score).Take(5).Select(x => new SingleMusicTopInfo { Score = x.Score, GroupKey = x.MusicGroup, MusicKey = m_BestMusicKeys.GetValueOrDefault(x.MusicGroup) }).ToList();
			return new SingleScoreWeeklyTopNotify { Level = m_User.Level, ScoreWeeklyTop5 = top };
		}

		public SingleScoreTopSquadNotify SingleScoreTopSquad(SingleScoreTopSquadRequest request)
		{
			if (request.ProfileID != m_User.ProfileID)
				return _Error(new SingleScoreTopSquadNotify(), eErrorType.Community_Friend_Preset_NotFound);
			return new SingleScoreTopSquadNotify { CharacterPresets = _TeamPresets() };
		}

		public FindPresetCharacterInfoNotify FindPresetCharacterInfo(FindPresetCharacterInfoRequest request)
		{
			// 이 계정이나 다른 유저 (게임을 하는 친구) 의 팀
			if (m_Players.ContainsKey(request.ProfileID))
				return new FindPresetCharacterInfoNotify { ProfileID = request.ProfileID, CharacterPresets = m_Players[request.ProfileID]._TeamPresets() };
			if (request.ProfileID != m_User.ProfileID)
				return _Error(new FindPresetCharacterInfoNotify(), eErrorType.Community_Friend_NotFound);
			return new FindPresetCharacterInfoNotify { ProfileID = m_User.ProfileID, CharacterPresets = _TeamPresets() };
		}

		private RankInfo _MyRank(int score, int musicGroupKey, int musicKey)
		{
			return new RankInfo
			{
				UID = m_User.Uid, ProfileID = m_User.ProfileID, ProfileImg = m_User.ProfileImg, Nick = m_User.Nick, AllowInfo = m_User.AllowMyInfo,
				Ranking = score > 0 ? 1 : 0, Score = score, MusicGroupKey = musicGroupKey, MusicKey = musicKey,
			};
		}

		private List<CharacterPresetInfo> _TeamPresets()
		{
			var preset = m_Presets.Find(x => x.Slot == CommonDefine.myroom_preset_slot_index);
			var team = new[] { preset.CharacterEquip1, preset.CharacterEquip2, preset.CharacterEquip3, preset.CharacterEquip4, preset.CharacterEquip5 };
			return m_Characters.FindAll(x => team.Contains(x.CharacterSrl)).ConvertAll(x => new CharacterPresetInfo { CharacterKey = x.CharacterKey, Level = x.Level, Grade = x.Grade });
		}

		// 지금의 싱글 시즌 (bt_single_season)
		private BaseCommon.BaseSingle_Season _SingleSeason()
		{
			return m_Tables.BaseSingle_Seasons.Find(x => DateTime.Parse(x.SingleRankingStartTime) <= DateTime.Now && DateTime.Now < DateTime.Parse(x.SingleRankingEndTime));
		}
		#endregion

		#region Daily challenge (a week of courses, bt_dailychallenge_season; DayKey 1..7 from the weekly reset day)
		public RefreshLeagueInfoNotify RefreshLeagueInfo(RefreshLeagueInfoRequest request)
		{
			return new RefreshLeagueInfoNotify { DayKey = _ChallengeDayKey() };
		}

		public ModeInfoDailyChallengeRankNotify ModeInfoDailyChallengeRank(ModeInfoDailyChallengeRankRequest request)
		{
			int dayKey = _ChallengeDayKey();
			return new ModeInfoDailyChallengeRankNotify
			{
				SeasonIndex = m_ChallengeSeason, DayKey = dayKey, MyLeagueInfo = _MyLeague(), RemainTime = _ChallengeRemainTime(),
				MyDayInfos = m_ChallengeScores.Select(x => new DailyChallengeDayInfo { DayKey = x.Key, Score = x.Value }).ToList(),
			};
		}

		public DailyChallengeRankNotify DailyChallengeRank(DailyChallengeRankRequest request)
		{
			var notify = new DailyChallengeRankNotify { MyLeagueInfo = _MyLeague(), RemainTime = _ChallengeRemainTime() };
			notify.LeagueTops = _LeagueTops(notify.MyLeagueInfo);
			return notify;
		}

		public DailyChallengeEnterNotify DailyChallengeEnter(DailyChallengeEnterRequest request)
		{
			// 오늘 곡은 랭킹 스태미나 DailyRankEnterTicket (여러 곡의 코스는 DailyRankEnterTicketCourse), 지난 날은 하루마다 DailyRankEnterCash 캐시 (XtsDataManager.GetDailyRankEnterCash)
			int today = _ChallengeDayKey();
			if (request.DayKey > today || request.DayKey < 1)
				return _Error(new DailyChallengeEnterNotify(), eErrorType.DailyChallenge_NextDays);
			if (request.DayKey == today)
			{
				int ticket = _Config(m_Tables.BaseWeekly_Music_Groups.Exists(x => x.DayGroupId == m_ChallengeSeason * 10 + today && x.CourseFlag != 0) ? "DailyRankEnterTicketCourse" : "DailyRankEnterTicket");
				if (m_User.SingleRankingSta < ticket)
					return _Error(new DailyChallengeEnterNotify(), eErrorType.SingleEnter_Stamina_is_Lack);
				m_User.SingleRankingSta -= ticket;
			}
			else if (!_Pay((int)CommonDefine.MoneyType.Cash, _Config("DailyRankEnterCash") * (today - request.DayKey)))
				return _Error(new DailyChallengeEnterNotify(), eErrorType.SingleEnter_Cash_is_Lack);
			m_ChallengeDayKey = request.DayKey;
			return new DailyChallengeEnterNotify { RankSta = m_User.SingleRankingSta };
		}

		public DailyChallengeLeaveNotify DailyChallengeLeave(DailyChallengeLeaveRequest request)
		{
			if (m_ChallengeDayKey == 0)
				return _Error(new DailyChallengeLeaveNotify(), eErrorType.DailyChallenge_LeaveFailed);
			var notify = new DailyChallengeLeaveNotify { IsStop = request.IsStop, IsAllCharacterDie = request.IsAllCharacterDie, PlayDayKey = m_ChallengeDayKey, CurDayKey = _ChallengeDayKey() };
			notify.IsClear = !request.IsStop && !request.IsAllCharacterDie;
			notify.PreMyRank = _MyLeague();
			if (notify.IsClear)
			{
				// 날마다 가장 높은 점수
				long best;
				m_ChallengeScores.TryGetValue(m_ChallengeDayKey, out best);
				m_ChallengeScores[m_ChallengeDayKey] = Math.Max(best, request.Score);
				notify.Score = request.Score;
				// 등급 (ClearGrade) 의 골드 (bt_weekly_reward_group, 리그의 줄)
				var reward = m_Tables.BaseWeekly_Reward_Groups.Find(x => x.ID == (int)_MyLeague().League && x.ClearGrade == request.Grade && x.RewardType == (int)eRewardType.Gold);
				notify.RewardGold = reward != null ? reward.RewardCount : 0;
				m_User.Gold += notify.RewardGold;
			}
			m_ChallengeDayKey = 0;
			notify.SeasonIndex = m_ChallengeSeason;
			notify.RecentMyRank = _MyLeague();
			notify.LeagueTops = _LeagueTops(notify.RecentMyRank);
			notify.RankSta = m_User.SingleRankingSta;
			notify.RemainTime = _ChallengeRemainTime();
			return notify;
		}

		// 이번 주의 날 (1 부터) : 시즌 시작부터 주 단위, 주는 WeeklyScoreResetDay (DayOfWeek) 에 시작. 새 주면 점수는 처음부터
		private int _ChallengeDayKey()
		{
			var season = m_Tables.BaseDailychallenge_Seasons.Find(x => DateTime.Parse(x.WeeklyRankingStartTime) <= DateTime.Now && DateTime.Now < DateTime.Parse(x.WeeklyRankingEndTime));
			if (season == null)
				return 0;
			m_ChallengeSeason = season.ID;		// the client finds each day's songs by it (bt_weekly_music_group DayGroupId = season * 10 + day)
			int dayKey = ((int)DateTime.Today.DayOfWeek - season.WeeklyScoreResetDay + 7) % 7 + 1;
			int week = (DateTime.Today.AddDays(1 - dayKey) - DateTime.Parse(season.WeeklyRankingStartTime).Date).Days / 7 + 1;
			if (week != m_ChallengeWeek)
			{
				m_ChallengeWeek = week;
				m_ChallengeScores.Clear();
			}
			return dayKey;
		}

		private int _ChallengeRemainTime()
		{
			return (int)(DateTime.Today.AddDays(8 - _ChallengeDayKey()) - DateTime.Now).TotalSeconds;
		}

		private DailyChallengeLeagueInfo _MyLeague()
		{
			long score = m_ChallengeScores.Values.Sum();
			return new DailyChallengeLeagueInfo { SeasonIndex = m_ChallengeSeason, League = eLeagueType.Beginner, LeagueIndex = 1, Rank = m_ChallengeScores.Count > 0 ? 1 : 0, Score = score };
		}

		// 리그 순위표 : 이번 주 코스를 깬 플레이어는 점수가 0 이어도 리그에 선다 (1 등부터)
		private List<RankInfo> _LeagueTops(DailyChallengeLeagueInfo league)
		{
			if (league.Rank == 0)
				return null;
			RankInfo mine = _MyRank((int)league.Score, 0, 0);
			mine.Ranking = league.Rank;
			return new List<RankInfo> { mine };
		}
		#endregion

		#region Showcase
		public ShowcaseEnterNotify ShowcaseEnter(ShowcaseEnterRequest request)
		{
			// 층 (bt_showcase) 은 깬 층의 다음까지, 값은 PlayPriceCount 쇼케이스 스태미나
			BaseCommon.BaseShowcase floor;
			if (!m_Tables.BaseShowcases_ID.TryGetValue(request.PlayFloor, out floor))
				return _Error(new ShowcaseEnterNotify(), eErrorType.Showcase_Is_Not_Found_FloorInfo);
			if (request.PlayFloor > m_Showcase.BestFloor + 1)
				return _Error(new ShowcaseEnterNotify(), eErrorType.Showcase_Is_Not_Floor);
			if (m_User.ShowcaseSta < floor.PlayPriceCount)
				return _Error(new ShowcaseEnterNotify(), eErrorType.Showcase_ShowcaseSta_Is_lack);

			m_User.ShowcaseSta -= floor.PlayPriceCount;
			m_ShowcaseFloor = floor.ID;
			m_PlaySlot = request.PlaySlot;
			return new ShowcaseEnterNotify { ShowcaseSta = m_User.ShowcaseSta, RefreshShowcase = m_Showcase };
		}

		public ShowcaseLeaveNotify ShowcaseLeave(ShowcaseLeaveRequest request)
		{
			BaseCommon.BaseShowcase floor;
			if (m_ShowcaseFloor == 0 || !m_Tables.BaseShowcases_ID.TryGetValue(m_ShowcaseFloor, out floor))
				return _Error(new ShowcaseLeaveNotify(), eErrorType.Showcase_Is_Not_Playing);
			m_ShowcaseFloor = 0;

			// 깨면 (MusicClearScoreStar1Add, 클라이언트가 보이는 목표 점수 이상) 처음은 FirstClearReward, 다시는 ClearReward
			var notify = new ShowcaseLeaveNotify { IsStop = request.IsStop, IsAllCharacterDie = request.IsAllCharacterDie, IsMissionComplete = request.IsMissionComplete, RefreshCharacters = new List<CharacterInfo>(), RefreshItems = new List<ItemInfo>() };
			notify.IsClear = !request.IsStop && !request.IsAllCharacterDie && request.Score >= floor.MusicClearScoreStar1Add;
			if (notify.IsClear)
			{
				bool first = floor.ID > m_Showcase.BestFloor;
				var reward = first
					? new CampaignReward { Number = 1, Type = (eRewardType)floor.FirstClearRewardType, Value = floor.FirstClearRewardValue, Count = floor.FirstClearRewardCount }
					: new CampaignReward { Number = 1, Type = (eRewardType)floor.ClearRewardType, Value = floor.ClearRewardValue, Count = floor.ClearRewardCount };
				_AddReward(reward.Type, reward.Value, reward.Count, notify.RefreshCharacters, notify.RefreshItems);
				notify.Rewards = new List<CampaignReward> { reward };
				m_Showcase.BestFloor = Math.Max(m_Showcase.BestFloor, floor.ID);
				_AddExp(floor.RewardExp);
				notify.RefreshCharacters.AddRange(_AddTeamExp(floor.RewardCharacterExp));
			}
			notify.RefreshShowcase = m_Showcase;
			return notify;
		}
		#endregion

		#region Friends
		public FriendListSyncNotify FriendListSync(FriendListSyncRequest request)
		{
			// 카카오 앱 친구 목록 (게임을 하는 친구들) : 이 서버가 아는 것 (보낸 시간들) 을 붙여서, 처음 보는 친구는 유저 번호를 받음
			var friends = new List<FriendListInfo>();
			foreach (var friend in request.FriendList)
			{
				var known = m_Friend.FriendList.Find(x => x.ProfileID == friend.ProfileID);
				friends.Add(known ?? new FriendListInfo { ProfileID = friend.ProfileID, UID = m_NextSrl++, StaminaOnOff = friend.StaminaOnOff });
				friends[friends.Count - 1].CampaignStep = Player(friend.ProfileID).m_Campaign.CampaignStep;		// 투어 지도의 친구 자리
			}
			m_Friend.FriendList = friends;
			return new FriendListSyncNotify { FriendList = friends };
		}

		/// <summary>
		/// 다른 유저 (게임을 하는 친구) 의 계정 : 처음 볼 때 새 유저로 만듦 (테이블의 시작 값). 테스트는 여기서 그 유저로 플레이할 수 있고,
		/// KAKAO_FRIENDS 파일의 그 친구 줄에 넷째 값 (스테이지 키) 이 있으면 그 스테이지를 깬 유저
		/// </summary>
		public GameAccount Player(string profileID)
		{
			GameAccount player;
			if (m_Players.TryGetValue(profileID, out player))
				return player;
			player = m_Players[profileID] = new GameAccount(m_Tables);
			player.UserCreate(new UserCreateRequest { ProfileID = profileID, Nick = profileID });
			string file = Environment.GetEnvironmentVariable("KAKAO_FRIENDS");
			string[] line = file != null && System.IO.File.Exists(file) ? System.IO.File.ReadAllLines(file).Select(x => x.Split(',')).FirstOrDefault(x => x.Length > 3 && x[0].Trim() == profileID) : null;
			if (line != null)
			{
				player.CampaignEnter(new CampaignEnterRequest { StageKey = int.Parse(line[3]) });
				player.CampaignLeave(new CampaignLeaveRequest { IsMissionComplete = true });
			}
			return player;
		}

		public FriendInviteNotify FriendInvite(FriendInviteRequest request)
		{
			// 초대 수가 bt_friends_invite_reward 의 InviteCount 에 닿으면 그 보상을 우편함으로
			// 초대 받는 친구는 아직 게임을 하지 않는 카카오 친구 : 동기화된 목록에 없으면 여기서 기록
			var friend = m_Friend.FriendList.Find(x => x.ProfileID == request.targetProfileID);
			if (friend == null)
			{
				friend = new FriendListInfo { ProfileID = request.targetProfileID };
				m_Friend.FriendList.Add(friend);
			}
			// 초대는 하루 메시지 수에 세지 않음
			m_Friend.InviteCount++;
			friend.InviteLastTime = _Now();
			var notify = new FriendInviteNotify { targetProfileID = friend.ProfileID, InviteCount = m_Friend.InviteCount, InviteLastTime = friend.InviteLastTime };
			var reward = m_Tables.BaseFriends_Invite_Rewards.Find(x => x.InviteCount == m_Friend.InviteCount);
			if (reward != null)
			{
				_AddGift(eGiftCategoryType.None, (eGiftRewardType)reward.InviteRewardGiftType, reward.InviteRewardGiftValue, reward.InviteRewardGiftCount);
				notify.IsInviteFriendReward = 1;
			}
			return notify;
		}

		public FriendGiftSendNotify FriendGiftSend(FriendGiftSendRequest request)
		{
			var friend = m_Friend.FriendList.Find(x => x.ProfileID == request.targetProfileID);
			if (friend == null)
				return _Error(new FriendGiftSendNotify(), eErrorType.Community_Friend_NotFound);
			_DailyRefresh();
			m_Friend.DaillyMessageCount++;
			friend.GiftSendLastTime = _Now();
			return new FriendGiftSendNotify { targetProfileID = friend.ProfileID, DaillyMessageCount = m_Friend.DaillyMessageCount, GiftSendLastTime = friend.GiftSendLastTime, DailyRefreshDate = m_Friend.DailyRefreshDate };
		}

		public FriendBoastSendNotify FriendBoastSend(FriendBoastSendRequest request)
		{
			var friend = m_Friend.FriendList.Find(x => x.ProfileID == request.targetProfileID);
			if (friend == null)
				return _Error(new FriendBoastSendNotify(), eErrorType.Community_Friend_NotFound);
			_DailyRefresh();
			m_Friend.DaillyMessageCount++;
			m_Friend.DaillyBoastCount++;
			friend.BoastSendLastTime = _Now();
			// 그날 몇 번째 자랑인가 (bt_friends_share_gift 의 Id, PanelPopupMsgBoxMessageKko 가 보이는 보상) 의 선물을 우편함으로
			BaseCommon.BaseFriends_Share_Gift share;
			if (m_Tables.BaseFriends_Share_Gifts_Id.TryGetValue(m_Friend.DaillyBoastCount, out share))
				_AddGift(eGiftCategoryType.None, (eGiftRewardType)share.ShareRewardGiftType, share.ShareRewardGiftValue, share.ShareRewardNum);
			return new FriendBoastSendNotify { targetProfileID = friend.ProfileID, DaillyBoastCount = m_Friend.DaillyBoastCount, DaillyMessageCount = m_Friend.DaillyMessageCount, BoastSendLastTime = friend.BoastSendLastTime, DailyRefreshDate = m_Friend.DailyRefreshDate };
		}

		// 하루 메시지 수는 날이 바뀌면 처음부터 (DailyRefreshDate : 그날 첫 메시지의 UTC 초, AccountManager.IsKakaoDaliyMsgMax)
		private void _DailyRefresh()
		{
			if (DateTimeOffset.FromUnixTimeSeconds(m_Friend.DailyRefreshDate).LocalDateTime.Date != DateTime.Today)
			{
				m_Friend.DailyRefreshDate = _Now();
				m_Friend.DaillyMessageCount = 0;
				m_Friend.DaillyBoastCount = 0;
			}
		}
		#endregion

		#region Store
		public StoreBuyNotify StoreBuy(StoreBuyRequest request)
		{
			// 게임 재화로 사는 상품 (bt_store) : 골드, 투어 스태미나, 가챠 (bt_store_gacha -> _prob -> _result). 현금 상품 (99) 은 StoreMoneyBuy
			BaseCommon.BaseStore store;
			if (!m_Tables.BaseStores_StoreID.TryGetValue(request.StoreKey, out store))
				return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Is_Not_Found_BaseStoreInfo);
			if (store.StorePriceType == (int)CommonDefine.MoneyType.Real)
				return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Cash_Store_Is_Not_Here);

			var rewards = new List<StoreItemReward>();
			switch ((CommonDefine.StoreMenuType)store.StoreMenuType)
			{
				case CommonDefine.StoreMenuType.GameMoney:
					rewards.Add(new StoreItemReward { Type = eRewardType.Gold, Count = store.StoreValue });
					break;
				case CommonDefine.StoreMenuType.CampaignStamina:
					rewards.Add(new StoreItemReward { Type = eRewardType.CampaignSta, Count = store.StoreValue });
					break;
				case CommonDefine.StoreMenuType.Gacha:
					BaseCommon.BaseStore_Gacha gacha;
					if (!m_Tables.BaseStore_Gachas_GachaID.TryGetValue(store.StoreValue, out gacha))
						return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Is_Not_Found_BaseStoreInfo);
					if (!_PayGacha(request.GachaUseType, gacha, store))
						return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_The_Money_Is_Low);
					int group = request.GachaUseType == eStoreGachaUseType.Free ? gacha.GachaFreeGroupID : gacha.GachaGroupID;
					for (int i = 0; i < gacha.GachaPlayCount; i++)
					{
						var prob = _Pick(m_Tables.BaseStore_Gacha_Probs.FindAll(x => x.GachaGroupId == group), x => x.Prob);
						var result = prob != null ? _Pick(m_Tables.BaseStore_Gacha_Results.FindAll(x => x.ID == prob.ID), x => x.GachaItemProb) : null;
						if (result != null)
							rewards.Add(new StoreItemReward { Type = (eRewardType)result.GachaItemType, Value = result.GachaItemValue, Count = result.GachaItemCount });
					}
					break;
				case CommonDefine.StoreMenuType.Honor:
					// 명예 상점 : StoreHonorRefresh 가 늘어놓은 상품, 한 번씩
					var honor = m_HonorList != null ? m_HonorList.Find(x => x.StoreID == store.StoreID) : null;
					if (honor == null)
						return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Is_Not_Found_BaseStoreInfo);
					if (m_HonorBoughts.Contains(store.StoreID))
						return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Already_Bought_StoreItem);
					if (!_Pay((int)CommonDefine.MoneyType.Honor, honor.Price))
						return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_The_Money_Is_Low);
					m_HonorBoughts.Add(store.StoreID);
					rewards.Add(new StoreItemReward { Type = honor.Type, Value = honor.Value, Count = honor.Count });
					break;
				default:
					return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Is_Not_Found_BaseStoreInfo);
			}
			if (store.StoreMenuType != (int)CommonDefine.StoreMenuType.Gacha && store.StoreMenuType != (int)CommonDefine.StoreMenuType.Honor && !_Pay(store.StorePriceType, store.StoreRetailPrice))
				return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_The_Money_Is_Low);

			var notify = new StoreBuyNotify { Rewards = rewards, RefreshCharacters = new List<CharacterInfo>(), RefreshItems = new List<ItemInfo>() };
			foreach (var reward in rewards)
				_AddReward(reward.Type, reward.Value, reward.Count, notify.RefreshCharacters, notify.RefreshItems);
			notify.RereshFreeGachaCount = m_User.FreeGachaCount;
			notify.RereshFreeGachaSpecialCount = m_User.FreeGachaSpecialCount;
			notify.GachaTicketCount = m_User.GachaTicketCount;
			notify.GachaSpecialTicketCount = m_User.GachaSpecialTicketCount;
			notify.RefreshEventBoughts = m_EventBoughts;
			notify.RefreshHonorBoughts = m_HonorBoughts;
			return notify;
		}

		public StoreHonorRefreshNotify StoreHonorRefresh(StoreHonorRefreshRequest request)
		{
			// 명예 상점의 칸 (bt_store 의 Honor 메뉴) 마다 bt_store_honor 에서 하나. 처음에 늘어놓고, 캐시 (HonorResetCash) 로 새로
			if (request.RefreshType == eHonorRefreshType.Cash && !_Pay(_Config("HonorResetCashType"), _Config("HonorResetCashCount")))
				return _Error(new StoreHonorRefreshNotify(), eErrorType.DB_GameMoney_Update_Failed);
			if (m_HonorList == null || request.RefreshType == eHonorRefreshType.Cash)
			{
				m_HonorList = new List<StoreHonorItemInfo>();
				m_HonorBoughts.Clear();
				foreach (var store in m_Tables.BaseStores.FindAll(x => x.StoreMenuType == (int)CommonDefine.StoreMenuType.Honor))
				{
					var honor = _Pick(m_Tables.BaseStore_Honors, x => x.HonorItemProb);
					if (honor != null)
						m_HonorList.Add(new StoreHonorItemInfo { StoreID = store.StoreID, Type = (eRewardType)honor.HonorItemType, Value = honor.HonorItemValue, Count = honor.HonorItemCount, Price = honor.HonorItemSalesCount });
				}
			}
			return new StoreHonorRefreshNotify { HonorLists = m_HonorList, HonorBoughts = m_HonorBoughts };
		}

		public StoreMoneyBuyStartNotify StoreMoneyBuyStart(StoreMoneyBuyStartRequest request)
		{
			// 현금 상품 (StorePriceType 99) : 구매 토큰을 주고, 결제가 끝나면 StoreMoneyBuyEnd 가 그 토큰으로 상품을 받음
			BaseCommon.BaseStore store;
			if (!m_Tables.BaseStores_StoreID.TryGetValue(request.StoreKey, out store) || store.StorePriceType != (int)CommonDefine.MoneyType.Real)
				return _Error(new StoreMoneyBuyStartNotify(), eErrorType.StoreMoneyBuyStart_Is_Not_Found_BaseStoreInfo);
			if (m_EventBoughts.Contains(store.StoreID))
				return _Error(new StoreMoneyBuyStartNotify(), eErrorType.StoreMoneyBuyStart_Already_Bought_StoreItem);

			string token = Guid.NewGuid().ToString("N");
			m_Purchases[token] = store.StoreID;
			var info = new StoreMoneyInfo { StoryKey = store.StoreID, Items = _MoneyStoreItems(store), Value = store.StoreRetailPrice, IsMonthly = store.StoreMenuType == (int)CommonDefine.StoreMenuType.Vip };
			return new StoreMoneyBuyStartNotify { PurchaseToken = token, StoreInfo = info };
		}

		public StoreMoneyBuyEndNotify StoreMoneyBuyEnd(StoreMoneyBuyEndRequest request)
		{
			int storeID;
			if (request.PurchaseToken == null || !m_Purchases.TryGetValue(request.PurchaseToken, out storeID))
				return _Error(new StoreMoneyBuyEndNotify(), eErrorType.StoreMoneyBuyEnd_Is_Not_Found_BaseStoreInfo);
			m_Purchases.Remove(request.PurchaseToken);

			var store = m_Tables.BaseStores_StoreID[storeID];
			var notify = new StoreMoneyBuyEndNotify { Rewards = _MoneyStoreItems(store), RefreshCharacters = new List<CharacterInfo>(), RefreshItems = new List<ItemInfo>() };
			foreach (var item in notify.Rewards)
				_AddReward(item.Type, item.Value, item.Count, notify.RefreshCharacters, notify.RefreshItems);
			if (store.StoreMenuType == (int)CommonDefine.StoreMenuType.Event)
				m_EventBoughts.Add(store.StoreID);
			// VIP 포인트 : 이 서버에서는 값 100 마다 1
			m_User.VipPoint += store.StoreRetailPrice / 100;
			BaseCommon.BaseStore_Monthly monthly;
			if (store.StoreMenuType == (int)CommonDefine.StoreMenuType.Vip && m_Tables.BaseStore_Monthlys_MonthlyID.TryGetValue(store.StoreValue, out monthly))
			{
				m_Periods.RemoveAll(x => x.PeriodKey == store.StoreValue);
				m_Periods.Add(new StorePeriodInfo { PeriodKey = store.StoreValue, RemainDay = monthly.MonthlyPackageDaily });
			}
			notify.RereshFreeGachaCount = m_User.FreeGachaCount;
			notify.RereshFreeGachaSpecialCount = m_User.FreeGachaSpecialCount;
			notify.GachaTicketCount = m_User.GachaTicketCount;
			notify.GachaSpecialTicketCount = m_User.GachaSpecialTicketCount;
			notify.RefreshEventBoughts = m_EventBoughts;
			notify.RefreshStorePeriods = m_Periods;
			return notify;
		}

		public VipRewardNotify VipReward(VipRewardRequest request)
		{
			// 다음 VIP 등급 (bt_vip) 의 포인트에 닿으면 등급을 올리고 그 등급의 보상 (bt_vip_reward) 을 우편함으로
			var next = m_Tables.BaseVips.Find(x => x.ID == m_User.VipGrade + 1);
			if (next == null || m_User.VipPoint < next.VipPoint)
				return _Error(new VipRewardNotify(), eErrorType.DB_User_Info_Update_Failed);
			m_User.VipGrade = next.ID;
			foreach (var reward in m_Tables.BaseVip_Rewards.FindAll(x => x.VipRewardID == next.ID))
				_AddGift(eGiftCategoryType.None, (eGiftRewardType)reward.GiftType, reward.GiftValue, reward.VipRewardItemCount);
			return new VipRewardNotify();
		}

		// 현금 상품의 내용 : 캐시 (StoreValue 만큼), 이벤트 패키지 (bt_store_event 의 PackageId -> bt_store_package), 월정액 (bt_store_monthly 의 바로 받는 것)
		private List<StoreItemInfo> _MoneyStoreItems(BaseCommon.BaseStore store)
		{
			var items = new List<StoreItemInfo>();
			BaseCommon.BaseStore_Event storeEvent;
			BaseCommon.BaseStore_Monthly monthly;
			switch ((CommonDefine.StoreMenuType)store.StoreMenuType)
			{
				case CommonDefine.StoreMenuType.Cash:
					items.Add(new StoreItemInfo { Type = eRewardType.Cash, Count = store.StoreValue, GiftType = eGiftRewardType.User, GiftValue = (int)eGiftRewardSubUserType.Cash, GiftCount = store.StoreValue });
					break;
				case CommonDefine.StoreMenuType.Event:
					if (m_Tables.BaseStore_Events_EventID.TryGetValue(store.StoreValue, out storeEvent))
					{
						foreach (var package in m_Tables.BaseStore_Packages.FindAll(x => x.PackageID == storeEvent.PackageId))
						{
							int count = package.PackageItemCount + package.PackageItemBonusCount;
							items.Add(new StoreItemInfo { Type = (eRewardType)package.PackageItemType, Value = package.PackageItemValue, Count = count, GiftType = (eGiftRewardType)package.GiftType, GiftValue = package.GiftValue, GiftCount = count });
						}
					}
					break;
				case CommonDefine.StoreMenuType.Vip:
					if (m_Tables.BaseStore_Monthlys_MonthlyID.TryGetValue(store.StoreValue, out monthly))
						items.Add(new StoreItemInfo { Type = (eRewardType)monthly.MonthlyPackageItemType, Value = monthly.MonthlyPackageItemValue, Count = monthly.MonthlyPackageItemCount, GiftType = (eGiftRewardType)monthly.MonthlyGiftType, GiftValue = monthly.MonthlyGiftValue, GiftCount = monthly.MonthlyPackageItemCount });
					break;
			}
			return items;
		}

		// 가챠 값 : 무료 횟수 (GachaFreeType 1 보통, 2 고급), 티켓 (GachaTicketType 1 보통, 2 고급), 아니면 상품 값
		private bool _PayGacha(eStoreGachaUseType useType, BaseCommon.BaseStore_Gacha gacha, BaseCommon.BaseStore store)
		{
			switch (useType)
			{
				case eStoreGachaUseType.Free:
					if (gacha.GachaFreeType == 1 && m_User.FreeGachaCount > 0)
						return m_User.FreeGachaCount-- > 0;
					if (gacha.GachaFreeType == 2 && m_User.FreeGachaSpecialCount > 0)
						return m_User.FreeGachaSpecialCount-- > 0;
					return false;
				case eStoreGachaUseType.Ticket:
					if (gacha.GachaTicketType == 1 && m_User.GachaTicketCount > 0)
						return m_User.GachaTicketCount-- > 0;
					if (gacha.GachaTicketType == 2 && m_User.GachaSpecialTicketCount > 0)
						return m_User.GachaSpecialTicketCount-- > 0;
					return false;
			}
			return _Pay(store.StorePriceType, store.StoreRetailPrice);
		}

		private static T _Pick<T>(List<T> rows, Func<T, int> prob) where T : class
		{
			int pick = Random.Shared.Next(Math.Max(1, rows.Sum(prob)));
			foreach (var row in rows)
			{
				pick -= prob(row);
				if (pick < 0)
					return row;
			}
			return rows.LastOrDefault();
		}
		#endregion

		#region Account state
		private CharacterInfo _AddCharacter(int characterKey)
		{
			var baseCharacter = m_Tables.BaseCharacters.Find(x => x.Id == characterKey);
			var character = new CharacterInfo
			{
				CharacterSrl = m_NextSrl++,
				CharacterKey = characterKey,
				Name = baseCharacter != null ? baseCharacter.Name : "",
				Level = 1,
				Grade = baseCharacter != null ? baseCharacter.GradeMin : 1,
				RegDate = _Now(),
				Costumes = new List<int>(),
			};
			m_Characters.Add(character);
			return character;
		}

		private StageInfo _Stage(BaseCommon.BaseStage stage)
		{
			var info = m_Stages.Find(x => x.StageKey == stage.ID);
			if (info == null)
			{
				info = new StageInfo { StageKey = stage.ID };
				m_Stages.Add(info);
			}
			return info;
		}

		// 막 : 마지막 스테이지 (bt_act 의 EndStage) 를 깨면 IsClear
		private ActInfo _Act(int actKey)
		{
			var act = m_Acts.Find(x => x.ActKey == actKey);
			if (act == null)
			{
				act = new ActInfo { ActKey = actKey };
				m_Acts.Add(act);
			}
			BaseCommon.BaseAct baseAct;
			act.IsClear = m_Tables.BaseActs_ID.TryGetValue(actKey, out baseAct) && m_Stages.Exists(x => x.StageKey == baseAct.EndStage && x.ClearCount > 0);
			return act;
		}

		private PresetCharacterInfo _Preset(byte slot, List<long> team)
		{
			return new PresetCharacterInfo
			{
				Slot = slot,
				CharacterEquip1 = team.ElementAtOrDefault(0),
				CharacterEquip2 = team.ElementAtOrDefault(1),
				CharacterEquip3 = team.ElementAtOrDefault(2),
				CharacterEquip4 = team.ElementAtOrDefault(3),
				CharacterEquip5 = team.ElementAtOrDefault(4),
			};
		}

		// 마이룸 팀 (myroom_preset_slot_index) 의 자리마다 스케줄 하나 : 팀에 남은 캐릭터는 이어서, 새 캐릭터는 새로 (bt_schedule_type_list 에서 등급으로)
		private void _RefreshSchedules()
		{
			var preset = m_Presets.Find(x => x.Slot == CommonDefine.myroom_preset_slot_index);
			var team = new[] { preset.CharacterEquip1, preset.CharacterEquip2, preset.CharacterEquip3, preset.CharacterEquip4, preset.CharacterEquip5 };
			var schedules = new List<ScheduleInfo>();
			for (int i = 0; i < team.Length; i++)
			{
				var character = m_Characters.Find(x => x.CharacterSrl == team[i]);
				if (character == null)
					continue;
				var schedule = m_Schedules.Find(x => x.CharacterSrl == character.CharacterSrl && m_ScheduleStarts.ContainsKey(x.CharacterSrl));
				if (schedule == null)
				{
					var type = _Pick(m_Tables.BaseSchedule_Type_Lists.FindAll(x => x.CharGrade == character.Grade), x => x.ScheduleTypeProb);
					schedule = new ScheduleInfo { CharacterSrl = character.CharacterSrl, ScheduleKey = type != null ? type.ID : 0 };
					m_ScheduleStarts[character.CharacterSrl] = DateTime.Now;
				}
				schedule.Slot = (byte)(i + 1);
				schedules.Add(schedule);
			}
			m_Schedules.Clear();
			m_Schedules.AddRange(schedules);
		}

		// for tests: an account held since earlier, its my-room schedules begun that long ago
		public void SchedulesBegunAgo(TimeSpan ago)
		{
			foreach (long srl in m_ScheduleStarts.Keys.ToList())
				m_ScheduleStarts[srl] = DateTime.Now - ago;
		}

		private List<ScheduleInfo> _Schedules()
		{
			foreach (var schedule in m_Schedules)
				schedule.ElapseSecond = (int)(DateTime.Now - m_ScheduleStarts[schedule.CharacterSrl]).TotalSeconds;
			return m_Schedules.ToList();
		}

		private static long _GetEquip(CharacterInfo character, int slot)
		{
			switch (slot)
			{
				case 1: return character.ItemEquip1;
				case 2: return character.ItemEquip2;
				case 3: return character.ItemEquip3;
				case 4: return character.ItemEquip4;
			}
			return 0;
		}

		private static void _SetEquip(CharacterInfo character, int slot, long itemSrl)
		{
			switch (slot)
			{
				case 1: character.ItemEquip1 = itemSrl; break;
				case 2: character.ItemEquip2 = itemSrl; break;
				case 3: character.ItemEquip3 = itemSrl; break;
				case 4: character.ItemEquip4 = itemSrl; break;
			}
		}

		private ItemInfo _AddItem(int itemKey)
		{
			// 이름과 등급은 bt_equip_list 에서 (클라이언트는 이름으로 정렬하고 같은 등급끼리 합성)
			var baseItem = m_Tables.BaseEquip_Lists.Find(x => x.Id == itemKey);
			var item = new ItemInfo { ItemSrl = m_NextSrl++, ItemKey = itemKey, RegDate = _Now(), Name = baseItem != null ? baseItem.EquipName : "", Grade = (byte)(baseItem != null ? baseItem.EquipGrade : 0) };
			m_Items.Add(item);
			return item;
		}

		// eRewardType 의 보상을 계정에 : 새 캐릭터, 아이템은 목록에
		private void _AddReward(eRewardType type, int value, int count, List<CharacterInfo> characters, List<ItemInfo> items)
		{
			switch (type)
			{
				case eRewardType.Cash: m_User.Cash += count; break;
				case eRewardType.Gold: m_User.Gold += count; break;
				case eRewardType.SkillPoint: m_User.SkillPoint += count; break;
				case eRewardType.HonorPoint: m_User.Honor += count; break;
				case eRewardType.CampaignSta: m_User.CampaignSta += count; break;
				case eRewardType.SingleRankingSta: m_User.SingleRankingSta += count; break;
				case eRewardType.GachaTicket: m_User.GachaTicketCount += count; break;
				case eRewardType.GachaSpecialTicket: m_User.GachaSpecialTicketCount += count; break;
				case eRewardType.Character:
					// 이미 가진 캐릭터는 그 캐릭터를 이루는 소울 수 (CharSoulCount) 만큼 소울로
					var owned = m_Characters.Find(x => x.CharacterKey == value);
					var baseCharacter = m_Tables.BaseCharacters.Find(x => x.Id == value);
					if (owned != null && owned.Grade == 0 && baseCharacter != null)
						owned.Grade = baseCharacter.GradeMin;		// 소울만 있던 캐릭터
					else if (owned != null)
						owned.Soul += baseCharacter != null ? baseCharacter.CharSoulCount : 0;
					characters.Add(owned ?? _AddCharacter(value));
					break;
				case eRewardType.Item:
					// 가방 ((ItemSlotGrade + 1) * InventorySlotIncrease 칸, AccountManager.GetMaxInvenCount) 이 차면 보관함으로
					for (int i = 0; i < count; i++)
					{
						if (m_Items.Count < (m_User.ItemSlotGrade + 1) * _Config("InventorySlotIncrease"))
							items.Add(_AddItem(value));
						else
							m_Storage.Add(new GiftInfo { GiftSrl = m_NextSrl++, CategoryType = eGiftCategoryType.TemporaryStorage, RewardType = eGiftRewardType.Item, RewardValue = value, RewardCount = 1 });
					}
					break;
				case eRewardType.CharacterSoul:
					// 캐릭터의 소울 : 아직 없는 캐릭터는 등급 0 (클라이언트의 IsActive 가 아님) 으로 소울만 가짐
					var character = m_Characters.Find(x => x.CharacterKey == value);
					if (character == null && m_Tables.BaseCharacters.Exists(x => x.Id == value))
					{
						character = _AddCharacter(value);
						character.Grade = 0;
					}
					if (character != null)
					{
						character.Soul += count;
						characters.Add(character);
					}
					break;
			}
		}

		// for tests: items of bt_equip_list given to the held account as a reward gives them (a full bag sends them to storage)
		public List<ItemInfo> GiveItems(int itemKey, int count)
		{
			var items = new List<ItemInfo>();
			_AddReward(eRewardType.Item, itemKey, count, new List<CharacterInfo>(), items);
			return items;
		}

		private void _AddUser(eGiftRewardSubUserType type, int count)
		{
			switch (type)
			{
				case eGiftRewardSubUserType.CampaignSta: m_User.CampaignSta += count; break;
				case eGiftRewardSubUserType.SingleRankingSta: m_User.SingleRankingSta += count; break;
				case eGiftRewardSubUserType.Gold: m_User.Gold += count; break;
				case eGiftRewardSubUserType.Cash: m_User.Cash += count; break;
				case eGiftRewardSubUserType.Honor: m_User.Honor += count; break;
				case eGiftRewardSubUserType.GachaTicket: m_User.GachaTicketCount += count; break;
				case eGiftRewardSubUserType.GachaSpecialTicket: m_User.GachaSpecialTicketCount += count; break;
			}
		}

		// 스태미나와 스킬 포인트는 주기 (…CycleSecond) 마다 하나씩 최대 (…Max) 까지 돌아옴, RemainSecond 는 다음 하나까지
		private void _Regain()
		{
			if (m_User == null)
				return;
			_Regain(ref m_User.CampaignSta, ref m_User.CampaignStaRemainSecond, ref m_CampaignStaTime, "SingleStaminaMax", "SingleStaminaCycleSecond");
			_Regain(ref m_User.SingleRankingSta, ref m_User.SingleRankingStaRemainSecond, ref m_RankingStaTime, "RankingStaminaMax", "RankingStaminaCycleSecond");
			_Regain(ref m_User.SkillPoint, ref m_User.SkillPointRemainSecond, ref m_SkillPointTime, "SkillPointMax", "SkillPointCycleSecond");

			// 쇼케이스 플레이 수와 무료 가챠는 날마다 처음으로
			if (m_DailyResetDay != DateTime.Today)
			{
				m_DailyResetDay = DateTime.Today;
				m_User.ShowcaseSta = Math.Max(m_User.ShowcaseSta, _Config("ShowCasePlayCountMax"));
				m_User.FreeGachaCount = Math.Max(m_User.FreeGachaCount, _Config("FreeGachaNormalMaxCount"));
				m_User.FreeGachaSpecialCount = Math.Max(m_User.FreeGachaSpecialCount, _Config("FreeGachaSpecialMaxCount"));
			}
			m_User.ShowcaseStaRemainSecond = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
		}

		private void _Regain(ref int value, ref int remainSecond, ref DateTime since, string maxConfig, string cycleConfig)
		{
			int max = _Config(maxConfig);
			int cycle = _Config(cycleConfig);
			DateTime now = DateTime.Now;
			if (value < max && cycle > 0)
			{
				int gained = (int)((now - since).TotalSeconds / cycle);
				value = Math.Min(max, value + gained);
				since = since.AddSeconds(gained * cycle);
			}
			if (value >= max || cycle <= 0)
			{
				since = now;
				remainSecond = 0;
			}
			else
				remainSecond = cycle - (int)(now - since).TotalSeconds;
		}

		private void _AddExp(int exp)
		{
			// 레벨 L 은 누적 경험치 ExpSum 까지 (bt_player_level_exp)
			m_User.Exp += exp;
			BaseCommon.BasePlayer_Level_Exp level;
			while (m_Tables.BasePlayer_Level_Exps_Id.TryGetValue(m_User.Level, out level) && m_User.Exp >= level.ExpSum && m_Tables.BasePlayer_Level_Exps_Id.ContainsKey(m_User.Level + 1))
				m_User.Level++;
		}

		// 플레이한 팀 (m_PlaySlot) 의 캐릭터마다 경험치
		private List<CharacterInfo> _AddTeamExp(int exp)
		{
			var team = new List<CharacterInfo>();
			var preset = m_Presets.Find(x => x.Slot == m_PlaySlot);
			foreach (long srl in preset != null ? new[] { preset.CharacterEquip1, preset.CharacterEquip2, preset.CharacterEquip3, preset.CharacterEquip4, preset.CharacterEquip5 } : new long[0])
			{
				var character = m_Characters.Find(x => x.CharacterSrl == srl);
				if (character == null)
					continue;
				_AddCharacterExp(character, exp);
				team.Add(character);
			}
			return team;
		}

		// 캐릭터 레벨 L 은 누적 경험치 Expsum 까지 (bt_character_level_exp), MaxLv 까지
		private void _AddCharacterExp(CharacterInfo character, int exp)
		{
			BaseCommon.BaseCharacter_Level_Exp level;
			character.Exp += exp;
			var baseCharacter = m_Tables.BaseCharacters.Find(x => x.Id == character.CharacterKey);
			while (m_Tables.BaseCharacter_Level_Exps_Id.TryGetValue(character.Level, out level) && character.Exp >= level.Expsum && (baseCharacter == null || character.Level < baseCharacter.MaxLv))
				character.Level++;
		}

		// 값 치르기 (CommonDefine.MoneyType)
		private bool _Pay(int moneyType, int price)
		{
			switch ((CommonDefine.MoneyType)moneyType)
			{
				case CommonDefine.MoneyType.Cash:
					if (m_User.Cash < price)
						return false;
					m_User.Cash -= price;
					return true;
				case CommonDefine.MoneyType.Gold:
					if (m_User.Gold < price)
						return false;
					m_User.Gold -= price;
					return true;
				case CommonDefine.MoneyType.Honor:
					if (m_User.Honor < price)
						return false;
					m_User.Honor -= price;
					return true;
			}
			return price == 0;
		}

		private void _AddGift(eGiftCategoryType category, eGiftRewardType type, int value, int count)
		{
			m_Gifts.Add(new GiftInfo { GiftSrl = m_NextSrl++, CategoryType = category, RewardType = type, RewardValue = value, RewardCount = count });
		}

		private int _Config(string id)
		{
			BaseCommon.BaseGame_Config config;
			return m_Tables.BaseGame_Configs_Id.TryGetValue(id, out config) ? config.ConfigValue : 0;
		}

		private static int _Now()
		{
			return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		private static T _Error<T>(T notify, eErrorType error) where T : BaseNotify
		{
			notify.ErrorCode = (int)error;
			notify.ErrorMessage = error.ToString();
			return notify;
		}
		#endregion
	}
}
