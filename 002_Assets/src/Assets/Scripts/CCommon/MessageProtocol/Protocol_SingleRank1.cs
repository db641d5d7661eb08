/*
 * Declares the data shapes that a client and server exchange, turned to and from JSON by
 * Newtonsoft.Json. Each field's JsonProperty string is its key on the wire, so a C# name can
 * change freely, but a changed key stops matching what the other side sends or expects. Classes
 * deriving from BaseRequest carry input, and those deriving from BaseNotify carry results; each
 * region groups a matching pair. The ProtocolMember classes hold no traffic of their own and
 * appear as fields or list items inside the notifies. There is no logic here, only field layouts.
 */
using System;
using System.Collections.Generic;
using ZenvoNia.Common;
using Newtonsoft.Json;

namespace RCommon 
{
	#region ModeInfoSingleRank1Notify

	/// <summary>
	/// One ranking row, reused by ModeInfoSingleRankNotify, SingleLeaveNotify and
	/// SingleMusicRankNotify, so a key change here changes all of those payloads at once.
	/// </summary>
	[ProtocolMember]
	public class RankInfo
	{
		/// <summary>
		/// JsonIgnore keeps this field out of the JSON in both directions, so a deserialized
		/// RankInfo always has UID 0 until local code assigns it.
		/// </summary>
		[JsonIgnore]
		public long UID;
		[JsonProperty ("PID")]
		public string ProfileID;
		[JsonProperty ("PIM")]
		public string ProfileImg;
		[JsonProperty ("NI")]
		public string Nick;
		[JsonProperty ("AI")]
		public int AllowInfo;
		[JsonProperty ("IF")]
		public bool IsFriend;
		[JsonProperty ("RA")]
		public int Ranking;
		[JsonProperty ("SC")]
		public int Score;
		[JsonProperty ("MG")]
		public int MusicGroupKey;
		[JsonProperty ("MK")]
		public int MusicKey;
		/// <summary>
		/// This enum is mapped under key "D"; keys only need to be unique within one class, so
		/// other classes reuse "D" for unrelated values.
		/// </summary>
		[JsonProperty ("D")]
		public eLeagueType DailyChallengeLeagueType;
	}

	/// <summary>
	/// Per-music medal tallies; a missing key leaves its count at the default 0 rather than
	/// failing.
	/// </summary>
	[ProtocolMember]
	public class SingleMusicTrophyInfo
	{
		[JsonProperty ("MG")]
		public int MusicGroup;
		[JsonProperty ("K")]
		public int MusicKey;
		[JsonProperty ("G")]
		public int GoldCnt;
		[JsonProperty ("S")]
		public int SilverCnt;
		[JsonProperty ("B")]
		public int BronzeCnt;
	}

	/// <summary>
	/// Plain three-field record with one-letter keys; it is not referenced by any other class in
	/// this document.
	/// </summary>
	[ProtocolMember]
	public class SingleMusicTopInfo
	{
		[JsonProperty ("S")]
		public int Score;
		[JsonProperty ("G")]
		public int GroupKey;
		[JsonProperty ("K")]
		public int MusicKey;
	}

	/// <summary>
	/// None of the list or dictionary fields has an initializer, so when the JSON omits "TL", "RL"
	/// or "FL" they stay null and readers must check for that.
	/// </summary>
	public class ModeInfoSingleRankNotify : BaseNotify
	{
		[JsonProperty ("I")]
		public bool IsSimple;
		[JsonProperty ("S")]
		public int SeasonIndex;
		[JsonProperty ("D")]
		public int DayKey;
		[JsonProperty ("RT")]
		public int SingleRankingRemainTime;
		[JsonProperty ("TL")]
		public List<SingleMusicTrophyInfo> SingleMusicTrophys;
		[JsonProperty ("RL")]
		public List<RankInfo> SingleMusicRanks;
		/// <summary>
		/// JSON object keys are strings, so Newtonsoft.Json writes an int-keyed entry such as 5→2
		/// as {"5":2} and parses "5" back to 5 on read.
		/// </summary>
		[JsonProperty ("FL")]
		public Dictionary<int, int> FreeMusicInfo;
	}

