/*
 * XML row of five integer attributes describing one gacha result item.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Gacha_Result
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int GachaItemType;
        [XmlAttribute]
        public int GachaItemValue;
        [XmlAttribute]
        public int GachaItemCount;
        [XmlAttribute]
        public int GachaItemProb;
    }
}
