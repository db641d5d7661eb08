/*
 * Defines more XmlSerializer data classes, each a set of public fields filled from same-named XML
 * attributes, with no methods or shared state. Besides int and string, some fields are float,
 * which the serializer reads with culture-independent rules, so decimals in the data use a dot
 * whatever the device locale. Names are matched exactly, so the uneven casing and suffixes across
 * fields are part of the data format. Absent attributes leave defaults of 0, 0.0 or null, and a
 * value of the wrong type fails the whole load.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    //属性表
    public class BaseCharacter
    {
        /// <summary>
        /// The field is spelled Id here, while BaseWeekly_Reward_Group below uses ID, and each
        /// class's data must follow its own spelling.
        /// </summary>
        [XmlAttribute] //角色代码
        public int Id;
        [XmlAttribute] //角色组
        public int CharGroup;
        [XmlAttribute] //图标图片
        public string Asset;
        [XmlAttribute] //角色图片
        public string Icon;
        [XmlAttribute] //角色图片
        public string SoulIcon;
        [XmlAttribute] //角色名称
        public string Name;
        [XmlAttribute] //是否有免费的双人组队角色
        public int CharSDFlag;
        [XmlAttribute] //最大等级
        public int MaxLv;
        [XmlAttribute] //灵魂数量
        public int CharSoulCount;
        [XmlAttribute] //角色级别效果组
        public int LevelEffectKey;
        /// <summary>
        /// GradeMin and GradeMax are loaded independently, and no check here keeps GradeMin at or
        /// below GradeMax.
        /// </summary>
        [XmlAttribute] //角色星级
        public int GradeMin;
        [XmlAttribute] //角色星级
        public int GradeMax;
        [XmlAttribute] //效果组
        public int GradeEffectKey;
        [XmlAttribute] //灵魂拥有数量
        public int SoulNumKey;
        [XmlAttribute] //角色技能ID
        public int SkillId;
        [XmlAttribute] //技能解锁级别
        public int SkillUnlock;
        [XmlAttribute] //能否获得
        public int WhereGetFlag;

    }

    //属性表
    public class BaseWeekly_Reward_Group
    {
        [XmlAttribute] //ID
        public int ID;
        [XmlAttribute] //清晰的评价
        public int ClearGrade;
        [XmlAttribute] //查看奖励类型
        public int RewardType;
        [XmlAttribute] //类型对应值
        public int RewardValue;
        [XmlAttribute] //奖品数量
        public int RewardCount;

    }

	//属性表
	public class BaseWeekly_League_Reward
	{
		[XmlAttribute] //宣传顺序
		public int ID;
		[XmlAttribute] //每周排名
		public int RankReward;
		[XmlAttribute] //奖品类型
		public int RewardType;
		[XmlAttribute] //礼品类型
		public int RewardGiftType;
		[XmlAttribute] //对应礼物价值
		public int RewardGiftValue;
		[XmlAttribute] //金额或装备代码等
		public int RewardValue;
		[XmlAttribute] //回报数量
		public int RewardCount;
	}

    //属性表
    public class BaseIngame_Config
    {
        /// <summary>
        /// The key is text here, unlike most Id fields in these classes, and the value beside it is
        /// int, so a configuration entry cannot carry a fraction or text.
        /// </summary>
        [XmlAttribute] //游戏配置ID
        public string Id;
        [XmlAttribute] //游戏配置值
        public int IngameConfigValue;
    }

	//属性表
	public class BaseFriends_Invite_Reward
	{
		[XmlAttribute] //ID
		public int Id;
		[XmlAttribute] //每月邀请次数
		public int InviteCount;
		[XmlAttribute] //可以重复的类型
		public int InviteRewardRepeat;
		[XmlAttribute] //礼品类型
		public int InviteRewardGiftType;
		[XmlAttribute] //礼品类型值
		public int InviteRewardGiftValue;
		[XmlAttribute] //礼品个数
		public int InviteRewardGiftCount;
		[XmlAttribute] //POPUP标题
		public string InviteRewardGiftTitle;
		[XmlAttribute] //popup详细信息
		public string InviteRewardGiftDesc;
	}

	//属性表
	public class BaseTeam_Skill_Effect
	{
		[XmlAttribute] //原作描述ID
		public int Id;
		[XmlAttribute] //效果ID
		public int SkillEffectID;
		[XmlAttribute] //技术效果类型
		public int SkillType;
		[XmlAttribute] //技术效果值
		public int SkillValue;
		/// <summary>
		/// The numeric suffixes differ between these three fields and are part of each attribute
		/// name, so the data must use SkillEffectID2, SkillType3 and SkillValue4 as written.
		/// </summary>
		[XmlAttribute] //技术效果ID2
		public int SkillEffectID2;
		[XmlAttribute] //技术效果类型3
		public int SkillType3;
		[XmlAttribute] //技术效果值4
		public int SkillValue4;
		[XmlAttribute] //详细描述
		public string SkillDesc;
	}

    //属性表
    public class BaseStage
    {
        [XmlAttribute] //编号
        public int ID;
        [XmlAttribute] //区域名称
        public string StageDesc;
        [XmlAttribute] //区域详细描述
        public string StageDescDetail;
        [XmlAttribute] //区域代码
        public int ActKey;
        [XmlAttribute] //种类
        public int StageType;
        [XmlAttribute] //先行区域代码
        public int BeforeStageKeyMain;
        [XmlAttribute] //先行区域代码（可选）
        public int BeforeStageKeySub;
        [XmlAttribute] //显示隐藏路线的信息（最初的状态）
        public int HiddenRouteBefore;
        [XmlAttribute] //隐藏路线信息（通关后）
        public int HiddenRouteAfter;
        [XmlAttribute] //音乐集代码
        public int StageMusicGroupKey;
        [XmlAttribute] //最初歌单的代码
        public int FirstMusicKey;
        [XmlAttribute] //必要体力
        public int NeedStamina;
        [XmlAttribute] //角色奖励经验
        public int RewardCharacterExp;
        [XmlAttribute] //奖励经验值
        public int RewardExp;
        [XmlAttribute] //奖励道具代码
        public int RewardItemKey;
        [XmlAttribute] //星级评定时最初的分值
        public int StarScoreModulusMain;
        [XmlAttribute] //星级评级时增加的分数
        public int StarScoreModulusSub;
        /// <summary>
        /// The value is read with invariant rules, so 1.5 must be written with a dot; a comma form
        /// such as 1,5 fails to parse and stops deserialization.
        /// </summary>
        [XmlAttribute] //第二星之前的奖励系数
        public float Star2RewardModulus;
        [XmlAttribute] //第2星以后的奖励比率
        public float Star3RewardModulus2;
        [XmlAttribute] //关卡执行条件
        public int PlayConditionGroupKey;
        [XmlAttribute] //主线通关条件
        public int PrimaryClearConditionGroupKey;
        [XmlAttribute] //直观的条件
        public int SubClearConditionGroupKey;
        [XmlAttribute] //推荐级别星
        public int RecomendedStar;
        [XmlAttribute] //属性ID
        public int AttribId;
        [XmlAttribute] //属性设置值
        public int StageDeltaValue;
        [XmlAttribute] //属性DMG设置值
        public int StageDMGValue;
        [XmlAttribute] //属性速度设置值
        public int StageSpeedDeltaValue;
        [XmlAttribute] //客户效果ID
        public int ClientEffectId;
        [XmlAttribute] //种类说明
        public string StageTypeDesc;
    }

    //属性表
    public class BaseAct
    {
        [XmlAttribute] //编号
        public int ID;
        [XmlAttribute] //章节ID
        public int ActId;
        [XmlAttribute] //章节名
        public string ActDesc;
        [XmlAttribute] //先行章节ID
        public int PrevActKey;
        [XmlAttribute] //种类
        public int ActType;
        /// <summary>
        /// StartStage and EndStage are separate ints, with no ordering check in this class.
        /// </summary>
        [XmlAttribute] //开始区域
        public int StartStage;
        [XmlAttribute] //结束区域
        public int EndStage;
        [XmlAttribute] //最大星数
        public int StarMax;
        [XmlAttribute] //背景图片
        public string BackGroundSpriteAsset;
        /// <summary>
        /// This holds a name as text only, and the serializer does not check that anything by that
        /// name exists.
        /// </summary>
        [XmlAttribute] //StageSetInfo.prefab设置
        public string StageSetInfoAsset;
    }

	//属性表
	public class BaseAct_Resource
	{
		[XmlAttribute] //Act编号
		public int ActId;
		[XmlAttribute] //要加载的Atlas AB名称（Main）
		public string MainAtlasAb;
		[XmlAttribute] //Atlas名称
		public string ActStageName;
		[XmlAttribute] //区域Sprite名
		public string SpriteName;
		[XmlAttribute] //图片宽度
		public int Width;
		[XmlAttribute] //图片高度
		public int Height;
		[XmlAttribute] //深度
		public int Depth;
		[XmlAttribute] //要加载的Atlas AB名称（Sub）
		public string SubAtlasAb;
		[XmlAttribute] //Sub Atlas名称
		public string SubAtlasName;
		[XmlAttribute] //区域Sprite名称（Sub）
		public string SubSpriteName1;
		/// <summary>
		/// The offsets are ints, so they hold whole numbers only, and negative values load as
		/// given.
		/// </summary>
		[XmlAttribute] //区域图片（Sub）　Ｘオフセット
		public int Sub1_Pos_X;
		[XmlAttribute] //区域图片（Sub）　Ｙオフセット
		public int Sub1_Pos_Y;
		/// <summary>
		/// This field is spelled SubspriteName2 with a lower-case s, while the first sprite field
		/// is SubSpriteName1. Each attribute in the data must follow its own field's casing.
		/// </summary>
		[XmlAttribute] //区域Sprite名称（Sub2）
		public string SubspriteName2;
		/// <summary>
		/// The second offset pair uses the Sub_2_ pattern rather than Sub1_, and attribute names in
		/// the data must match that exactly.
		/// </summary>
		[XmlAttribute] //区域图片（Sub２）　Ｘオフセット
		public int Sub_2_Pos_X;
		[XmlAttribute] //区域图片（Sub２）　Ｙオフセット
		public int Sub_2_Pos_Y;
		[XmlAttribute] //Sub区域图片宽度
		public int SubWidth;
		[XmlAttribute] //Sub区域图片高度
		public int SubHeight;
		[XmlAttribute] //Sub区域图片深度
		public int SubDepth;
		[XmlAttribute] //Sub２区域图片宽度
		public int Sub2Width;
		[XmlAttribute] //Sub２区域图片高度
		public int Sub2Height;
		[XmlAttribute] //Sub２区域图片深度
		public int Sub2Depth;
	}

    //属性表
    public class BaseWeekly_Grade_Reward
    {
        /// <summary>
        /// This class has no Id field; DailyGroup is the first attribute, and nothing here makes it
        /// unique.
        /// </summary>
        [XmlAttribute] //奖品组ID
        public int DailyGroup;
        [XmlAttribute] //投掷时间类型
        public int DailyBuffType;
        [XmlAttribute] //投掷时间值
        public int DailyBuffValue;
        [XmlAttribute] //投掷时间积累贴图
        public string DailyBuffDesc;
    }

    //属性表
    public class BaseEyecatch
    {
        [XmlAttribute] //地区ID
        public int Id;
        [XmlAttribute] //随机图片范围
        public int EyeCatchImgRnd;
        [XmlAttribute] //主图片
        public string EyeCatchAsset;
        [XmlAttribute] //间隔时间（秒）
        public int EyeCatchDelayTime;
        [XmlAttribute] //开始秒
        public int EyeCatchMinTime;
        /// <summary>
        /// This is an int rather than a bool, so the data must carry a number; a value such as true
        /// fails to parse.
        /// </summary>
        [XmlAttribute] //显示/不显示
        public int IsFlag;
    }

	//属性表
	public class BaseEquip_List
	{
		[XmlAttribute] //装备代码
		public int Id;
		[XmlAttribute] //合成组ID
		public int EquipMixKey;
		[XmlAttribute] //装备等级
		public int EquipGrade;
		[XmlAttribute] //开锁费用类型
		public int CostType;
		[XmlAttribute] //开锁费用值
		public int CostValue;
		/// <summary>
		/// This is the only float in the class, and like the other float fields it expects a dot as
		/// decimal separator, for example 0.25.
		/// </summary>
		[XmlAttribute] //开锁几率
		public float CostRate;
		[XmlAttribute] //开放装备格开放顺序
		public int EquipSlot;
		[XmlAttribute] //加工组ID
		public int EquipEnchantKey;
		[XmlAttribute] //合成组ID
		public int EquipMixGroupID;
		[XmlAttribute] //用于合成之成本比较
		public int EquipMixCostType;
		[XmlAttribute] //合成时的必要值
		public int EquipMixCostValue;
		[XmlAttribute] //可强化水平
		public int EquipEnchantMax;
		[XmlAttribute] //升级时获取经验
		public int EquipExp;
		[XmlAttribute] //购买费用类型
		public int BuyCostType;
		[XmlAttribute] //买的时候
		public int BuyCostValue;
		[XmlAttribute] //出售时
		public int SellCostValue;
		[XmlAttribute] //装备名称
		public string EquipName;
		[XmlAttribute] //装备信息
		public string EquipDesc;
		[XmlAttribute] //装备图片
		public string EquipAsset;
	}

    //属性表
    public class BaseGame_Server
    {
        [XmlAttribute] //游戏服务器ID
        public string Id;
        /// <summary>
        /// The whole list arrives as one attribute string, and this class does not split it into
        /// separate ids.
        /// </summary>
        [XmlAttribute] //服务器id列表
        public string ServerList;
    }
}
