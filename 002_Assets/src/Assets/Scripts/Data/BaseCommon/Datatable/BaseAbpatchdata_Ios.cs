/*
 * Holds one XML row: an asset id string and its integer version.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseAbpatchdata_Ios
    {
        [XmlAttribute]
        public string AssetId;
        [XmlAttribute]
        public int AssetVersion;
    }
}
