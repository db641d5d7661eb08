// Stand-in for the game server's account logic: one account kept in memory (user, characters, teams, schedules,
// items, gifts, attendance, campaign, best scores), so that each answer follows from the requests before it.
// Requests are read and answers written with the game's own RCommon.MiniJsonConvert (Deserialize_<Command>Request,
// Serialize_<Command>Notify). A command without a method here gets its notify with ErrorCode 0, empty lists and
// the Refresh<value> fields of the account (Refresh<value> fields always report the account's current value).
// Starting values, prices and rewards come from the server's tables (bt_game_config, bt_character, bt_reward_common,
// bt_monthlyreward, bt_levelreward(gift), bt_player_level_exp, bt_stage(_music_group), bt_schedule_*, bt_store*,
// bt_equip_list).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RCommon;
using ZenvoNia.Common;

namespace GameServer
{
	// not the showcase's StageInfo of the global namespace
	using StageInfo = RCommon.StageInfo;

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
		private readonly List<StageInfo> m_Stages = new List<StageInfo>();
		private CampaignInfo m_Campaign;
		private AttendanceInfo m_Attendance;
		private DateTime m_AttendanceDate;
		private FriendInfo m_Friend;
		private readonly List<SingleMusicHistInfo> m_MusicHists = new List<SingleMusicHistInfo>();
		private int m_SingleMusicKey;
		private long m_NextSrl = 1;

		public bool IsLogin { get; private set; }
		public long UID { get { return m_User != null ? m_User.Uid : 0; } }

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
				if (handler != null && m_User == null && !s_LoginCommands.Contains(command))
					notify = _Error((BaseNotify)Activator.CreateInstance(notifyType), eErrorType.Login_UserNotFound);
				else
					notify = handler != null ? (BaseNotify)handler.Invoke(this, new[] { args[0] }) : (BaseNotify)Activator.CreateInstance(notifyType);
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
			m_Stages.Clear();
			m_MusicHists.Clear();
			m_Campaign = new CampaignInfo();
			m_Attendance = new AttendanceInfo { AttendanceType = 1 };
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
				Schedules = _Schedules(),
				Friend = m_Friend,
				Attendance = m_Attendance,
				TutorialStep = m_User.TutorialStep,
				Showcase = new ShowcaseInfo(),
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
			// 하루에 한 번 : 출석 보상 (bt_monthlyreward) 은 우편함으로
			m_Attendance.IsReward = m_AttendanceDate != DateTime.Today;
			if (m_Attendance.IsReward)
			{
				m_AttendanceDate = DateTime.Today;
				m_Attendance.AttendanceStackCount++;
				m_Attendance.AttendanceTotalCount++;
				m_Attendance.AttendanceRewardStep = m_Attendance.AttendanceStackCount;
				var reward = m_Tables.BaseMonthlyrewards.Find(x => x.MonthlyType == m_Attendance.AttendanceType && x.DayCount == m_Attendance.AttendanceRewardStep);
				if (reward != null)
					_AddGift(eGiftCategoryType.AttendanceReward, (eGiftRewardType)reward.RewardGiftType, reward.RewardGiftValue, reward.RewardCount);
			}
			return new AttendanceCheckNotify { Attendance = m_Attendance };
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

		public CouponRegisterNotify CouponRegister(CouponRegisterRequest request)
		{
			// 이 서버에는 발행된 쿠폰이 없음
			return _Error(new CouponRegisterNotify(), eErrorType.CouponRegister_Invalid_Coupon_Code);
		}

