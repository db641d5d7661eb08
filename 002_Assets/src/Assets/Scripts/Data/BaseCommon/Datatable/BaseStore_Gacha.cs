/*
 * XML row of nine integer attributes configuring one gacha entry. Absent attributes default to 0.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Gacha
    {
        [XmlAttribute]
        public int GachaID;
        [XmlAttribute]
        public int GachaType;
        [XmlAttribute]
        public int GachaRewardType;
        [XmlAttribute]
        public int GachaFreeType;
        [XmlAttribute]
        public int GachaTicketType;
        /// <summary>
        /// These are three separate group id fields, and this class does not check that any of them
        /// refers to an existing row.
        /// </summary>
        [XmlAttribute]
        public int GachaGroupID;
        [XmlAttribute]
        public int GachaPlayCount;
        [XmlAttribute]
        public int GachaPerfectGroupID;
        [XmlAttribute]
        public int GachaFreeGroupID;
    }
}
