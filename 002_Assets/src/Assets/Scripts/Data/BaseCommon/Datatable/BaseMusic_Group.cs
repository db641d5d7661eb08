/*
 * XML row of song group attributes in which each public field maps to the same-named attribute.
 * Absent ints become 0 and absent strings become null.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseMusic_Group
    {
        [XmlAttribute]
        public int MusicGroupKey;
        [XmlAttribute]
        public string MusicName;
        [XmlAttribute]
        public string MusicSinger;
        /// <summary>
        /// An int read separately from the SongUnlockFlag in the music rows, with no link between
        /// them enforced here.
        /// </summary>
        [XmlAttribute]
        public int SongUnlockFlag;
        [XmlAttribute]
        public string UnlockDesc;
        [XmlAttribute]
        public string CoverImg;
        [XmlAttribute]
        public int SongFlagInfo;
        [XmlAttribute]
        public int SongFlagGender;
        [XmlAttribute]
        public int SongFlagAttrib;
        [XmlAttribute]
        public int OriginalFlag;
        /// <summary>
        /// Unlike OriginalFlag, this is a string attribute, so its text is kept unparsed.
        /// </summary>
        [XmlAttribute]
        public string OriginalFlag2;
        [XmlAttribute]
        public string PrePlayName;
        [XmlAttribute]
        public int BGAnimationType;
    }
}
