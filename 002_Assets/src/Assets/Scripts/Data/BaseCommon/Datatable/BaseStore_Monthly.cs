/*
 * Row type read through XmlSerializer, in which each public field takes the same-named XML
 * attribute. One item triple covers the package and another covers a daily grant, and the class
 * does no arithmetic on either.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Monthly
    {
        [XmlAttribute]
        public int MonthlyID;
        [XmlAttribute]
        public int MonthlyPackageItemType;
        [XmlAttribute]
        public int MonthlyPackageItemValue;
        [XmlAttribute]
        public int MonthlyPackageItemCount;
        /// <summary>
        /// An int separate from the daily item fields, and nothing here ties it to them.
        /// </summary>
        [XmlAttribute]
        public int MonthlyPackageDaily;
        [XmlAttribute]
        public int MonthlyPackageDailyItemType;
        [XmlAttribute]
        public int MonthlyPackageDailyItemValue;
        [XmlAttribute]
        public int MonthlyGiftType;
        [XmlAttribute]
        public int MonthlyGiftValue;
        [XmlAttribute]
        public int MonthlyPackageDailyItemCount;
        /// <summary>
        /// The only string attribute, which is null if absent.
        /// </summary>
        [XmlAttribute]
        public string MonthlyGiftTitleText;
    }
}
