/*
 * XML row linking an integer ID to a reward gift number and a description string.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseLevelreward
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int LevelRewardGift;
        [XmlAttribute]
        public string LevelRewardGiftDesc;
    }
}
