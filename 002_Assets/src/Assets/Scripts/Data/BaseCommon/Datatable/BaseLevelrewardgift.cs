/*
 * XML row describing one reward item through integer attributes and a description string. Absent
 * attributes default to 0 or null.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseLevelrewardgift
    {
        /// <summary>
        /// Several rows can share this value, because the class enforces no uniqueness.
        /// </summary>
        [XmlAttribute]
        public int LevelRewardID;
        [XmlAttribute]
        public int LevelRewardItemType;
        [XmlAttribute]
        public int LevelRewardItemValue;
        [XmlAttribute]
        public int GiftType;
        [XmlAttribute]
        public int GiftValue;
        [XmlAttribute]
        public int LevelRewardItemCount;
        [XmlAttribute]
        public string LevelRewardItemDesc;
    }
}
