/*
 * XML row pairing a course music group id with a music key.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseWeekly_Course_Music_Group
    {
        [XmlAttribute]
        public int CourseMusicGroupId;
        [XmlAttribute]
        public int MusicKey;
    }
}
