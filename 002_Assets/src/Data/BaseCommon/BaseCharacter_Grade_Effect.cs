using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseCharacter_Grade_Effect
    {
        [XmlAttribute]
        public int Id;
        [XmlAttribute]
        public int Grade;
        [XmlAttribute]
        public int LevelMax;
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
        [XmlAttribute]
        public int AttrId;
        [XmlAttribute]
        public int AttrValue;
        [XmlAttribute]
        public int SingMax;
        [XmlAttribute]
        public int HpMax;
        [XmlAttribute]
        public int AttrMax;
    }
}