	#endregion

	#region PlatformLoginRequest, Response

	/// <summary>
	/// Login payload; the enum fields go through Newtonsoft.Json's normal enum handling, and any
	/// unset string field is simply null in the output.
	/// </summary>
	public class PlatformLoginRequest : BaseRequest
	{
		[JsonProperty ("LM")]
		public eLoginMode LoginMode;
		[JsonProperty ("TM")]
		public eTransferMode TransferMode;
		[JsonProperty ("NI")]
		public string Nick;
		[JsonProperty ("KN")]
		public string KakaoNumber;
		[JsonProperty ("PID")]
		public string ProfileID;
		[JsonProperty ("DID")]
		public string DeviceID;
		[JsonProperty ("OST")]
		public eOSType OSType;
		[JsonProperty ("OSV")]
		public string OSVersion;
		[JsonProperty ("SN")]
		public string StoreName;
		[JsonProperty ("LC")]
		public string LanguageCode;
	}

	/// <summary>
	/// Here the user id travels under key "UID", unlike RankInfo, whose UID is ignored.
	/// </summary>
	public class PlatformLoginNotify : BaseNotify
	{
		[JsonProperty ("UID")]
		public long UID;
		[JsonProperty ("IUC")]
		public bool IsUserCreate;
		[JsonProperty ("LM")]
		public eLoginMode LoginMode;
	}

	#endregion

	#region PresetCharacterEquipRequest, Response

	/// <summary>
	/// A fixed set of five equip fields rather than a list, so supporting another equip slot needs
	/// both a new field and a new key.
	/// </summary>
	public class PresetCharacterEquipRequest : BaseRequest
	{
		/// <summary>
		/// Being a byte, Slot holds only 0–255; a JSON number outside that range fails to convert
		/// during deserialization.
		/// </summary>
		[JsonProperty ("SL")]
		public byte Slot;
		[JsonProperty ("CE1")]
		public long CharacterEquip1;
		[JsonProperty ("CE2")]
		public long CharacterEquip2;
		[JsonProperty ("CE3")]
		public long CharacterEquip3;
		[JsonProperty ("CE4")]
		public long CharacterEquip4;
		[JsonProperty ("CE5")]
		public long CharacterEquip5;
	}

	public class PresetCharacterEquipNotify : BaseNotify
	{
		[JsonProperty ("RWG")]
		public int RewardGold;
		/// <summary>
		/// A single PresetCharacterInfo, whereas the schedule data comes back as a list under
		/// "RSI".
		/// </summary>
		[JsonProperty ("RPC")]
		public PresetCharacterInfo RefreshPresetCharacter;
		[JsonProperty ("RSI")]
		public List<ScheduleInfo> RefreshScheduleInfos;
		[JsonProperty ("RFG")]
		public int RefreshGold;
	}

	#endregion

	#region RefreshInfoRequest, Response

	/// <summary>
	/// Has no fields of its own; its type alone distinguishes the call, and its body carries only
	/// what BaseRequest carries.
	/// </summary>
	public class RefreshInfoRequest : BaseRequest
	{
	}

	public class RefreshInfoNotify : BaseNotify
	{
		[JsonProperty ("GC")]
		public int GiftCount;
	}

	#endregion

	#region RefreshLeagueInfoRequest, Response

	public class RefreshLeagueInfoRequest : BaseRequest
	{
	}

	/// <summary>
	/// An omitted int key leaves that field at 0, so a reader cannot tell a real 0 from an absent
	/// value.
	/// </summary>
	public class RefreshLeagueInfoNotify : BaseNotify
	{
		[JsonProperty ("DK")]
		public int DayKey;
		[JsonProperty ("CK")]
		public int CourseKey;
		/// <summary>
		/// The same C# name as ModeInfoSingleRankNotify.FreeMusicInfo but sent under "FMI" instead
		/// of "FL", so the two cannot share one key.
		/// </summary>
		[JsonProperty ("FMI")]
		public Dictionary<int, int> FreeMusicInfo;
		[JsonProperty ("HSN")]
		public int HardcoreSeasonNum;
		[JsonProperty ("HPR")]
		public int HardcorePlayRemainCnt;
	}

