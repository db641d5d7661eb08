/*
 * XML row describing one VIP reward item with integer attributes and a description string. Absent
 * values default to 0 or null.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseVip_Reward
    {
        /// <summary>
        /// Several rows may share this id, because nothing here enforces uniqueness.
        /// </summary>
        [XmlAttribute]
        public int VipRewardID;
        [XmlAttribute]
        public int VipRewardItemType;
        [XmlAttribute]
        public int VipRewardItemValue;
        [XmlAttribute]
        public int GiftType;
        [XmlAttribute]
        public int GiftValue;
        [XmlAttribute]
        public int VipRewardItemCount;
        [XmlAttribute]
        public string VipRewardItemDesc;
    }
}
