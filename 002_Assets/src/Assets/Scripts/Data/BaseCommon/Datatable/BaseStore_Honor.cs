/*
 * XML row of seven integer attributes describing one honor store item. Each defaults to 0 when
 * absent.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Honor
    {
        /// <summary>
        /// Several rows may repeat a HonorID, because no uniqueness is enforced.
        /// </summary>
        [XmlAttribute]
        public int HonorID;
        [XmlAttribute]
        public int HonorItemType;
        [XmlAttribute]
        public int HonorItemValue;
        [XmlAttribute]
        public int HonorItemSalesType;
        [XmlAttribute]
        public int HonorItemSalesCount;
        [XmlAttribute]
        public int HonorItemCount;
        [XmlAttribute]
        public int HonorItemProb;
    }
}
