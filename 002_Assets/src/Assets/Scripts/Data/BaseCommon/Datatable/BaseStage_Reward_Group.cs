/*
 * XML row of five integer attributes describing one reward entry, each defaulting to 0 when
 * absent.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStage_Reward_Group
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int RewardType;
        [XmlAttribute]
        public int RewardValue;
        [XmlAttribute]
        public int RewardCount;
        [XmlAttribute]
        public int Prob;
    }
}
