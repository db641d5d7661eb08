using System.Xml.Serialization;

namespace BaseCommon
{
    /// <summary>
    /// XML row binding a skill id to five character slots.
    /// </summary>
    public class BaseTeam_Skill
    {
        [XmlAttribute]
        public int Id;
        [XmlAttribute]
        public int SkillId;
        /// <summary>
        /// There are five fixed slots, Char1 to Char5, and a missing attribute leaves its slot at
        /// 0.
        /// </summary>
        [XmlAttribute]
        public int Char1;
        [XmlAttribute]
        public int Char2;
        [XmlAttribute]
        public int Char3;
        [XmlAttribute]
        public int Char4;
        [XmlAttribute]
        public int Char5;
    }
}
