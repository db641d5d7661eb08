using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseCharacter_Level_Effect
    {
        [XmlAttribute]
        public int Id;
        [XmlAttribute]
        public int Level;
        [XmlAttribute]
        public int Sing;
        [XmlAttribute]
        public int Mental;
        [XmlAttribute]
        public int Hp;
        [XmlAttribute]
        public int Sense;
        [XmlAttribute]
        public int Adlib;
        [XmlAttribute]
        public int PotenRate;
        [XmlAttribute]
        public int PotenValue;
        [XmlAttribute]
        public int ScoreBuff;
    }
}
