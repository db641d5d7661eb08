/*
 * XML row pairing an integer ID with a title string and a description string.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseGift_Desc
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public string GiftTitle;
        [XmlAttribute]
        public string GiftDesc;
    }
}
