using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseChar_For_Art
    {
        [XmlAttribute]
        public int Id;
        [XmlAttribute]
        public int CoordinateX;
        [XmlAttribute]
        public int CoordinateY;
        [XmlAttribute]
        public int WidthSize;
        [XmlAttribute]
        public int HeightSize;
        [XmlAttribute]
        public int RimLightCoordinateX;
        [XmlAttribute]
        public int RimLightCoordinateY;
        [XmlAttribute]
        public int RimLightWidthSize;
        [XmlAttribute]
        public int RimLightHeightSize;
        [XmlAttribute]
        public int ScopeRate;
        [XmlAttribute]
        public string CostumeType;
    }
}