	#endregion

	#region RefreshSettingRequest, Response

	public class RefreshSettingRequest : BaseRequest
	{
		/// <summary>
		/// Byte-sized settings; the paired notify returns them under different keys ("RAN", "RAM"),
		/// not the "AN"/"AM" used here.
		/// </summary>
		[JsonProperty ("AN")]
		public byte AllowNotify;
		[JsonProperty ("AM")]
		public byte AllowMyInfo;
	}

	public class RefreshSettingNotify : BaseNotify
	{
		[JsonProperty ("RAN")]
		public byte RefreshAllowNotify;
		[JsonProperty ("RAM")]
		public byte RefreshAllowMyInfo;
	}

	#endregion

	#region RefreshTutorialRequest, Response

	/// <summary>
	/// Carries one step value; the notify echoes it back under "RTS".
	/// </summary>
	public class RefreshTutorialRequest : BaseRequest
	{
		[JsonProperty ("TS")]
		public int TutorialStep;
	}

	public class RefreshTutorialNotify : BaseNotify
	{
		[JsonProperty ("RTS")]
		public int RefreshTutorialStep;
	}

	#endregion

	#region ScheduleRewardRequest, Response

	public class ScheduleRewardRequest : BaseRequest
	{
		/// <summary>
		/// Byte slot index, limited to 0–255 like the preset slot.
		/// </summary>
		[JsonProperty ("SL")]
		public byte Slot;
	}

	public class ScheduleRewardNotify : BaseNotify
	{
		[JsonProperty ("RWG")]
		public int RewardGold;
		/// <summary>
		/// The field name is used exactly as declared; renaming it is harmless as long as the key
		/// "BB" is kept.
		/// </summary>
		[JsonProperty ("BB")]
		public int BonusBold;
		[JsonProperty ("RSI")]
		public ScheduleInfo RefreshScheduleInfo;
		[JsonProperty ("RFG")]
		public int RefreshGold;
	}

	#endregion

	#region ScoreMatchBonusRequest , Response

	/// <summary>
	/// Empty request body, like RefreshInfoRequest.
	/// </summary>
	public class ScoreMatchBonusRequest : BaseRequest
	{
	}

	public class ScoreMatchBonusNotify : BaseNotify
	{
		/// <summary>
		/// A single CampaignReward here, while the leave notifies return lists of rewards.
		/// </summary>
		[JsonProperty ("RE")]
		public CampaignReward Reward;
		[JsonProperty ("RG")]
		public int RefreshGold;
		[JsonProperty ("RC")]
		public int RefreshCash;
		[JsonProperty ("RH")]
		public int RefreshHonor;
		[JsonProperty ("RS")]
		public int RefreshSkillPoint;
		[JsonProperty ("RSR")]
		public int RefreshSkillPointRefresh;
		[JsonProperty ("RCA")]
		public ScoreMatchInfo RefreshCampaign;
		[JsonProperty ("RCH")]
		public CharacterInfo RefreshCharacter;
		[JsonProperty ("RIM")]
		public ItemInfo RefreshItem;
	}

	#endregion

	#region ScoreMatchEnterRequest, Response

	public class ScoreMatchEnterRequest : BaseRequest
	{
		[JsonProperty ("DK")]
		public int DayKey;
		/// <summary>
		/// A list of music keys, unlike SingleEnterRequest, which sends one int;
		/// ScoreMatchRankInfo.MusicKey mirrors this list shape.
		/// </summary>
		[JsonProperty ("MK")]
		public List<int> MusicKey;
		[JsonProperty ("UOI")]
		public List<int> UseOnceItemKeys;
	}

	public class ScoreMatchEnterNotify : BaseNotify
	{
		[JsonProperty ("RS")]
		public int RankSta;
		[JsonProperty ("RSR")]
		public int RankStaRefresh;
		[JsonProperty ("ROI")]
		public OnceItemInfo RefreshOnceItemInfo;
		[JsonProperty ("RG")]
		public int RefreshGold;
	}

