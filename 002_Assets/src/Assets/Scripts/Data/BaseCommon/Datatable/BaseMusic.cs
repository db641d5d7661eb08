/*
 * Row type for XmlSerializer, in which every public field is bound to the XML attribute of the
 * identical name. Scores, grade cutoffs, reward group ids, experience values, asset names and play
 * times are all stored flat. Nothing here is derived or validated, and an int attribute holding
 * non-numeric text makes the load throw.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseMusic
    {
        [XmlAttribute]
        public int MusicKey;
        [XmlAttribute]
        public int MusicGroupKey;
        [XmlAttribute]
        public int SongDeltaValue;
        [XmlAttribute]
        public int SongDMGValue;
        [XmlAttribute]
        public int DifficultyType;
        /// <summary>
        /// Three independent ints. This class enforces no ordering among them.
        /// </summary>
        [XmlAttribute]
        public int StarScore1;
        [XmlAttribute]
        public int StarScore2;
        [XmlAttribute]
        public int StarScore3;
        [XmlAttribute]
        public int MaxScore;
        [XmlAttribute]
        public int MaxScoreView;
        [XmlAttribute]
        public int SongUnlockFlag;
        /// <summary>
        /// The XML attribute name is this field name spelled exactly as written, so renaming the
        /// field changes which attribute is read.
        /// </summary>
        [XmlAttribute]
        public int BGreadeScore;
        [XmlAttribute]
        public int AGradeScore;
        [XmlAttribute]
        public int SGradeScore;
        [XmlAttribute]
        public int SSGradeScore;
        [XmlAttribute]
        public int SingleMaxScore;
        /// <summary>
        /// There is one reward group id per grade name, from C to SS, and each is read on its own.
        /// </summary>
        [XmlAttribute]
        public int CGradeRewardGroupId;
        [XmlAttribute]
        public int BGradeRewardGroupId;
        [XmlAttribute]
        public int AGradeRewardGroupId;
        [XmlAttribute]
        public int SGradeRewardGroupId;
        [XmlAttribute]
        public int SSGradeRewardGroupId;
        [XmlAttribute]
        public int SinglePlayerExp;
        [XmlAttribute]
        public int SingleCharExp;
        [XmlAttribute]
        public int DeltaValue;
        /// <summary>
        /// As with BGreadeScore, these MasterRank names must match the XML attribute names
        /// character for character.
        /// </summary>
        [XmlAttribute]
        public int MasterRankBGreadeScore;
        [XmlAttribute]
        public int MasterRankAGreadeScore;
        [XmlAttribute]
        public int MasterRankSGreadeScore;
        [XmlAttribute]
        public int MasterRankSSGreadeScore;
        [XmlAttribute]
        public int MasterRankMaxScore;
        /// <summary>
        /// Asset names kept as strings, which are null when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string MusicAsset;
        [XmlAttribute]
        public string PatternAsset;
        [XmlAttribute]
        public int SongRecStar;
        [XmlAttribute]
        public int PlayTimeSec;
        /// <summary>
        /// These names differ in casing from PlayTimeSec. XmlSerializer matches names
        /// case-sensitively, so the XML must use each spelling exactly.
        /// </summary>
        [XmlAttribute]
        public int Playtimeforsingle;
        [XmlAttribute]
        public int PlaytimeforBeginner;
        [XmlAttribute]
        public int Playtimefordaily;
        [XmlAttribute]
        public int BuyPlayerEXP;
        [XmlAttribute]
        public int BuyCharEXP;
        [XmlAttribute]
        public int CashPlayType;
        [XmlAttribute]
        public int CashPlayValue;
    }
}
