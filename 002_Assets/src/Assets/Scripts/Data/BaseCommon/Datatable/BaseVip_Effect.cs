using System.Xml.Serialization;

namespace BaseCommon
{
    /// <summary>
    /// XML row of four integer attributes and a description string.
    /// </summary>
    public class BaseVip_Effect
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int Effect_Type;
        [XmlAttribute]
        public int Effect_Count;
        /// <summary>
        /// Read as a plain int, with no boolean conversion.
        /// </summary>
        [XmlAttribute]
        public int Isuse;
        [XmlAttribute]
        public string Effect_Desc;
    }
}
