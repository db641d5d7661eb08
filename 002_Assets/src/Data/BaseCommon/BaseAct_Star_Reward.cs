using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseAct_Star_Reward
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int StarCount;
        [XmlAttribute]
        public int RewardType;
        [XmlAttribute]
        public int RewardValue;
        [XmlAttribute]
        public int RewardCount;
    }
}
