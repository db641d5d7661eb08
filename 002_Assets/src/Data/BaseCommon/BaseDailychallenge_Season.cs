using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseDailychallenge_Season
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int WeeklyScoreResetDay;
        [XmlAttribute]
        public string WeeklyRankingStartTime;
        [XmlAttribute]
        public string WeeklyRankingEndTime;
        [XmlAttribute]
        public int WeeklyScoreRegroupTime;
        [XmlAttribute]
        public int WeeklyScoreNextDayPeriod;
    }
}
