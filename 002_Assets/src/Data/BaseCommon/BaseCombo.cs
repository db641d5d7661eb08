using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseCombo
    {
        [XmlAttribute]
        public int ComboMin;
        [XmlAttribute]
        public int ComboMax;
        [XmlAttribute]
        public int BonusScore;
    }
}
