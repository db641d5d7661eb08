using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseCharacter_Costume
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public string CostumeName;
        [XmlAttribute]
        public string CostumeDesc;
        [XmlAttribute]
        public int CharacterID;
        [XmlAttribute]
        public int CostTypeLocked;
        [XmlAttribute]
        public int CostValueLocked;
        [XmlAttribute]
        public int UnlockGrade;
        [XmlAttribute]
        public int CostType;
        [XmlAttribute]
        public int CostValue;
        [XmlAttribute]
        public int EffectType;
        [XmlAttribute]
        public int EffectList;
        [XmlAttribute]
        public int EffectValue;
        [XmlAttribute]
        public string CostumeAssetId;
    }
}
