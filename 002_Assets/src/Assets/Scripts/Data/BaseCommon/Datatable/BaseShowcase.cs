/*
 * Row type populated by XmlSerializer from same-named XML attributes. It holds music settings,
 * clear score values, play price, experience and reward triples, and four description strings. The
 * class performs no computation, so each value reaches callers exactly as written in the XML.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseShowcase
    {
        [XmlAttribute]
        public int ID;
        [XmlAttribute]
        public int MusicKeyInfo;
        [XmlAttribute]
        public int MusicAttrib;
        [XmlAttribute]
        public int MusicPlayTime;
        [XmlAttribute]
        public int MusicDMGAdd;
        [XmlAttribute]
        public int MusicSpeedAdd;
        [XmlAttribute]
        public int MusicNoteEffecter;
        /// <summary>
        /// The attribute is named with this exact spelling, so the XML must use it unchanged.
        /// </summary>
        [XmlAttribute]
        public int MusticTeamSkillBonus;
        [XmlAttribute]
        public int MusicClearBaseScore;
        /// <summary>
        /// The Star1, Star2, Star3 and Max add values are independent attributes, and nothing sums
        /// them here.
        /// </summary>
        [XmlAttribute]
        public int MusicClearScoreStar1Add;
        [XmlAttribute]
        public int MusicClearScoreStar2Add;
        [XmlAttribute]
        public int MusicClearScoreStar3Add;
        [XmlAttribute]
        public int MusicClearScoreMaxAdd;
        [XmlAttribute]
        public int MusicClearScoreMaxScore;
        [XmlAttribute]
        public int NeedTeamCharacterCount;
        [XmlAttribute]
        public int PlayPriceType;
        [XmlAttribute]
        public int PlayPriceCount;
        [XmlAttribute]
        public int RewardExp;
        [XmlAttribute]
        public int RewardCharacterExp;
        /// <summary>
        /// First-clear and repeat-clear rewards are each stored as a Type, Value and Count triple
        /// of ints.
        /// </summary>
        [XmlAttribute]
        public int FirstClearRewardType;
        [XmlAttribute]
        public int FirstClearRewardValue;
        [XmlAttribute]
        public int FirstClearRewardCount;
        [XmlAttribute]
        public int ClearRewardType;
        [XmlAttribute]
        public int ClearRewardValue;
        [XmlAttribute]
        public int ClearRewardCount;
        [XmlAttribute]
        public int NextStageInfo;
        /// <summary>
        /// These four description strings stay null if their attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string PlayConditionDesc;
        [XmlAttribute]
        public string ClearConditionDesc;
        [XmlAttribute]
        public string FirstClearRewardDesc;
        [XmlAttribute]
        public string ClearRewardDesc;
    }
}
