/*
 * XML row of three integer attributes tying an ID to a group id and a Prob value.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore_Gacha_Prob
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int GachaGroupId;
        [XmlAttribute]
        public int Prob;
    }
}