		public GiftListNotify GiftList(GiftListRequest request)
		{
			return new GiftListNotify { GiftInfos = m_Gifts.ToList() };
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

		#region Play
		public CampaignMusicNotify CampaignMusic(CampaignMusicRequest request)
		{
			BaseCommon.BaseStage stage;
			if (!m_Tables.BaseStages_ID.TryGetValue(request.StageKey, out stage))
				return _Error(new CampaignMusicNotify(), eErrorType.CampaignMusic_Is_Not_Found_StageInfo);

			// 곡 뽑기 (슬롯머신) 는 처음이 아니면 값을 냄, 다시 뽑기 (IsCash) 는 따로
			var info = m_Stages.Find(x => x.StageKey == stage.ID);
			if (info != null)
			{
				string cost = request.IsCash ? "Campaign_ReSelect_Cost_" : "Campaign_SlotMachine_Cost_";
				if (!_Pay(_Config(cost + "Type"), _Config(cost + "Num")))
					return _Error(new CampaignMusicNotify(), eErrorType.CampaignMusic_The_Money_Is_Low);
			}
			else
			{
				info = new StageInfo { StageKey = stage.ID };
				m_Stages.Add(info);
			}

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
			m_Campaign.IsLeave = false;
			return new CampaignEnterNotify { RefreshCampaign = m_Campaign };
		}

		public CampaignLeaveNotify CampaignLeave(CampaignLeaveRequest request)
		{
			var notify = new CampaignLeaveNotify { IsStop = request.IsStop, IsAllCharacterDie = request.IsAllCharacterDie, IsMissionComplete = request.IsMissionComplete };
			notify.IsClear = !request.IsStop && !request.IsAllCharacterDie;
			m_Campaign.IsLeave = true;

			BaseCommon.BaseStage stage;
			if (notify.IsClear && m_Tables.BaseStages_ID.TryGetValue(m_Campaign.EnterStageKey, out stage))
			{
				// 별 : 클리어 1, 미션 달성 2, 올콤보 3
				notify.StarCount = request.IsAllCombo ? 3 : request.IsMissionComplete ? 2 : 1;
				var info = m_Stages.Find(x => x.StageKey == stage.ID);
				if (info == null)
				{
					info = new StageInfo { StageKey = stage.ID, MusicGroupKey = stage.StageMusicGroupKey };
					m_Stages.Add(info);
				}
				info.ClearCount++;
				info.StarCount = Math.Max(info.StarCount, notify.StarCount);
				info.IsAllCombo |= request.IsAllCombo;
				m_Campaign.CampaignStep = Math.Max(m_Campaign.CampaignStep, stage.ID);
				_AddExp(stage.RewardExp);
				notify.RefreshStage = info;
			}
			notify.RefreshCampaign = m_Campaign;
			return notify;
		}

		public SingleEnterNotify SingleEnter(SingleEnterRequest request)
		{
			// 자유 곡이 아니면 랭킹 스태미나 하나
			if (!request.IsFreePlay)
			{
				if (m_User.SingleRankingSta < 1)
					return _Error(new SingleEnterNotify(), eErrorType.SingleEnter_Stamina_is_Lack);
				m_User.SingleRankingSta--;
			}
			m_SingleMusicKey = request.MusicKey;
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
				hist.Score = Math.Max(hist.Score, request.Score);
				hist.AllCombo |= request.IsAllCombo;
				notify.MusicHist = hist;
			}
			return notify;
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
				default:
					return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_Is_Not_Found_BaseStoreInfo);
			}
			if (store.StoreMenuType != (int)CommonDefine.StoreMenuType.Gacha && !_Pay(store.StorePriceType, store.StorePrice))
				return _Error(new StoreBuyNotify(), eErrorType.StoreBuy_The_Money_Is_Low);

			var notify = new StoreBuyNotify { Rewards = rewards, RefreshCharacters = new List<CharacterInfo>(), RefreshItems = new List<ItemInfo>() };
			foreach (var reward in rewards)
				_AddReward(reward.Type, reward.Value, reward.Count, notify.RefreshCharacters, notify.RefreshItems);
			notify.RereshFreeGachaCount = m_User.FreeGachaCount;
			notify.RereshFreeGachaSpecialCount = m_User.FreeGachaSpecialCount;
			notify.GachaTicketCount = m_User.GachaTicketCount;
			notify.GachaSpecialTicketCount = m_User.GachaSpecialTicketCount;
			return notify;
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
			return _Pay(store.StorePriceType, store.StorePrice);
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
			var item = new ItemInfo { ItemSrl = m_NextSrl++, ItemKey = itemKey, RegDate = _Now() };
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
					if (owned != null)
						owned.Soul += baseCharacter != null ? baseCharacter.CharSoulCount : 0;
					characters.Add(owned ?? _AddCharacter(value));
					break;
				case eRewardType.Item:
					for (int i = 0; i < count; i++)
						items.Add(_AddItem(value));
					break;
				case eRewardType.CharacterSoul:
					// 가진 캐릭터의 소울
					var character = m_Characters.Find(x => x.CharacterKey == value);
					if (character != null)
					{
						character.Soul += count;
						characters.Add(character);
					}
					break;
			}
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

		private void _AddExp(int exp)
		{
			// 레벨 L 은 누적 경험치 ExpSum 까지 (bt_player_level_exp)
			m_User.Exp += exp;
			BaseCommon.BasePlayer_Level_Exp level;
			while (m_Tables.BasePlayer_Level_Exps_Id.TryGetValue(m_User.Level, out level) && m_User.Exp >= level.ExpSum && m_Tables.BasePlayer_Level_Exps_Id.ContainsKey(m_User.Level + 1))
				m_User.Level++;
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
