// Stand-in for the game server's account logic: one account kept in memory (user, characters, team, items,
// gifts, attendance, campaign), so that each answer follows from the requests before it. Requests are read and
// answers written with the game's own RCommon.MiniJsonConvert (Deserialize_<Command>Request /
// Serialize_<Command>Notify); a command without a method here gets its notify with ErrorCode 0 and nothing else.
// Starting values come from the server's tables (bt_game_config, bt_character, bt_stage, bt_monthlyreward).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RCommon;
using ZenvoNia.Common;

namespace GameServer
{
	public class GameAccount
	{
		private readonly object m_Lock = new object();
		private readonly BaseCommon.DataManager m_Tables;

		// 계정 (UserCreate 로 생김, UserSignOut 으로 지움)
		private UserInfo m_User;
		private eLoginMode m_LoginMode;
		private string m_PlatformProfileID;
		private readonly List<CharacterInfo> m_Characters = new List<CharacterInfo>();
		private readonly List<PresetCharacterInfo> m_Presets = new List<PresetCharacterInfo>();
		private readonly List<ItemInfo> m_Items = new List<ItemInfo>();
		private readonly List<GiftInfo> m_Gifts = new List<GiftInfo>();
		private readonly List<StageInfo> m_Stages = new List<StageInfo>();
		private CampaignInfo m_Campaign;
		private AttendanceInfo m_Attendance;
		private DateTime m_AttendanceDate;
		private FriendInfo m_Friend;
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

			BaseNotify notify;
			MethodInfo handler = GetType().GetMethod(command, new[] { requestType });
			lock (m_Lock)
			{
				notify = handler != null ? (BaseNotify)handler.Invoke(this, new[] { args[0] }) : (BaseNotify)Activator.CreateInstance(notifyType);
			}
			// 클라이언트는 목록을 null 검사 없이 읽음
			foreach (FieldInfo field in notifyType.GetFields())
			{
				if (field.GetValue(notify) == null && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(notify, Activator.CreateInstance(field.FieldType));
			}

			var json = new object[] { notify, new Dictionary<string, object>() };
			typeof(RCommon.MiniJsonConvert).GetMethod("Serialize_" + command + "Notify", new[] { notifyType, typeof(Dictionary<string, object>).MakeByRefType() }).Invoke(null, json);
			return MiniJSON.Json.Serialize(json[1]);
		}

		#region Login
		public PlatformLoginNotify PlatformLogin(PlatformLoginRequest request)
		{
			// 모르는 플랫폼 ID 면 새 유저 (UserCreate 다음 Login)
			m_PlatformProfileID = request.ProfileID;
			m_LoginMode = request.LoginMode;
			bool known = m_User != null && m_User.ProfileID == request.ProfileID;
			return new PlatformLoginNotify { UID = known ? m_User.Uid : 0, IsUserCreate = !known, LoginMode = request.LoginMode };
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
			m_LoginMode = request.LoginMode;
			m_Characters.Clear();
			m_Presets.Clear();
			m_Items.Clear();
			m_Gifts.Clear();
			m_Stages.Clear();
			m_Campaign = new CampaignInfo();
			m_Attendance = new AttendanceInfo { AttendanceType = 1 };
			m_AttendanceDate = DateTime.MinValue;
			m_Friend = new FriendInfo { MyProfileID = request.ProfileID, FriendList = new List<FriendListInfo>() };

			// 첫 캐릭터 (bt_character 의 첫 줄) 가 마이룸 팀에 들어감
			var preset = new PresetCharacterInfo { Slot = (byte)CommonDefine.myroom_preset_slot_index };
			var first = m_Tables.BaseCharacters.OrderBy(x => x.Id).FirstOrDefault();
			if (first != null)
				preset.CharacterEquip1 = _AddCharacter(first.Id).CharacterSrl;
			m_Presets.Add(preset);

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
			return new RefreshTutorialNotify { RefreshTutorialStep = m_User.TutorialStep };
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

		public CouponRegisterNotify CouponRegister(CouponRegisterRequest request)
		{
			// 이 서버에는 발행된 쿠폰이 없음
			return _Error(new CouponRegisterNotify(), eErrorType.CouponRegister_Invalid_Coupon_Code);
		}

		public GiftListNotify GiftList(GiftListRequest request)
		{
			return new GiftListNotify { GiftInfos = m_Gifts.ToList(), StorageInfos = new List<GiftInfo>() };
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
				else if (gift.RewardType == eGiftRewardType.Character)
					notify.RefreshCharacters.Add(_AddCharacter(gift.RewardValue));
				else if (gift.RewardType == eGiftRewardType.Item)
					notify.RefreshItems.Add(_AddItem(gift.RewardValue));
			}
			notify.RefreshGiftInfos = m_Gifts.ToList();
			notify.RefreshGiftCount = m_Gifts.Count;
			notify.RefreshGold = m_User.Gold;
			notify.RefreshCash = m_User.Cash;
			notify.RefreshHonor = m_User.Honor;
			notify.RefreshCampaignSta = m_User.CampaignSta;
			notify.RefreshSingleRankingSta = m_User.SingleRankingSta;
			notify.RefreshGachaTicket = m_User.GachaTicketCount;
			notify.RefreshGachaSpecialTicket = m_User.GachaSpecialTicketCount;
			return notify;
		}
		#endregion

		#region Campaign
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
			return new CampaignEnterNotify { RefreshCampaign = m_Campaign, RefreshCampaignSta = m_User.CampaignSta, RefreshGold = m_User.Gold };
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
				m_User.Exp += stage.RewardExp;
				notify.RefreshStage = info;
			}
			notify.RefreshCampaign = m_Campaign;
			notify.RefreshLevel = m_User.Level;
			notify.RefreshExp = m_User.Exp;
			notify.RefreshGold = m_User.Gold;
			notify.RefreshCash = m_User.Cash;
			notify.RefreshHonor = m_User.Honor;
			notify.RefreshSkillPoint = m_User.SkillPoint;
			notify.RefreshCampaignSta = m_User.CampaignSta;
			notify.RefreshSingleRankingSta = m_User.SingleRankingSta;
			return notify;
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

		private ItemInfo _AddItem(int itemKey)
		{
			var item = new ItemInfo { ItemSrl = m_NextSrl++, ItemKey = itemKey, RegDate = _Now() };
			m_Items.Add(item);
			return item;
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
