/*
 * Key-value row pairing a string Id attribute with an integer ConfigValue.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseGame_Config
    {
        [XmlAttribute]
        public string Id;
        [XmlAttribute]
        public int ConfigValue;
    }
}
