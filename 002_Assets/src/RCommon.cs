/*
 * Declares the JSON message bodies of a request/notify protocol, serialized with Newtonsoft.Json.
 * Most operations come as a pair: a BaseRequest subclass carries the sender's input and a
 * BaseNotify subclass with the matching name carries the result, as with ItemCombineRequest and
 * ItemCombineNotify. Notifies embed the shared classes marked ProtocolMember, so one ItemInfo or
 * CharacterInfo shape serves login, equip, enchant and combine replies. Each field is bound to a
 * short key through JsonPropertyAttribute, so that key string, not the field name, is the wire
 * contract. A key missing from incoming JSON leaves the field at its default (0, false or null),
 * so list and object fields can arrive null.
 */
namespace RCommon
{
    /// <summary>
    /// A notify with no request class of its own name; it pairs a rank type under key "RT" with a
    /// list of entries under "LB".
    /// </summary>
    public class HardcoreRankTopNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RT")]
        public eRankType RankType;
        [Newtonsoft.Json.JsonPropertyAttribute("LB")]
        public System.Collections.Generic.List<RankInfo> Leaderboard;
    }
    /// <summary>
    /// Reward lines are sent inside InducementPopupNotify. Newtonsoft builds them through the
    /// public parameterless constructor and then fills each key that is present. The six-argument
    /// constructor is for building a reward in code.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class RewardInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public eRewardType RewardType;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public int RewardValue;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public int RewardCount;
        [Newtonsoft.Json.JsonPropertyAttribute("D")]
        public long Srl;
        /// <summary>
        /// BeforeCount and AfterCount are stored exactly as given, next to RewardCount. No code
        /// here derives one of the three from the others or checks them against each other.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("E")]
        public int BeforeCount;
        [Newtonsoft.Json.JsonPropertyAttribute("F")]
        public int AfterCount;
        public RewardInfo()
        {
        }
        /// <summary>
        /// Arguments map by position to keys A through F: type to "A", value to "B", count to "C",
        /// srl to "D", before_count to "E" and after_count to "F". Several of them are ints, so
        /// swapping two of those still compiles but puts the values under the wrong keys on the
        /// wire.
        /// </summary>
        public RewardInfo(eRewardType type, int value, int count, long srl, int before_count, int after_count)
        {
            RewardType = type;
            RewardValue = value;
            RewardCount = count;
            Srl = srl;
            BeforeCount = before_count;
            AfterCount = after_count;
        }
    }
    /// <summary>
    /// Sends a single popup type under key "A". The counterpart InducementPopupNotify answers with
    /// a list of RewardInfo.
    /// </summary>
    public class InducementPopupRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public eIndecementType Type;
    }
    public class InducementPopupNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public System.Collections.Generic.List<RewardInfo> Rewards;
    }
    /// <summary>
    /// Names the two items to combine by long serial, the same type as ItemInfo.ItemSrl. The notify
    /// has a delete serial matching each of these fields, plus one refreshed ItemInfo.
    /// </summary>
    public class ItemCombineRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("CIM")]
        public long CombineItemMain;
        [Newtonsoft.Json.JsonPropertyAttribute("CIS")]
        public long CombineItemSecond;
    }
    /// <summary>
    /// The key "DII" belongs to DeleteItemMain, and "DIS" to DeleteItemSecond. Anything that reads
    /// this JSON by key must use these exact strings, whatever the field names suggest.
    /// </summary>
    public class ItemCombineNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RII")]
        public ItemInfo RefreshItemInfo;
        [Newtonsoft.Json.JsonPropertyAttribute("DII")]
        public long DeleteItemMain;
        [Newtonsoft.Json.JsonPropertyAttribute("DIS")]
        public long DeleteItemSecond;
        [Newtonsoft.Json.JsonPropertyAttribute("RG")]
        public int RefreshGold;
    }
    /// <summary>
    /// Names one target item serial plus any number of material serials under "MA". The class puts
    /// no limit on the list's length or content, and an empty or absent list can be sent.
    /// </summary>
    public class ItemEnchantRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("IS")]
        public long ItemSrl;
        [Newtonsoft.Json.JsonPropertyAttribute("MA")]
        public System.Collections.Generic.List<long> Materials;
    }
    /// <summary>
    /// Uses "RII" and "RG" for the same field names as ItemCombineNotify. "DI" holds a list of
    /// deleted serials here, the same key and type that ItemSaleNotify uses.
    /// </summary>
    public class ItemEnchantNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RII")]
        public ItemInfo RefreshItemInfo;
        [Newtonsoft.Json.JsonPropertyAttribute("DI")]
        public System.Collections.Generic.List<long> DeleteItems;
        [Newtonsoft.Json.JsonPropertyAttribute("RG")]
        public int RefreshGold;
    }
    /// <summary>
    /// Names a character by serial, a slot as an int and an item serial. PresetCharacterInfo and
    /// ScheduleInfo carry their slots as bytes, so slot values are not range-limited the same way
    /// across classes.
    /// </summary>
    public class ItemEquipRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("CS")]
        public long CharacterSrl;
        [Newtonsoft.Json.JsonPropertyAttribute("SL")]
        public int Slot;
        [Newtonsoft.Json.JsonPropertyAttribute("IS")]
        public long ItemSrl;
    }
    /// <summary>
    /// Has the same two fields and keys as ItemUnEquipNotify. The JSON of the two cannot be told
    /// apart by its content alone, only by the message type it is handled as.
    /// </summary>
    public class ItemEquipNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RCI")]
        public CharacterInfo RefreshCharacterInfo;
        [Newtonsoft.Json.JsonPropertyAttribute("RII")]
        public ItemInfo RefreshItemInfo;
    }
    /// <summary>
    /// Sends only a list of item serials. The reply returns the gold value and the deleted serials,
    /// whose keys appear in a different order, which JSON object parsing ignores.
    /// </summary>
    public class ItemSaleRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SI")]
        public System.Collections.Generic.List<long> SaleItems;
    }
    public class ItemSaleNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RG")]
        public int RefreshGold;
        [Newtonsoft.Json.JsonPropertyAttribute("DI")]
        public System.Collections.Generic.List<long> DeleteItems;
    }
    /// <summary>
    /// Carries no item serial, unlike ItemEquipRequest: the character serial and the slot are its
    /// only inputs.
    /// </summary>
    public class ItemUnEquipRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("CS")]
        public long CharacterSrl;
        [Newtonsoft.Json.JsonPropertyAttribute("SL")]
        public int Slot;
    }
    public class ItemUnEquipNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RCI")]
        public CharacterInfo RefreshCharacterInfo;
        [Newtonsoft.Json.JsonPropertyAttribute("RII")]
        public ItemInfo RefreshItemInfo;
    }
    /// <summary>
    /// Declares no fields, so anything sent with it comes from BaseRequest.
    /// </summary>
    public class LevelRewardRequest : ZenvoNia.Common.BaseRequest
    {
    }
    /// <summary>
    /// The step is sent under key "A" here. UserInfo has a field named LevelRewardStep, but it uses
    /// the key "EA" there.
    /// </summary>
    public class LevelRewardNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public int RefreshLevelRewardStep;
    }
    /// <summary>
    /// Carries the login inputs. Friend is a full FriendInfo and stays null when key "E" is absent.
    /// The field name IsChanegeProfileImg is spelled as it stands, under key "F".
    /// </summary>
    public class LoginRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public string Nick;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public eLoginMode LoginMode;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public eOSType OSType;
        [Newtonsoft.Json.JsonPropertyAttribute("D")]
        public string DeviceID;
        [Newtonsoft.Json.JsonPropertyAttribute("E")]
        public FriendInfo Friend;
        [Newtonsoft.Json.JsonPropertyAttribute("F")]
        public bool IsChanegeProfileImg;
    }
    /// <summary>
    /// Account snapshot sent inside LoginNotify under key "A". Its keys run A to Z and then AA to
    /// AL, with "EA" placed after "E". Newtonsoft refuses a contract in which two members claim the
    /// same name, so any added field needs a key not yet used in this class.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class UserInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public long Uid;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public string ProfileID;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public string ProfileImg;
        [Newtonsoft.Json.JsonPropertyAttribute("D")]
        public string Nick;
        [Newtonsoft.Json.JsonPropertyAttribute("E")]
        public int Level;
        [Newtonsoft.Json.JsonPropertyAttribute("EA")]
        public int LevelRewardStep;
        [Newtonsoft.Json.JsonPropertyAttribute("F")]
        public int Exp;
        [Newtonsoft.Json.JsonPropertyAttribute("G")]
        public int Cash;
        [Newtonsoft.Json.JsonPropertyAttribute("H")]
        public int Gold;
        [Newtonsoft.Json.JsonPropertyAttribute("I")]
        public int Honor;
        /// <summary>
        /// Several counters from here on sit next to a companion int named RemainSecond or Refresh.
        /// They are independent fields: the class keeps no link between a counter and its
        /// companion.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("J")]
        public int CampaignSta;
        [Newtonsoft.Json.JsonPropertyAttribute("K")]
        public int CampaignStaRemainSecond;
        [Newtonsoft.Json.JsonPropertyAttribute("L")]
        public int SingleRankingSta;
        [Newtonsoft.Json.JsonPropertyAttribute("M")]
        public int SingleRankingStaRemainSecond;
        [Newtonsoft.Json.JsonPropertyAttribute("N")]
        public int HardcorePlayRemainCnt;
        [Newtonsoft.Json.JsonPropertyAttribute("O")]
        public int RadioSta;
        [Newtonsoft.Json.JsonPropertyAttribute("P")]
        public int RadioStaRefresh;
        [Newtonsoft.Json.JsonPropertyAttribute("Q")]
        public int PVPSta;
        [Newtonsoft.Json.JsonPropertyAttribute("R")]
        public int PVPStaRefresh;
        [Newtonsoft.Json.JsonPropertyAttribute("S")]
        public int ClubMixSta;
        [Newtonsoft.Json.JsonPropertyAttribute("T")]
        public int ClubMixStaRefresh;
        [Newtonsoft.Json.JsonPropertyAttribute("U")]
        public int SkillPoint;
        [Newtonsoft.Json.JsonPropertyAttribute("V")]
        public int SkillPointRemainSecond;
        [Newtonsoft.Json.JsonPropertyAttribute("W")]
        public int FreeGachaRemainTime;
        [Newtonsoft.Json.JsonPropertyAttribute("X")]
        public int FreeGachaCount;
        [Newtonsoft.Json.JsonPropertyAttribute("Y")]
        public int FreeGachaUseRemainTime;
        [Newtonsoft.Json.JsonPropertyAttribute("Z")]
        public int FreeGachaSpecialCount;
        [Newtonsoft.Json.JsonPropertyAttribute("AA")]
        public int FreeGachaSpecialUseRemainTime;
        [Newtonsoft.Json.JsonPropertyAttribute("AB")]
        public int GachaTicketCount;
        [Newtonsoft.Json.JsonPropertyAttribute("AC")]
        public int GachaSpecialTicketCount;
        [Newtonsoft.Json.JsonPropertyAttribute("AD")]
        public int ItemSlotGrade;
        /// <summary>
        /// AllowNotify and AllowMyInfo are bytes, not bools, so they travel as numbers that must
        /// fit in 0 to 255.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AE")]
        public byte AllowNotify;
        [Newtonsoft.Json.JsonPropertyAttribute("AF")]
        public byte AllowMyInfo;
        [Newtonsoft.Json.JsonPropertyAttribute("AG")]
        public int TutorialStep;
        /// <summary>
        /// A list of ints, which is null when key "AH" is absent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AH")]
        public System.Collections.Generic.List<int> InducementPopups;
        [Newtonsoft.Json.JsonPropertyAttribute("AI")]
        public int ShowcaseSta;
        [Newtonsoft.Json.JsonPropertyAttribute("AJ")]
        public int ShowcaseStaRemainSecond;
        [Newtonsoft.Json.JsonPropertyAttribute("AK")]
        public int VipGrade;
        [Newtonsoft.Json.JsonPropertyAttribute("AL")]
        public int VipPoint;
    }
    /// <summary>
    /// A character is identified by a long CharacterSrl and carries an int CharacterKey beside it.
    /// ItemEquip1 to ItemEquip4 are longs, the same type as ItemInfo.ItemSrl.
    /// ItemInfo.EquipCharacterSrl holds the same type as CharacterSrl, so the equip link can be
    /// expressed from both sides.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class CharacterInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("CS")]
        public long CharacterSrl;
        [Newtonsoft.Json.JsonPropertyAttribute("CK")]
        public int CharacterKey;
        [Newtonsoft.Json.JsonPropertyAttribute("NA")]
        public string Name;
        [Newtonsoft.Json.JsonPropertyAttribute("LE")]
        public int Level;
        [Newtonsoft.Json.JsonPropertyAttribute("EX")]
        public int Exp;
        [Newtonsoft.Json.JsonPropertyAttribute("GR")]
        public int Grade;
        [Newtonsoft.Json.JsonPropertyAttribute("SO")]
        public int Soul;
        [Newtonsoft.Json.JsonPropertyAttribute("RD")]
        public int RegDate;
        /// <summary>
        /// SkillGrade is a byte (0 to 255), while Grade above it is an int.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SG")]
        public byte SkillGrade;
        [Newtonsoft.Json.JsonPropertyAttribute("I1")]
        public long ItemEquip1;
        [Newtonsoft.Json.JsonPropertyAttribute("I2")]
        public long ItemEquip2;
        [Newtonsoft.Json.JsonPropertyAttribute("I3")]
        public long ItemEquip3;
        [Newtonsoft.Json.JsonPropertyAttribute("I4")]
        public long ItemEquip4;
        /// <summary>
        /// Costume is a single int under key "CO", and Costumes is a separate list under key "COS".
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("CO")]
        public int Costume;
        [Newtonsoft.Json.JsonPropertyAttribute("COS")]
        public System.Collections.Generic.List<int> Costumes;
    }
    /// <summary>
    /// Holds a byte slot plus five long character references, one more reference than the four
    /// equip fields of CharacterInfo.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class PresetCharacterInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SL")]
        public byte Slot;
        [Newtonsoft.Json.JsonPropertyAttribute("C1")]
        public long CharacterEquip1;
        [Newtonsoft.Json.JsonPropertyAttribute("C2")]
        public long CharacterEquip2;
        [Newtonsoft.Json.JsonPropertyAttribute("C3")]
        public long CharacterEquip3;
        [Newtonsoft.Json.JsonPropertyAttribute("C4")]
        public long CharacterEquip4;
        [Newtonsoft.Json.JsonPropertyAttribute("C5")]
        public long CharacterEquip5;
    }
    /// <summary>
    /// Grade and Enchant are bytes, so both must stay within 0 to 255 on the wire.
    /// EquipCharacterSrl is a long like CharacterInfo.CharacterSrl.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class ItemInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("IS")]
        public long ItemSrl;
        [Newtonsoft.Json.JsonPropertyAttribute("IK")]
        public int ItemKey;
        [Newtonsoft.Json.JsonPropertyAttribute("NA")]
        public string Name;
        [Newtonsoft.Json.JsonPropertyAttribute("RD")]
        public int RegDate;
        [Newtonsoft.Json.JsonPropertyAttribute("GR")]
        public byte Grade;
        [Newtonsoft.Json.JsonPropertyAttribute("EN")]
        public byte Enchant;
        [Newtonsoft.Json.JsonPropertyAttribute("EX")]
        public int Exp;
        [Newtonsoft.Json.JsonPropertyAttribute("ECS")]
        public long EquipCharacterSrl;
    }
    /// <summary>
    /// Shares the keys "EMK", "RC" and "IL" with SingleRankInfo. SingleRankInfo has the same fields
    /// minus CampaignStep and EnterStageKey.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class CampaignInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("CS")]
        public int CampaignStep;
        [Newtonsoft.Json.JsonPropertyAttribute("ESK")]
        public int EnterStageKey;
        [Newtonsoft.Json.JsonPropertyAttribute("EMK")]
        public int EnterMusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("RC")]
        public int RewardCount;
        [Newtonsoft.Json.JsonPropertyAttribute("IL")]
        public bool IsLeave;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class SingleRankInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("EMK")]
        public int EnterMusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("RC")]
        public int RewardCount;
        [Newtonsoft.Json.JsonPropertyAttribute("IL")]
        public bool IsLeave;
    }
    /// <summary>
    /// Has the same field names as PointMatchInfo, but three keys differ: "EDK" versus "ED", "EMK"
    /// versus "EM", and "LS" versus "LP" for LeagueScore versus LeaguePoint. JSON written for one
    /// class does not fill those fields of the other.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class ScoreMatchInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RA")]
        public int Rank;
        [Newtonsoft.Json.JsonPropertyAttribute("LE")]
        public int League;
        [Newtonsoft.Json.JsonPropertyAttribute("LS")]
        public int LeagueScore;
        [Newtonsoft.Json.JsonPropertyAttribute("TH")]
        public int Thumbnail;
        [Newtonsoft.Json.JsonPropertyAttribute("EDK")]
        public int EnterDayKey;
        /// <summary>
        /// EnterMusicKey is a list here, but a single int under the same key "EMK" in CampaignInfo
        /// and SingleRankInfo.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("EMK")]
        public System.Collections.Generic.List<int> EnterMusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("MA")]
        public int MusicAttribute;
        [Newtonsoft.Json.JsonPropertyAttribute("RC")]
        public int RewardCount;
        [Newtonsoft.Json.JsonPropertyAttribute("IL")]
        public bool IsLeave;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class PointMatchInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RA")]
        public int Rank;
        [Newtonsoft.Json.JsonPropertyAttribute("LE")]
        public int League;
        [Newtonsoft.Json.JsonPropertyAttribute("LP")]
        public int LeaguePoint;
        [Newtonsoft.Json.JsonPropertyAttribute("TH")]
        public int Thumbnail;
        [Newtonsoft.Json.JsonPropertyAttribute("ED")]
        public int EnterDayKey;
        [Newtonsoft.Json.JsonPropertyAttribute("EM")]
        public System.Collections.Generic.List<int> EnterMusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("MA")]
        public int MusicAttribute;
        [Newtonsoft.Json.JsonPropertyAttribute("RC")]
        public int RewardCount;
        [Newtonsoft.Json.JsonPropertyAttribute("IL")]
        public bool IsLeave;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class ActInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("AK")]
        public int ActKey;
        [Newtonsoft.Json.JsonPropertyAttribute("IC")]
        public bool IsClear;
        [Newtonsoft.Json.JsonPropertyAttribute("RSC")]
        public int RewardStarCount;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class StageInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SK")]
        public int StageKey;
        [Newtonsoft.Json.JsonPropertyAttribute("SC")]
        public int StarCount;
        [Newtonsoft.Json.JsonPropertyAttribute("MGK")]
        public int MusicGroupKey;
        [Newtonsoft.Json.JsonPropertyAttribute("CC")]
        public int ClearCount;
        [Newtonsoft.Json.JsonPropertyAttribute("IAC")]
        public bool IsAllCombo;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class MusicInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("MK")]
        public int MusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("SC")]
        public int Score;
    }
    /// <summary>
    /// Holds per-music-group history: a score, an all-combo flag and three counters.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class SingleMusicHistInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("MG")]
        public int MusicGroup;
        [Newtonsoft.Json.JsonPropertyAttribute("SC")]
        public int Score;
        [Newtonsoft.Json.JsonPropertyAttribute("AC")]
        public bool AllCombo;
        [Newtonsoft.Json.JsonPropertyAttribute("GCN")]
        public int GoldCnt;
        [Newtonsoft.Json.JsonPropertyAttribute("SCN")]
        public int SilverCnt;
        [Newtonsoft.Json.JsonPropertyAttribute("BCN")]
        public int BronzeCnt;
        /// <summary>
        /// Newtonsoft calls this constructor first and then overwrites only the keys that are
        /// present. Any missing key therefore reads as the zero or false set here.
        /// </summary>
        public SingleMusicHistInfo()
        {
            this.MusicGroup = 0;
            this.Score = 0;
            this.AllCombo = false;
            this.GoldCnt = 0;
            this.SilverCnt = 0;
            this.BronzeCnt = 0;
        }
    }
    /// <summary>
    /// Has the same keys as SinglePointHistInfo, plus a SeasonNum under "SN".
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class SingleHistInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SN")]
        public int SeasonNum;
        [Newtonsoft.Json.JsonPropertyAttribute("RA")]
        public int Rank;
        [Newtonsoft.Json.JsonPropertyAttribute("SC")]
        public int Score;
        [Newtonsoft.Json.JsonPropertyAttribute("RE")]
        public int Reward;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class SinglePointHistInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("RA")]
        public int Rank;
        [Newtonsoft.Json.JsonPropertyAttribute("SC")]
        public int Score;
        [Newtonsoft.Json.JsonPropertyAttribute("RE")]
        public int Reward;
    }
    /// <summary>
    /// ProfileId and Nick are strings and are null when their keys are absent.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class HardcoreHistInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SE")]
        public int Season;
        [Newtonsoft.Json.JsonPropertyAttribute("RA")]
        public int Rank;
        [Newtonsoft.Json.JsonPropertyAttribute("CK")]
        public int CourseKey;
        [Newtonsoft.Json.JsonPropertyAttribute("PID")]
        public string ProfileId;
        [Newtonsoft.Json.JsonPropertyAttribute("NI")]
        public string Nick;
    }
    /// <summary>
    /// Uses exactly the same keys and types as PointMatchMusicInfo, so unlike ScoreMatchInfo and
    /// PointMatchInfo, the JSON of these two is interchangeable.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class ScoreMatchMusicInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("DK")]
        public int DayKey;
        [Newtonsoft.Json.JsonPropertyAttribute("MK")]
        public System.Collections.Generic.List<int> MusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("MA")]
        public int MusicAttribute;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class PointMatchMusicInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("DK")]
        public int DayKey;
        [Newtonsoft.Json.JsonPropertyAttribute("MK")]
        public System.Collections.Generic.List<int> MusicKey;
        [Newtonsoft.Json.JsonPropertyAttribute("MA")]
        public int MusicAttribute;
    }
    /// <summary>
    /// Key "LSN" maps to CampaignStep here. StaminaOnOff is an int rather than a bool. The time
    /// fields are plain ints.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class FriendListInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("UID")]
        public long UID;
        [Newtonsoft.Json.JsonPropertyAttribute("PID")]
        public string ProfileID;
        [Newtonsoft.Json.JsonPropertyAttribute("SO")]
        public int StaminaOnOff;
        [Newtonsoft.Json.JsonPropertyAttribute("LLT")]
        public int LastLoginTime;
        [Newtonsoft.Json.JsonPropertyAttribute("GSR")]
        public int GiftSendLastTime;
        [Newtonsoft.Json.JsonPropertyAttribute("BSR")]
        public int BoastSendLastTime;
        [Newtonsoft.Json.JsonPropertyAttribute("ILT")]
        public int InviteLastTime;
        [Newtonsoft.Json.JsonPropertyAttribute("LSN")]
        public int CampaignStep;
        [Newtonsoft.Json.JsonPropertyAttribute("CCT")]
        public int CampaignClearTime;
    }
    /// <summary>
    /// Travels in both directions: in LoginRequest under key "E" and in LoginNotify under key "I".
    /// FriendList is null when key "FL" is absent.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class FriendInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("PID")]
        public string MyProfileID;
        [Newtonsoft.Json.JsonPropertyAttribute("PIM")]
        public string MyProfileImg;
        [Newtonsoft.Json.JsonPropertyAttribute("SO")]
        public int StaminaOnOff;
        [Newtonsoft.Json.JsonPropertyAttribute("LLT")]
        public int LastLoginTime;
        [Newtonsoft.Json.JsonPropertyAttribute("IC")]
        public int InviteCount;
        [Newtonsoft.Json.JsonPropertyAttribute("DMC")]
        public int DaillyMessageCount;
        [Newtonsoft.Json.JsonPropertyAttribute("DBC")]
        public int DaillyBoastCount;
        [Newtonsoft.Json.JsonPropertyAttribute("FL")]
        public System.Collections.Generic.List<FriendListInfo> FriendList;
        /// <summary>
        /// DailyRefreshDate is sent under key "H".
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("H")]
        public int DailyRefreshDate;
    }
    /// <summary>
    /// Ties a byte slot and a character serial to a schedule key, with the elapsed seconds as an
    /// int.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class ScheduleInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SL")]
        public byte Slot;
        [Newtonsoft.Json.JsonPropertyAttribute("CS")]
        public long CharacterSrl;
        [Newtonsoft.Json.JsonPropertyAttribute("SK")]
        public int ScheduleKey;
        [Newtonsoft.Json.JsonPropertyAttribute("ES")]
        public int ElapseSecond;
    }
    /// <summary>
    /// Holds a single SuperOnceItem value plus a list of key/count pairs. The class does not merge
    /// entries that repeat the same OnceItemKey.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class OnceItemInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("SOI")]
        public int SuperOnceItem;
        [Newtonsoft.Json.JsonPropertyAttribute("OIC")]
        public System.Collections.Generic.List<OnceItemCountInfo> OnceItemCounts;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class OnceItemCountInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("OIK")]
        public int OnceItemKey;
        [Newtonsoft.Json.JsonPropertyAttribute("CO")]
        public int Count;
    }
    /// <summary>
    /// AttendanceType is a plain int here, not an enum.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class AttendanceInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public int AttendanceType;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public int AttendanceRewardStep;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public int AttendanceStackCount;
        [Newtonsoft.Json.JsonPropertyAttribute("D")]
        public int AttendanceTotalCount;
        [Newtonsoft.Json.JsonPropertyAttribute("E")]
        public bool IsReward;
    }
    /// <summary>
    /// RegDate and EndDate are plain ints, with no date type enforced.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class StoreMusicInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public int MusicGroupKey;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public int RegDate;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public int EndDate;
    }
    /// <summary>
    /// EventName and SubName are strings that may be null, paired with a Count.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class EventInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public string EventName;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public string SubName;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public int Count;
    }
    [ZenvoNia.Common.ProtocolMember()]
    public class ShowcaseInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public int Season;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public int BestFloor;
    }
    /// <summary>
    /// Holds a period key and the remaining days as ints.
    /// </summary>
    [ZenvoNia.Common.ProtocolMember()]
    public class StorePeriodInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public int PeriodKey;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public int RemainDay;
    }
    /// <summary>
    /// Bundles the state sent at login. TutorialStep is sent here under key "M" and also inside
    /// UserInfo under key "AG". The two are separate fields, and nothing here keeps them equal.
    /// </summary>
    public class LoginNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("A")]
        public UserInfo User;
        [Newtonsoft.Json.JsonPropertyAttribute("B")]
        public System.Collections.Generic.List<CharacterInfo> Characters;
        [Newtonsoft.Json.JsonPropertyAttribute("C")]
        public System.Collections.Generic.List<PresetCharacterInfo> PresetCharacters;
        [Newtonsoft.Json.JsonPropertyAttribute("D")]
        public System.Collections.Generic.List<ItemInfo> Items;
        [Newtonsoft.Json.JsonPropertyAttribute("E")]
        public CampaignInfo Campaign;
        [Newtonsoft.Json.JsonPropertyAttribute("F")]
        public System.Collections.Generic.List<ActInfo> Acts;
        [Newtonsoft.Json.JsonPropertyAttribute("G")]
        public System.Collections.Generic.List<StageInfo> Stages;
        [Newtonsoft.Json.JsonPropertyAttribute("H")]
        public System.Collections.Generic.List<MusicInfo> Musics;
        [Newtonsoft.Json.JsonPropertyAttribute("I")]
        public FriendInfo Friend;
        [Newtonsoft.Json.JsonPropertyAttribute("J")]
        public System.Collections.Generic.List<int> StoreEventBoughts;
        [Newtonsoft.Json.JsonPropertyAttribute("K")]
        public System.Collections.Generic.List<ScheduleInfo> Schedules;
        [Newtonsoft.Json.JsonPropertyAttribute("L")]
        public AttendanceInfo Attendance;
        [Newtonsoft.Json.JsonPropertyAttribute("M")]
        public int TutorialStep;
        [Newtonsoft.Json.JsonPropertyAttribute("N")]
        public int SingleRankingRemainTime;
        [Newtonsoft.Json.JsonPropertyAttribute("O")]
        public System.Collections.Generic.List<StoreMusicInfo> StoreMusics;
        /// <summary>
        /// Typed as DailyChallengeResultInfo and null when key "P" is absent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("P")]
        public DailyChallengeResultInfo PreLeagueResult;
        [Newtonsoft.Json.JsonPropertyAttribute("Q")]
        public System.Collections.Generic.List<EventInfo> Events;
        [Newtonsoft.Json.JsonPropertyAttribute("R")]
        public eLeagueType DailyChallengeLeagueType;
        [Newtonsoft.Json.JsonPropertyAttribute("S")]
        public ShowcaseInfo Showcase;
        [Newtonsoft.Json.JsonPropertyAttribute("T")]
        public System.Collections.Generic.List<StorePeriodInfo> Periods;
    }
    /// <summary>
    /// Declares no fields, so anything sent with it comes from BaseRequest.
    /// </summary>
    public class ModeInfoChallengeRankRequest : ZenvoNia.Common.BaseRequest
    {
    }
    /// <summary>
    /// Sends a top-level DayKey, while each ScoreMatchMusicInfo in ScoreMatchMusicList carries its
    /// own DayKey under "DK". The two levels are independent fields.
    /// </summary>
    public class ModeInfoChallengeRankNotify : ZenvoNia.Common.BaseNotify
    {
        [Newtonsoft.Json.JsonPropertyAttribute("DK")]
        public int DayKey;
        [Newtonsoft.Json.JsonPropertyAttribute("SMML")]
        public System.Collections.Generic.List<ScoreMatchMusicInfo> ScoreMatchMusicList;
        [Newtonsoft.Json.JsonPropertyAttribute("SM")]
        public ScoreMatchInfo ScoreMatch;
        [Newtonsoft.Json.JsonPropertyAttribute("SMM")]
        public System.Collections.Generic.List<ScoreMatchRankInfo> ScoreMatchMusics;
        [Newtonsoft.Json.JsonPropertyAttribute("SMRT")]
        public int ScoreMatchRemainTime;
    }
    /// <summary>
    /// Carries a single flag under key "I", which reads as false when the key is absent.
    /// </summary>
    public class ModeInfoSingleRankRequest : ZenvoNia.Common.BaseRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("I")]
        public bool IsSimple;
    }
}
