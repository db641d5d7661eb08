/*
 * Defines flat data classes whose public int and string fields XmlSerializer fills from attributes
 * on XML elements, one class per element shape. Each field carries XmlAttribute with no name
 * given, so the serializer matches it to an attribute spelled exactly like the field, case
 * included, which makes Id and ID different names. The classes hold no methods and share no state,
 * so they can be loaded in any order. A missing attribute leaves an int at 0 and a string at null,
 * and text that does not parse as the field's type makes the whole Deserialize call throw.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    //属性表
    public class BaseEquip_Effect
    {
        /// <summary>
        /// Matching is case-sensitive, so a row written with an ID attribute instead of Id loads
        /// with this field left at 0 and raises no error.
        /// </summary>
        [XmlAttribute] //装备效果ID
        public int Id;
        [XmlAttribute] //强化时增加经验
        public int EquipEnchant;
        [XmlAttribute] //增加经验值
        public int EquipExp;
        [XmlAttribute] //总经验值
        public int EquipExpSum;
        /// <summary>
        /// The three option groups are separate fields rather than a collection. A fourth group
        /// would need three new fields and three new attributes in the data, and an absent group
        /// reads as type, ID and value all 0.
        /// </summary>
        [XmlAttribute] //属性1-类型
        public int OptionType1;
        [XmlAttribute] //属性1-ID
        public int OptionEffectID1;
        [XmlAttribute] //属性1-效果值
        public int OptionValue1;
        [XmlAttribute] //属性2-类型
        public int OptionType2;
        [XmlAttribute] //属性2-ID
        public int OptionEffectID2;
        [XmlAttribute] //属性2-效果值
        public int OptionValue2;
        [XmlAttribute] //属性3-类型
        public int OptionType3;
        [XmlAttribute] //属性3-ID
        public int OptionEffectID3;
        [XmlAttribute] //属性3-效果值
        public int OptionValue3;
    }

	//属性表
	public class BaseEquip_Mix
	{
		[XmlAttribute] //合成ID
		public int Id;
		[XmlAttribute] //合成结果组合ID
		public int EquipMixResultID;
		/// <summary>
		/// This is a whole-number field, so a value such as 12.5 in the data cannot parse as int
		/// and fails deserialization rather than being rounded.
		/// </summary>
		[XmlAttribute] //成功率(万分比)
		public int EquipMixResultRate;
	}

    //属性表
    public class BaseFail_Desc
    {
        [XmlAttribute] //失败原因
        public int FailID;
        [XmlAttribute] //失败详细信息ID
        public int FailSubId;
        [XmlAttribute] //优先级
        public int FailDescSort;
        /// <summary>
        /// If the attribute is left out, this field is null; if it is present but empty, it is an
        /// empty string, so the two cases reach callers differently.
        /// </summary>
        [XmlAttribute] //详细失败信息
        public string FailDesc;
    }

	//属性表
	public class BaseFree_Music
	{
		[XmlAttribute] //副本ID
		public int ID;
		[XmlAttribute] //歌曲表索引
		public int MusicList;
		[XmlAttribute] //1号位角色ID
		public int CharacterIdSlot1;
		[XmlAttribute] //2号位角色ID
		public int CharacterIdSlot2;
		[XmlAttribute] //3号位角色ID
		public int CharacterIdSlot3;
		[XmlAttribute] //4号位角色ID
		public int CharacterIdSlot4;
		/// <summary>
		/// The serializer matches this exact spelling. Renaming the field to follow the
		/// neighbouring slot fields changes the attribute name it expects, and existing data would
		/// then load as 0.
		/// </summary>
		[XmlAttribute] //5号位角色ID
		public int CharacterIdSlor5;
		[XmlAttribute] //角色等级
		public int CharacterLevel;
		[XmlAttribute] //角色技能等级
		public int CharacterSkillLevel;
		[XmlAttribute] //装备ID-1
		public int EquipItemIdSlot1;
		[XmlAttribute] //装备ID-2
		public int EquipItemIdSlot2;
		[XmlAttribute] //装备ID-3
		public int EquipItemIdSlot3;
		[XmlAttribute] //装备ID-4
		public int EquipItemIdSlot4;
		[XmlAttribute] //装备等级
		public int EquipItemEnchant;
		[XmlAttribute] //小窗口体验周数
		public int PlayValue;
	}

	//属性表
	public class BaseHardcore_Course_Desc
	{
		/// <summary>
		/// This is text here, while BaseHardcore_Course_Group declares a field of the same name as
		/// int. Comparing values between the two classes needs a conversion, and leading zeros or
		/// spaces survive only on this side.
		/// </summary>
		[XmlAttribute] //副本ID
		public string HardcoreCourseMusicGroupId;
		[XmlAttribute] //标题说明
		public string HardCoreTitleText;
		[XmlAttribute] //标题说明
		public string HardCoreTitleDesc;
		[XmlAttribute] //演奏者名称
		public string HardCoreSingerName;
	}

    //属性表
    public class BaseHardcore_Course_Group
    {
        [XmlAttribute] //副本ID
        public int HardcoreCourseMusicGroupId;
        [XmlAttribute] //歌曲代码
        public int MusicKey;
        [XmlAttribute] //封面图片
        public string CoverAsset;
    }

    //属性表
    public class BaseHardcore_Season
    {
        [XmlAttribute] //副本ID
        public int ID;
        [XmlAttribute] //分数重置天数
        public int MasterRankingScoreResetDay;
        /// <summary>
        /// The time is kept as raw text, and the serializer applies no date format check, so any
        /// string, including an empty one, is accepted.
        /// </summary>
        [XmlAttribute] //开始时间
        public string MasterRankingStartTime;
        [XmlAttribute] //结束时间
        public string MasterRankingEndTime;
        [XmlAttribute] //刷新周期
        public int MasterRankingRefreshPeriod;
    }

	//属性表
	public class BaseModebg
	{
		[XmlAttribute] //ID
		public int MusicGroupKey;
		[XmlAttribute] //图片标识
		public string OriginalFlag2;
		[XmlAttribute] //是否使用歌曲信息
		public int UseSongInfo;
	}

    //属性表
    public class BaseMonthlyreward
    {
        [XmlAttribute] //编号
        public int ID;
        [XmlAttribute] //月奖励类型
        public int MonthlyType;
        [XmlAttribute] //签到天数
        public int DayCount;
        [XmlAttribute] //奖励类型
        public int RewardType;
        [XmlAttribute] //奖励类型对应值
        public int RewardValue;
        [XmlAttribute] //礼品类型
        public int RewardGiftType;
        [XmlAttribute] //礼品类型对应值
        public int RewardGiftValue;
        [XmlAttribute] //奖品数量
        public int RewardCount;
        [XmlAttribute] //消息
        public string GiftText;
        [XmlAttribute] //礼物图片
        public string GiftAsset;
        [XmlAttribute] //礼品图片ID
        public string GiftAssetID;
    }

    //属性表
    public class BaseOnceitem_List
    {
        [XmlAttribute] //ID
        public int ID;
        [XmlAttribute] //道具效果值
        public int OnceItemEffect;
        [XmlAttribute] //购买的单次道具图标
        public string OnceItemIconAsset;
    }

    //属性表
    public class BaseOnceitem_Mode_List
    {
        [XmlAttribute] //序号
        public int ID;
        [XmlAttribute] //材料ID
        public int OnceItemSlotID;
        /// <summary>
        /// This class has two separate discount fields, OnceItemDiscountRate and
        /// OnceItemRechargeDiscountRate. Each is read from its own attribute and does not depend on
        /// the other.
        /// </summary>
        [XmlAttribute] //折扣率
        public int OnceItemDiscountRate;
        [XmlAttribute] //道具种类
        public int OnceItemID;
        [XmlAttribute] //费用类型
        public int OnceItemMoneyType;
        [XmlAttribute] //折扣率
        public int OnceItemRechargeDiscountRate;
        [XmlAttribute] //价格
        public int OnceItemMoneyValue;
    }

    //属性表
    public class BaseOnceitem_Random_Group
    {
        [XmlAttribute] //ID
        public int ID;
        [XmlAttribute] //道具类型
        public int OnceItemID;
        [XmlAttribute] //选中几率
        public int OnceItemRate;
    }

	//属性表
	public class BasePlayer_Level_Exp
	{
		[XmlAttribute] //等级
		public int Id;
		[XmlAttribute] //升级所需经验值
		public int Exp;
		[XmlAttribute] //总经验
		public int ExpSum;
		[XmlAttribute] //额外的分数buff
		public int ScoreBuff;
	}

	//属性表
	public class BaseProgresstext
	{
		[XmlAttribute] //级别
		public int Id;
		[XmlAttribute] //进度文本
		public string ProgressText;
	}

	//属性表
	public class BaseReward_Common
	{
		[XmlAttribute] //ID
		public int Id;
		[XmlAttribute] //收获类型
		public int RewardType;
		[XmlAttribute] //类型对应值
		public int RewardValue;
		[XmlAttribute] //收获数
		public int RewardCount;
	}

	//属性表
	public class BaseSchedule_Reward
	{
		[XmlAttribute] //ID
		public int ID;
		[XmlAttribute] //奖池类型
		public int ScheduleRewardType;
		[XmlAttribute] //增加时间（分）
		public int ScheduleRewardAddTimePeriod;
		[XmlAttribute] //最大累积时间
		public int ScheduleRewardMaxTime;
		[XmlAttribute] //最大累计金额
		public int ScheduleMaxRewardValue;
		[XmlAttribute] //幸运奖励概率
		public int LuckyBonusProb;
		[XmlAttribute] //幸运奖励金额
		public int LuckyBonusValue;
		[XmlAttribute] //行程类型
		public int ScheduleType;
	}

	//属性表
	public class BaseSchedule_Type_List
	{
		[XmlAttribute] //ID
		public int ID;
		[XmlAttribute] //角色星级
		public int CharGrade;
		[XmlAttribute] //行程类型
		public int ScheduleType;
		[XmlAttribute] //设置行程概率
		public int ScheduleTypeProb;
		[XmlAttribute] //头衔
		public string ScheduleTypeTitleDesc;
		/// <summary>
		/// This field is declared int, so the attribute must hold a number; putting display text in
		/// it makes deserialization throw.
		/// </summary>
		[XmlAttribute] //收获金币
		public int ScheduleGetGoldText;
		[XmlAttribute] //大奖！！还有第二份的好消息
		public int ScheduleGetGreatText;
		[XmlAttribute] //在想要用什么消遣时间呢？
		public int ScheduleNoGoldText;
	}

	//属性表
	public class BaseSingle_Reward_Group
	{
		[XmlAttribute] //ID
		public int ID;
		[XmlAttribute] //奖品类型
		public int RewardType;
		[XmlAttribute] //类型对应内容
		public int RewardValue;
		[XmlAttribute] //奖品数量
		public int RewardCount;
		[XmlAttribute] //概率
		public int Prob;
	}

	//属性表
	public class BaseSingle_Season
	{
		[XmlAttribute] //ID
		public int ID;
		[XmlAttribute] //表演结束天数
		public int SingleRankingScoreResetDay;
		/// <summary>
		/// Like the hardcore season times, this is raw text with no date validation on load.
		/// </summary>
		[XmlAttribute] //开始时
		public string SingleRankingStartTime;
		[XmlAttribute] //展示结束时间
		public string SingleRankingEndTime;
		[XmlAttribute] //刷新周期
		public int SingleRankingRefreshPeriod;
		[XmlAttribute] //歌曲排序周
		public int SongRankingRefreshPeriod;
	}

	//属性表
	public class BaseStage_Effect_Condition
	{
		[XmlAttribute] //原作描述ID
		public int Id;
		[XmlAttribute] //效果ID
		public int EffectId;
		[XmlAttribute] //状况1
		public int EffectCondition1;
		[XmlAttribute] //状况1值
		public int EffectConditionNum;
		[XmlAttribute] //状况2值
		public int EffectCondition2Num;
		/// <summary>
		/// Only integer rates can be stored here, and nothing in this class limits the value to a
		/// range.
		/// </summary>
		[XmlAttribute] //概率(%)
		public int EffectConditionRate;
		[XmlAttribute] //几次奏效
		public int EffectApplyNum;
		[XmlAttribute] //发生时间
		public int EffectConditionTime;
		[XmlAttribute] //描述
		public string EffectConditionDesc;
	}

    //属性表
    public class BaseStage_Play_Condition_Group
    {
        [XmlAttribute] //序号
        public int ID;
        [XmlAttribute] //满足对应任务的类型
        public int PlayConditionType;
        [XmlAttribute] //完成需要的数值
        public int PlayConditionValueMain;
        [XmlAttribute] //完成需要的数值
        public int PlayConditionValueSub;
        [XmlAttribute] //开启隐藏音符时的评价分
        public int HiddenOpenStarCount;
        [XmlAttribute] //任务详细信息文本
        public string PlayConditionDesc;
    }

    //属性表
    public class BaseRanking_Reward
    {
        [XmlAttribute] //奖品代码
        public int ID;
        /// <summary>
        /// Nothing in this class ties RankMin to RankMax, so if the data gives them in reverse
        /// order they load as given.
        /// </summary>
        [XmlAttribute] //发行范围1
        public int RankMin;
        [XmlAttribute] //发行范围2
        public int RankMax;
        [XmlAttribute] //奖品类型
        public int RewardType;
        [XmlAttribute] //对应类型值
        public int RewardValue;
        [XmlAttribute] //礼品类型
        public int RewardGiftType;
        [XmlAttribute] //对应礼物价值
        public int RewardGiftValue;
        [XmlAttribute] //回报数量
        public int RewardCount;
    }

	//属性表
	public class BaseStage_Clear_Condition
	{
		[XmlAttribute] //编号
		public int Id;
		[XmlAttribute] //清晰的条件
		public int ClearCondition;
		[XmlAttribute] //通关条件完成数量
		public int ClearConditionNum;
		[XmlAttribute] //任务详细信息文本
		public string ClearConditionDesc;
	}

	//属性表
	public class BaseStore_Soulshop
	{
		/// <summary>
		/// ID is all capitals in this class, so the attribute in the data must also be written ID.
		/// </summary>
		[XmlAttribute] //人物daeum
		public int ID;
		[XmlAttribute] //可以购买的货币种类
		public int SoulBuyType;
		[XmlAttribute] //可以购买的金额
		public int SoulBuyValue;
		[XmlAttribute] //灵魂代码
		public int SoulRateGroupKey;
	}
}
