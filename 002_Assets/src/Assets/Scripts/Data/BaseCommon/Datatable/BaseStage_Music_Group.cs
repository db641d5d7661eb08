/*
 * XML row of three integer attributes linking a stage group key to a music group key.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStage_Music_Group
    {
        [XmlAttribute]
        public int StageMusicGroupKey;
        [XmlAttribute]
        public int MusicGroupKey;
        [XmlAttribute]
        public int Prob;
    }
}
