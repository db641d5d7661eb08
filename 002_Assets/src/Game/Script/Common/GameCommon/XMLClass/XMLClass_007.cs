/*
 * Defines one XmlSerializer data class pairing an int Id with an int cost.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    //属性表
    public class BaseSkill_Levelup_Cost
    {
        [XmlAttribute] //等级
        public int Id;
        [XmlAttribute] //技术等级提升后价格
        public int SkillLevelUpGameMoneyValue;
    }
}