	#endregion

	#region ScoreMatchLeagueRankRequest, Response

	public class ScoreMatchLeagueRankRequest : BaseRequest
	{
		[JsonProperty ("DK")]
		public int DayKey;
	}

	/// <summary>
	/// Unlike RankInfo, it has no ignored UID field and uses shorter keys ("N", "R", "S") for the
	/// matching data.
	/// </summary>
	[ProtocolMember]
	public class ScoreMatchRankInfo
	{
		[JsonProperty ("PID")]
		public string ProfileID;
		[JsonProperty ("PIM")]
		public string ProfileImg;
		[JsonProperty ("N")]
		public string Nick;
		[JsonProperty ("AI")]
		public int AllowInfo;
		[JsonProperty ("R")]
		public int Ranking;
		[JsonProperty ("S")]
		public int Score;
		/// <summary>
		/// Key "D" is an int difficulty here; in RankInfo the same key holds an eLeagueType.
		/// </summary>
		[JsonProperty ("D")]
		public int Difficulty;
		[JsonProperty ("L")]
		public int League;
		[JsonProperty ("DK")]
		public int DayKey;
		[JsonProperty ("MK")]
		public List<int> MusicKey;
	}

	public class ScoreMatchLeagueRankNotify : BaseNotify
	{
		/// <summary>
		/// The list and the single entry are separate keys; either may be absent and then null.
		/// </summary>
		[JsonProperty ("SMLT")]
		public List<ScoreMatchRankInfo> ScoreMatchLeagueTop50;
		[JsonProperty ("SMLM")]
		public ScoreMatchRankInfo ScoreMatchLeagueMyRank;
		[JsonProperty ("SMRT")]
		public int ScoreMatchRemainTime;
	}

	#endregion

	#region ScoreMatchLeaveRequest, Response

	/// <summary>
	/// The key "IACD" names IsAllCharacterDie in this request and in ShowcaseLeaveRequest.
	/// </summary>
	public class ScoreMatchLeaveRequest : BaseRequest
	{
		[JsonProperty ("LS")]
		public int LeagueScore;
		[JsonProperty ("SO")]
		public int Score;
		[JsonProperty ("CO")]
		public int Combo;
		[JsonProperty ("MI")]
		public int Miss;
		[JsonProperty ("GR")]
		public int Grade;
		[JsonProperty ("CP")]
		public int CharacterPlusPoint;
		[JsonProperty ("IAC")]
		public bool IsAllCombo;
		[JsonProperty ("IACD")]
		public bool IsAllCharacterDie;
		[JsonProperty ("IS")]
		public bool IsStop;
		[JsonProperty ("PIM")]
		public string ProfileImg;
	}

	/// <summary>
	/// This class's "RE" is the int RefreshExp and "RE2" is the reward list; SingleLeaveNotify uses
	/// the same two keys the other way round, so payloads cannot be swapped between them.
	/// </summary>
	public class ScoreMatchLeaveNotify : BaseNotify
	{
		[JsonProperty ("SC")]
		public int StarCount;
		[JsonProperty ("IC")]
		public bool IsClear;
		[JsonProperty ("CPP")]
		public int CharacterPlusPoint;
		[JsonProperty ("IAC")]
		public bool IsAllCharacterDie;
		[JsonProperty ("IS")]
		public bool IsStop;
		[JsonProperty ("RL")]
		public int RefreshLevel;
		[JsonProperty ("RE")]
		public int RefreshExp;
		[JsonProperty ("RG")]
		public int RefreshGold;
		[JsonProperty ("RC")]
		public int RefreshCash;
		[JsonProperty ("RH")]
		public int RefreshHonor;
		[JsonProperty ("RS")]
		public int RefreshSkillPoint;
		[JsonProperty ("RSR")]
		public int RefreshSkillPointRefresh;
		[JsonProperty ("RSS")]
		public int RefreshSingleSta;
		[JsonProperty ("RSSR")]
		public int RefreshSingleStaRefresh;
		[JsonProperty ("RE2")]
		public List<CampaignReward> Rewards;
		[JsonProperty ("RCH")]
		public List<CharacterInfo> RefreshCharacters;
		[JsonProperty ("RI")]
		public List<ItemInfo> RefreshItems;
		[JsonProperty ("RSM")]
		public ScoreMatchInfo RefreshScoreMatch;
		/// <summary>
		/// One ScoreMatchRankInfo for the played music, beside two lists of the same type under
		/// "PMR" and "RMR".
		/// </summary>
		[JsonProperty ("RM")]
		public ScoreMatchRankInfo RefreshMusic;
		[JsonProperty ("PMR")]
		public List<ScoreMatchRankInfo> PreMusicRanks;
		[JsonProperty ("RMR")]
		public List<ScoreMatchRankInfo> RecentMusicRanks;
	}

