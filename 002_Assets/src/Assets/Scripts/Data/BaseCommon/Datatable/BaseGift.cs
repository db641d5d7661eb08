/*
 * XML row of gift attributes. Integer fields default to 0 and string fields to null when their
 * attribute is absent.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseGift
    {
        [XmlAttribute]
        public int GiftType;
        [XmlAttribute]
        public int GiftValue;
        [XmlAttribute]
        public int GiftSubValue;
        [XmlAttribute]
        public string GiftText;
        [XmlAttribute]
        public string GiftAsset;
        /// <summary>
        /// Kept as a string, so its text is not parsed as a number.
        /// </summary>
        [XmlAttribute]
        public string GiftAssetID;
        [XmlAttribute]
        public int GiftIconType;
    }
}
