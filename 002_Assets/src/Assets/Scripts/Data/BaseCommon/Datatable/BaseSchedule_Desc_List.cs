/*
 * XML row holding an ID, an integer weight-like value and a description string.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseSchedule_Desc_List
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int ScheduleDescProb;
        [XmlAttribute]
        public string ScheduleDesc;
    }
}
