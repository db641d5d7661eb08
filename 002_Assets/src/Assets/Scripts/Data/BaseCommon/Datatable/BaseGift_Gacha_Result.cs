/*
 * XML row of five integer attributes. Any that are absent default to 0.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseGift_Gacha_Result
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int GiftGachaItemType;
        [XmlAttribute]
        public int GiftGachaItemValue;
        [XmlAttribute]
        public int GiftGachaItemCount;
        /// <summary>
        /// Stored as a plain int, and this class computes no total or normalization across rows.
        /// </summary>
        [XmlAttribute]
        public int GiftGachaItemProb;
    }
}
