/*
 * Row type read through XmlSerializer, with every public field mapped to the XML attribute of the
 * same name. A missing attribute leaves its field at 0 or null.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseFail_Reward
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int RecommendedType;
        /// <summary>
        /// An int attribute whose text is not a valid integer makes deserialization of the whole
        /// document throw.
        /// </summary>
        [XmlAttribute]
        public int FailCount;
        [XmlAttribute]
        public int GiftType;
        [XmlAttribute]
        public int GiftValue;
        [XmlAttribute]
        public int GiftSubValue;
        [XmlAttribute]
        public int GiftCount;
        [XmlAttribute]
        public string FailTextTitle;
        [XmlAttribute]
        public string FailTextDesc;
    }
}