	#endregion

	#region ScoreMatchMusicRankRequest, Response

	public class ScoreMatchMusicRankRequest : BaseRequest
	{
		[JsonProperty ("DK")]
		public int DayKey;
	}

	public class ScoreMatchMusicRankNotify : BaseNotify
	{
		[JsonProperty ("SMMT")]
		public List<ScoreMatchRankInfo> ScoreMatchMusicTop50;
		[JsonProperty ("SMMM")]
		public ScoreMatchRankInfo ScoreMatchMusicMyRank;
	}

	#endregion

	#region SeasonHistoryRequest, Response

	/// <summary>
	/// Selects a history slice by rank type, season and music; RankTopCount is a plain int with no
	/// bound set here.
	/// </summary>
	public class SeasonHistoryRequest : BaseRequest
	{
		[JsonProperty ("RT")]
		public eRankType RankType;
		[JsonProperty ("SN")]
		public int SeasonNum;
		[JsonProperty ("RTC")]
		public int RankTopCount;
		[JsonProperty ("MGK")]
		public int MusicGroupKey;
		[JsonProperty ("MK")]
		public int MusicKey;
	}

	/// <summary>
	/// Returns the requested RankType and SeasonNum under the same keys the request used.
	/// </summary>
	public class SeasonHistoryNotify : BaseNotify
	{
		[JsonProperty ("RT")]
		public eRankType RankType;
		[JsonProperty ("SN")]
		public int SeasonNum;
		[JsonProperty ("CN")]
		public int CourseNum;
		[JsonProperty ("LH")]
		public SingleHistInfo LeaderboardHistory;
	}

	#endregion

	#region ShowcaseEnterRequest, Response

	/// <summary>
	/// The Showcase classes use single-letter keys starting from "A", so each key means something
	/// different in each of the four classes.
	/// </summary>
	public class ShowcaseEnterRequest : BaseRequest
	{
		[JsonProperty ("A")]
		public int PlaySeason;
		[JsonProperty ("B")]
		public int PlayFloor;
		[JsonProperty ("C")]
		public byte PlaySlot;
	}

	public class ShowcaseEnterNotify : BaseNotify
	{
		[JsonProperty ("A")]
		public int ShowcaseSta;
		[JsonProperty ("B")]
		public int ShowcaseStaRemainSecond;
		[JsonProperty ("C")]
		public ShowcaseInfo RefreshShowcase;
	}

	#endregion

	#region ShowcaseLeaveRequest, Response

	public class ShowcaseLeaveRequest : BaseRequest
	{
		[JsonProperty ("A")]
		public int Score;
		[JsonProperty ("B")]
		public int Combo;
		[JsonProperty ("C")]
		public int Miss;
		[JsonProperty ("D")]
		public int TeamStarPoint;
		[JsonProperty ("E")]
		public bool IsAllCombo;
		/// <summary>
		/// Keys jump from the letter series to "IACD" and "IMC" and then resume with "F", so a new
		/// field needs a key that is not yet used in the class.
		/// </summary>
		[JsonProperty ("IACD")]
		public bool IsAllCharacterDie;
		[JsonProperty ("IMC")]
		public bool IsMissionComplete;
		[JsonProperty ("F")]
		public bool IsStop;
	}

