using System.Xml.Serialization;

namespace BaseCommon
{
	//属性表
	public class BaseStore_Soulrate
	{
		/// <summary>
		/// Each field reads the XML attribute of the same name, and an absent attribute stays 0 or
		/// null.
		/// </summary>
		[XmlAttribute] //灵魂代码
		public int ID;
		[XmlAttribute] //灵魂需要数量
		public int SoulCount;
		[XmlAttribute] //概率
		public int SoulRate;
	}
	//属性表
	public class BaseCharacter_Random_Level_Up
	{
		[XmlAttribute] //等级
		public int Id;
		[XmlAttribute] //经验值
		public int Exp;
	}

	//属性表
	public class BaseCharacter_Soul
	{
		[XmlAttribute] //灵魂级别
		public int Id;
		[XmlAttribute] //级别
		public int Grade;
		/// <summary>
		/// The lower-case "n" in Soulnum must match the data exactly, since attribute names are
		/// case-sensitive.
		/// </summary>
		[XmlAttribute] //制造所需灵魂数量
		public int Soulnum;
		[XmlAttribute] //灵魂制作费用类型
		public int MoneyType;
		[XmlAttribute] //灵魂制作费用金额
		public int MoneyValue;
	}

	//属性表
	public class BaseFriends_Send_Gift
	{
		[XmlAttribute] //ID
		public int Id;
		[XmlAttribute] //奖励内容
		public int FriendsGiftType;
		[XmlAttribute] //类型对应值
		public int FriendsGiftValue;
		[XmlAttribute] //奖品数量
		public int FriendsGiftCount;
		[XmlAttribute] //POPUP标题
		public string FriendsGiftTitle;
		[XmlAttribute] //popup详细信息
		public string FriendsGiftDesc;
	}

	//属性表
	public class BaseFriends_Share_Gift
	{
		[XmlAttribute] //ID
		public int Id;
		[XmlAttribute] //礼品类型
		public int ShareRewardType;
		[XmlAttribute] //礼品类型
		public int ShareRewardGiftType;
		[XmlAttribute] //礼品类型值
		public int ShareRewardGiftValue;
		[XmlAttribute] //每日POPUP数量
		public int ShareRewardNum;
	}

	//属性表
	public class BaseNotice
	{
		[XmlAttribute] //ID
		public int Id;
		[XmlAttribute] //链接信息
		public int LinkLocate;
		/// <summary>
		/// A missing LinkUrl attribute leaves null, not an empty string.
		/// </summary>
		[XmlAttribute] //链接URL
		public string LinkUrl;
	}
}
