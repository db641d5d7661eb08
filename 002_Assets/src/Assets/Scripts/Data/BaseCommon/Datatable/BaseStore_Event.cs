/*
 * XML row describing a store sales period with integer policy fields, two date strings and a
 * package id.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Event
    {
        [XmlAttribute]
        public int EventID;
        [XmlAttribute]
        public int StoreSalesPolicy;
        [XmlAttribute]
        public int StoreSalesActivePeriodStart;
        [XmlAttribute]
        public int StoreSalesActivePeriodEnd;
        /// <summary>
        /// Dates are kept as raw strings, so their format is not checked during loading.
        /// </summary>
        [XmlAttribute]
        public string StoreSalesStartDate;
        [XmlAttribute]
        public string StoreSalesEndDate;
        [XmlAttribute]
        public int PackageId;
    }
}