	/// <summary>
	/// Keys run "A" through "S" in field order; inserting a field in the middle must not shift the
	/// existing keys.
	/// </summary>
	public class ShowcaseLeaveNotify : BaseNotify
	{
		[JsonProperty ("A")]
		public List<CampaignReward> Rewards;

		[JsonProperty ("B")]
		public bool IsClear;
		[JsonProperty ("C")]
		public bool IsAllCharacterDie;
		[JsonProperty ("D")]
		public bool IsMissionComplete;
		[JsonProperty ("E")]
		public bool IsStop;

		[JsonProperty ("F")]
		public int RefreshLevel;
		[JsonProperty ("G")]
		public int RefreshExp;
		[JsonProperty ("H")]
		public int RefreshGold;
		[JsonProperty ("I")]
		public int RefreshCash;
		[JsonProperty ("J")]
		public int RefreshHonor;
		[JsonProperty ("K")]
		public int RefreshSkillPoint;
		/// <summary>
		/// Each value in this class ending in RemainSecond comes in its own int next to the amount
		/// it belongs to.
		/// </summary>
		[JsonProperty ("L")]
		public int RefreshSkillPointRemainSecond;
		[JsonProperty ("M")]
		public int RefreshCampaignSta;
		[JsonProperty ("N")]
		public int RefreshCampaignStaRemainSecond;
		[JsonProperty ("O")]
		public int RefreshSingleRankingSta;
		[JsonProperty ("P")]
		public int RefreshSingleRankingStaRemainSecond;
		[JsonProperty ("Q")]
		public ShowcaseInfo RefreshShowcase;
		[JsonProperty ("R")]
		public List<CharacterInfo> RefreshCharacters;
		[JsonProperty ("S")]
		public List<ItemInfo> RefreshItems;
	}

	#endregion

	#region SingleEnterRequest, Response

	public class SingleEnterRequest : BaseRequest
	{
		/// <summary>
		/// Byte PlaySlot is limited to 0–255; UseOnceItemKeys may be sent as null when left unset.
		/// </summary>
		[JsonProperty ("IFP")]
		public bool IsFreePlay;
		[JsonProperty ("ILP")]
		public bool IsLockPlay;
		[JsonProperty ("MK")]
		public int MusicKey;
		[JsonProperty ("PS")]
		public byte PlaySlot;
		[JsonProperty ("UOI")]
		public List<int> UseOnceItemKeys;
	}

	public class SingleEnterNotify : BaseNotify
	{
		[JsonProperty ("DK")]
		public int DayKey;
		[JsonProperty ("SRS")]
		public int SingleRankingSta;
		[JsonProperty ("SRSR")]
		public int SingleRankingStaRemainSecond;
		[JsonProperty ("FMI")]
		public Dictionary<int, int> FreeMusicInfo;
		[JsonProperty ("ROI")]
		public OnceItemInfo RefreshOnceItemInfo;
		[JsonProperty ("RG")]
		public int RefreshGold;
		[JsonProperty ("SRRT")]
		public int SingleRankingRemainTime;
		/// <summary>
		/// Omitted keys leave these ints at 0.
		/// </summary>
		[JsonProperty ("SRAB")]
		public int SingleRankingAttribute;
	}

	#endregion

	#region SingleLeaveRequest, Response

	public class SingleLeaveRequest : BaseRequest
	{
		[JsonProperty ("SC")]
		public int Score;
		[JsonProperty ("CO")]
		public int Combo;
		[JsonProperty ("MI")]
		public int Miss;
		[JsonProperty ("IAC")]
		public bool IsAllCombo;
		[JsonProperty ("GR")]
		public int Grade;
		[JsonProperty ("CPP")]
		public int CharacterPlusPoint;
		/// <summary>
		/// IsAllCharacterDie is sent as "IAC2" here and as "IACD" in ScoreMatchLeaveRequest.
		/// </summary>
		[JsonProperty ("IAC2")]
		public bool IsAllCharacterDie;
		[JsonProperty ("IS")]
		public bool IsStop;
		[JsonProperty ("PIM")]
		public string ProfileImg;
	}

