using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseCharacter_Level_Exp
    {
        [XmlAttribute]
        public int Id;
        [XmlAttribute]
        public int Exp;
        [XmlAttribute]
        public int Expsum;
        [XmlAttribute]
        public int RandLvCost;
    }
}
