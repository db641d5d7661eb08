using System.Xml.Serialization;

namespace BaseCommon
{
    /// <summary>
    /// XML row of VIP grade attributes mixing integer and string fields.
    /// </summary>
    public class BaseVip
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int VipPoint;
        [XmlAttribute]
        public string VipGradeTitle;
        /// <summary>
        /// Declared as int even though VipGradeTitle is a string, so the XML text here must parse
        /// as an integer.
        /// </summary>
        [XmlAttribute]
        public int VipGradeTitleDesc;
        [XmlAttribute]
        public string VipGradeDesc;
        [XmlAttribute]
        public int VipGradeInitItemType;
    }
}