	/// <summary>
	/// Holds three leaderboard groups (music, score, point). Each group has two single RankInfo
	/// entries with the prefixes Pre and Recent, plus a full list and a friend list.
	/// </summary>
	public class SingleLeaveNotify : BaseNotify
	{
		[JsonProperty ("S")]
		public int SeasonIndex;
		[JsonProperty ("RE")]
		public List<CampaignReward> Rewards;

		[JsonProperty ("SC")]
		public int StarCount;
		[JsonProperty ("IC")]
		public bool IsClear;
		[JsonProperty ("CPP")]
		public int CharacterPlusPoint;
		[JsonProperty ("IAC")]
		public bool IsAllCharacterDie;
		[JsonProperty ("IS")]
		public bool IsStop;

		[JsonProperty ("RL")]
		public int RefreshLevel;
		[JsonProperty ("RE2")]
		public int RefreshExp;
		[JsonProperty ("RG")]
		public int RefreshGold;
		[JsonProperty ("RC")]
		public int RefreshCash;
		[JsonProperty ("RH")]
		public int RefreshHonor;
		[JsonProperty ("RSP")]
		public int RefreshSkillPoint;
		[JsonProperty ("RSPR")]
		public int RefreshSkillPointRemainSecond;
		[JsonProperty ("RCS")]
		public int RefreshCampaignSta;
		[JsonProperty ("RCSR")]
		public int RefreshCampaignStaRemainSecond;
		[JsonProperty ("RSR")]
		public int RefreshSingleRankingSta;
		[JsonProperty ("RSRR")]
		public int RefreshSingleRankingStaRemainSecond;
		[JsonProperty ("RC2")]
		public List<CharacterInfo> RefreshCharacters;
		[JsonProperty ("RI")]
		public List<ItemInfo> RefreshItems;

		[JsonProperty ("MH")]
		public SingleMusicHistInfo MusicHist;

		/// <summary>
		/// These RankInfo values never carry UID, because that field is ignored during
		/// serialization.
		/// </summary>
		[JsonProperty ("PMM")]
		public RankInfo PreMyMusicRank;
		[JsonProperty ("RMMR")]
		public RankInfo RecentMyMusicRank;
		[JsonProperty ("ML")]
		public List<RankInfo> MusicLeaderboard;
		[JsonProperty ("MLF")]
		public List<RankInfo> MusicLeaderboardFriend;

		[JsonProperty ("PMSR")]
		public RankInfo PreMyScoreRank;
		[JsonProperty ("RMSR")]
		public RankInfo RecentMyScoreRank;
		[JsonProperty ("SL")]
		public List<RankInfo> ScoreLeaderboard;
		[JsonProperty ("SLF")]
		public List<RankInfo> ScoreLeaderboardFriend;

		[JsonProperty ("PMPR")]
		public RankInfo PreMyPointRank;
		[JsonProperty ("RMPR")]
		public RankInfo RecentMyPointRank;
		[JsonProperty ("PL")]
		public List<RankInfo> PointLeaderboard;
		[JsonProperty ("PLF")]
		public List<RankInfo> PointLeaderboardFriend;
	}

	#endregion

	#region SingleMusicRankRequest, Response

	public class SingleMusicRankRequest : BaseRequest
	{
		[JsonProperty ("MGK")]
		public int MusicGroupKey;
		[JsonProperty ("MK")]
		public int MusicKey;
	}

	/// <summary>
	/// Reuses SingleLeaveNotify's keys "MH", "ML" and "MLF" for the same kinds of data, but sends
	/// one own rank under "MM".
	/// </summary>
	public class SingleMusicRankNotify : BaseNotify 
	{
		[JsonProperty ("MH")]
		public SingleMusicHistInfo MusicHist;
		[JsonProperty ("MM")]
		public RankInfo MyMusicRank;
		[JsonProperty ("ML")]
		public List<RankInfo> MusicLeaderboard;
		/// <summary>
		/// The key "MLF" matches SingleLeaveNotify's friend list, so JSON for that list reads the
		/// same way in both classes despite the different C# name.
		/// </summary>
		[JsonProperty ("MLF")]
		public List<RankInfo> MusicLeaderboardFreind;
	}

	#endregion
}
