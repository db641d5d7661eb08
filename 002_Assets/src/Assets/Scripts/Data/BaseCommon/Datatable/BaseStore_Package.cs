/*
 * XML row of seven integer attributes listing one item of a package. Absent attributes default to
 * 0.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Package
    {
        [XmlAttribute]
        public int PackageID;
        [XmlAttribute]
        public int PackageItemType;
        [XmlAttribute]
        public int PackageItemValue;
        [XmlAttribute]
        public int GiftType;
        [XmlAttribute]
        public int GiftValue;
        [XmlAttribute]
        public int PackageItemCount;
        /// <summary>
        /// Stored next to PackageItemCount, and no total is computed here.
        /// </summary>
        [XmlAttribute]
        public int PackageItemBonusCount;
    }
}
