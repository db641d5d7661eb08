/*
 * Row type deserialized by XmlSerializer, in which each public field reads the attribute with the
 * same name. Conditions, product references and display settings are all flat attributes. No logic
 * joins them, so code that consumes the row decides how ConditionAnd or the two condition pairs
 * combine.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseHotdeal
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int MarketType;
        [XmlAttribute]
        public int HotDealType;
        [XmlAttribute]
        public int Condition1;
        [XmlAttribute]
        public int Condition1Value;
        [XmlAttribute]
        public int ConditionAnd;
        [XmlAttribute]
        public int Condition2;
        [XmlAttribute]
        public int Condition2Value;
        [XmlAttribute]
        public int ConditionMusic;
        [XmlAttribute]
        public int ProductID;
        /// <summary>
        /// String counterpart of ProductID. They are separate attributes, and nothing here keeps
        /// them consistent.
        /// </summary>
        [XmlAttribute]
        public string ProductIDBuy;
        [XmlAttribute]
        public int ProductIDSub1;
        [XmlAttribute]
        public string ProductIDSub1Buy;
        [XmlAttribute]
        public int ProductIDSub2;
        [XmlAttribute]
        public string ProductIDSub2Buy;
        [XmlAttribute]
        public int OrderValue;
        [XmlAttribute]
        public int ShowLocation;
        [XmlAttribute]
        public int DayShowCount;
        [XmlAttribute]
        public int IsDisplay;
        [XmlAttribute]
        public int IsTodayFlag;
        /// <summary>
        /// These three text fields stay null when their attribute is missing from the row.
        /// </summary>
        [XmlAttribute]
        public string IsType2TitleText;
        [XmlAttribute]
        public string IsType2SubText;
        [XmlAttribute]
        public string IsType2SubText3;
    }
}
