/*
 * XML row tying a day group id to a music key, with an integer course flag and a title string.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseWeekly_Music_Group
    {
        [XmlAttribute]
        public int DayGroupId;
        [XmlAttribute]
        public int MusicKey;
        [XmlAttribute]
        public int CourseFlag;
        /// <summary>
        /// Null when the attribute is absent from the row.
        /// </summary>
        [XmlAttribute]
        public string CourseTitleText;
    }
}
