/*
 * XML row of four integer attributes, each defaulting to 0 when absent.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseSingle_Attrib
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int MusicGroupKey;
        [XmlAttribute]
        public int Attrib;
        [XmlAttribute]
        public int ForceTeamskillEffectID;
    }
}
