/*
 * Parses a pattern XML string into a PatternInfo. Header values from root/header are passed to one
 * SetHeaderInfo call. Then each track element under root/note_list is read into a list of
 * PatternEventInfo and handed to SetTrackInfo, in document order. A missing header node or a
 * missing required attribute is not checked, so it ends in an exception rather than a partial
 * result.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

// ------------------------------------------------------------------
/// <summary>
/// 패턴 로드 헬퍼
/// </summary>
public class PTLoadHelper
{
    // ------------------------------------------------------------------
    /// <summary>
    /// 생성자
    /// </summary>
    public PTLoadHelper()
    {
    }
    
    /// <summary>
    /// Builds a new PatternInfo on every call and shares no state between calls.
    /// </summary>
    public static PatternInfo Load(string xml)
    {
        PatternInfo patternInfo = new PatternInfo();

        XmlDocument xmlDocument = new XmlDocument();
        // Clearing the resolver stops LoadXml from fetching any external DTD or entity that the
        // string refers to.
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(xml);

        XmlNode headerNode       = xmlDocument.SelectSingleNode("root/header");
        XmlNode versionNode      = headerNode.SelectSingleNode("version");
        XmlNode songInfoNode     = headerNode.SelectSingleNode("songinfo");

        // The version string comes from the date attribute of the version node.
        string version      = versionNode.Attributes["date"].Value;
        // InvariantCulture makes a value such as "120.5" parse the same way whatever the device
        // locale's decimal separator is.
        float tempo         = System.Convert.ToSingle(songInfoNode.Attributes["tempo"].Value, CultureInfo.InvariantCulture);
        float tpm           = System.Convert.ToSingle(songInfoNode.Attributes["tpm"].Value, CultureInfo.InvariantCulture);
        float totalTick     = System.Convert.ToSingle(songInfoNode.Attributes["tick"].Value, CultureInfo.InvariantCulture);
        // The header stores milliseconds, so the value is divided down to seconds, e.g. ms="95500"
        // gives 95.5.
        float totalSecond   = System.Convert.ToSingle(songInfoNode.Attributes["ms"].Value, CultureInfo.InvariantCulture) / 1000.0f;
        int trackCnt        = System.Convert.ToInt32(songInfoNode.Attributes["track_cnt"].Value, CultureInfo.InvariantCulture);
        float tps           = System.Convert.ToSingle(songInfoNode.Attributes["tps"].Value, CultureInfo.InvariantCulture);

        patternInfo.SetHeaderInfo(version ,tempo, tpm, totalTick ,totalSecond, trackCnt, tps);

        XmlNode noteListNode = xmlDocument.SelectSingleNode("root/note_list");
        XmlNodeList infoList = noteListNode.SelectNodes("track");

        foreach (XmlNode trackNode in infoList)
        {
            int trackIdx = System.Convert.ToInt32(trackNode.Attributes["idx"].Value);

            List<PatternEventInfo> vPatternEventInfo = new List<PatternEventInfo>();

            XmlNodeList noteInfoList = trackNode.SelectNodes("note");
            // A track with no note elements falls back to its tempo elements; a track with neither
            // still gets an empty event list.
            if (noteInfoList.Count == 0)
            {
                noteInfoList = trackNode.SelectNodes("tempo");
            }
            foreach (XmlNode noteInfoNode in noteInfoList)
            {
                // Attributes absent from the element keep these zero defaults, and attribute names
                // not matched below are ignored.
                int tick = 0; float dur = 0; int attr = 0; int ins = 0; int noteTempo = 0;
                XmlAttributeCollection attrColl = noteInfoNode.Attributes;
                foreach (XmlAttribute attrInfo in attrColl)
                {
                    if (attrInfo.Name == "tick") { tick = System.Convert.ToInt32(attrInfo.Value); }
                    else if (attrInfo.Name == "dur") { dur = System.Convert.ToSingle(attrInfo.Value, CultureInfo.InvariantCulture); }
                    else if (attrInfo.Name == "attr") { attr = System.Convert.ToInt32(attrInfo.Value); }
                    else if (attrInfo.Name == "ins") { ins = System.Convert.ToInt32(attrInfo.Value); }
                    else if (attrInfo.Name == "tempo") { noteTempo = System.Convert.ToInt32(attrInfo.Value); }
                }

                vPatternEventInfo.Add(new PatternEventInfo(trackIdx, tick, dur, attr, ins, noteTempo));
            }//foreach

            // Tracks are added in document order, and SetTrackInfo merges each one into the shared
            // tick-ordered lists.
            patternInfo.SetTrackInfo(trackIdx, vPatternEventInfo);

        }//foreach(XmlNode trackNode in infoList)

        return patternInfo;
    }//Load()
}
