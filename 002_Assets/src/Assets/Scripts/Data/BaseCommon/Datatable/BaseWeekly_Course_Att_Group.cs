/*
 * XML row pairing an attribute group id with an attribute key.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseWeekly_Course_Att_Group
    {
        [XmlAttribute]
        public int AttribGroupId;
        [XmlAttribute]
        public int AttribKey;
    }
}
