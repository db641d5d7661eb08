/*
 * Row type filled by XmlSerializer, each public field taking the value of the XML attribute with
 * exactly the same name. It has no methods, so whatever reads the table interprets every value.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
	public class BaseCharacter_Skill_List
	{
		[XmlAttribute]
		public int Id;
		/// <summary>
		/// String attributes that are absent from the row stay null rather than empty.
		/// </summary>
		[XmlAttribute]
		public string SkillName;
		[XmlAttribute]
		public string Skill_Desc;
		[XmlAttribute]
		public int SkillEffectApplyType;
		[XmlAttribute]
		public int SkillEffect;
		/// <summary>
		/// The Value, Add and Max fields are separate attributes, and this class never checks how
		/// they relate.
		/// </summary>
		[XmlAttribute]
		public int SkillEffectValue;
		[XmlAttribute]
		public int SkillEffectValueAdd;
		[XmlAttribute]
		public int SkillEffectValueMax;
		[XmlAttribute]
		public int ApplyTime;
		[XmlAttribute]
		public int SkillEffectRate;
		[XmlAttribute]
		public int SkillEffectRateAdd;
		[XmlAttribute]
		public int SkillEffectRateMax;
		[XmlAttribute]
		public int SkillCondition;
		[XmlAttribute]
		public int SkillConditionValue;
		[XmlAttribute]
		public int SkillApplyType;
		[XmlAttribute]
		public int MoneyValue;
		[XmlAttribute]
		public int SkillUpgradeType;
		[XmlAttribute]
		public int SkillUpgradeValue;
		[XmlAttribute]
		public string SkillIcon;
	}
}
