/*
 * Holds one parsed pattern: header values set through SetHeaderInfo, and per-track event lists
 * added through SetTrackInfo. Each added track is stored as its own copied list keyed by track
 * index. It is also merged into a tick-ordered linked list of all events, and tracks that
 * CommonDefine.IsUserPlayTrack accepts are merged a second time into a separate user-play list.
 * FindPrevEvent and FindNextEvent walk those linked lists from a given event to the nearest event
 * with a matching attr, and the getters return the internal collections themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

// ------------------------------------------------------------------
/// <summary>
/// 패턴 정보
/// </summary>
public class PatternInfo
{
    // ------------------------------------------------------------------
    //  member
    // ------------------------------------------------------------------
    //  refer member
    // ------------------------------------------------------------------
    
    string m_version;
    float m_tempo;
    float m_tpm;
    float m_totalTick;
    /// <summary>
    /// Length in seconds; PTLoadHelper has already divided the header's millisecond value by 1000.
    /// </summary>
    float m_totalSecond;
    int m_trackCount;
    float m_tps;

    /// <summary>
    /// Per-track copies of the event lists, keyed by track index.
    /// </summary>
    Dictionary<int, List<PatternEventInfo>> m_dictEventInfo = new Dictionary<int, List<PatternEventInfo>>();
    /// <summary>
    /// Events from every added track, sorted by tick; events with equal ticks stay in the order
    /// they were added.
    /// </summary>
    LinkedList<PatternEventInfo> m_vEventInfo = new LinkedList<PatternEventInfo>();
    /// <summary>
    /// Same ordering as m_vEventInfo, but filled only from tracks that IsUserPlayTrack accepts.
    /// </summary>
    LinkedList<PatternEventInfo> m_vUserPlayEventInfo = new LinkedList<PatternEventInfo>();
    // ------------------------------------------------------------------
    /// <summary>
    /// 생성자
    /// </summary>
    public PatternInfo ()
    {

    }//PatternInfo ()

    // ------------------------------------------------------------------
    /// <summary>
    /// 헤더 정보 설정
    /// </summary>
    /// <param name="version"></param>
    /// <param name="tempo"></param>
    /// <param name="tpm"></param>
    /// <param name="totalTick"></param>
    /// <param name="totalSecond"></param>
    /// <param name="trackCount"></param>
    /// <param name="tps"></param>
    public void SetHeaderInfo(string version, float tempo, float tpm, float totalTick
        , float totalSecond, int trackCount, float tps)
    {
        m_version = version;
        m_tempo = tempo;
        m_tpm = tpm;
        m_totalTick = totalTick;
        m_totalSecond = totalSecond;
        m_trackCount = trackCount;
        m_tps = tps;
    }

    // ------------------------------------------------------------------
    /// <summary>
    /// 트랙 정보 설정
    /// </summary>
    /// <param name="track"></param>
    /// <param name="vPatternEventInfo"></param>
    public void SetTrackInfo(int track, List<PatternEventInfo> vPatternEventInfo)
    {
        bool isUserPlayTrack = CommonDefine.IsUserPlayTrack(track);

        // A second call for the same track replaces its dictionary entry with a copy of the new
        // list.
        if (m_dictEventInfo.ContainsKey(track))
        {
            m_dictEventInfo[track] = new List<PatternEventInfo>(vPatternEventInfo);
        }
        else
        {
            m_dictEventInfo.Add(track, new List<PatternEventInfo>(vPatternEventInfo));
        }        

        // [ 이벤트 정보 리스트 생성 ]
        // => 사용자 플레이 트랙은 모두 넣어 둔다.
        LinkedListNode<PatternEventInfo> curNode = m_vEventInfo.First;
        // The cursor is not reset between events, so each search resumes from the node just
        // inserted; this keeps the list in tick order when a track's events arrive in ascending
        // tick order. Example: list ticks [0,480,960] and new events [480,720]. The 480 event
        // passes 0 and 480 (not greater), so it is inserted before 960. Then 720 passes that new
        // 480 node and is also inserted before 960, giving [0,480,480,720,960].
        foreach(PatternEventInfo patternEventInfo in vPatternEventInfo)
        {
            while (true)
            {
                if (null == curNode)
                {
                    curNode = m_vEventInfo.AddLast(patternEventInfo);
                    break;
                }
                // The test is strictly greater, so a new event with the same tick as existing ones
                // is placed after them.
                if (curNode.Value.tick > patternEventInfo.tick)
                {
                    curNode = m_vEventInfo.AddBefore(curNode, patternEventInfo);
                    break;
                }

                curNode = curNode.Next;
            }
        }

        // [ 사용자 플레이 패턴 이벤트 정보 ]
        if (isUserPlayTrack)
        {
            // Same merge as above, applied to the user-play list with its own cursor starting from
            // that list's head.
            LinkedListNode<PatternEventInfo> curUserPlayNode = m_vUserPlayEventInfo.First;

            foreach (PatternEventInfo patternEventInfo in vPatternEventInfo)
            {
                while (true)
                {
                    if (null == curUserPlayNode)
                    {
                        curUserPlayNode = m_vUserPlayEventInfo.AddLast(patternEventInfo);
                        break;
                    }                    

                    if (curUserPlayNode.Value.tick > patternEventInfo.tick)
                    {
                        curUserPlayNode = m_vUserPlayEventInfo.AddBefore(curUserPlayNode, patternEventInfo);
                        break;
                    }

                    curUserPlayNode = curUserPlayNode.Next;
                }//while (true)
            }//foreach
        }//if (isUserPlayTrack)

    }//SetTrackInfo()

    // ------------------------------------------------------------------
    /// <summary>
    /// 트랙 정보 반환
    /// </summary>
    /// <param name="track"></param>
    /// <returns></returns>
    public List<PatternEventInfo> GetTrackEventInfo(int track)
    {
        // An unknown track yields a fresh empty list that is not stored. A known track returns the
        // stored list itself, so changes made by the caller are seen by later calls.
        if (!m_dictEventInfo.TryGetValue(track, out var list))
        {
            return new List<PatternEventInfo>();
        }
        return list;
    }

    /// <summary>
    /// Finds curEventInfo in the chosen list, then walks backward and returns the first earlier
    /// event whose attr equals any entry of attr. It returns null if curEventInfo is not in that
    /// list, if no earlier event matches, or if attr is empty.
    /// </summary>
    public PatternEventInfo FindPrevEvent(PatternEventInfo curEventInfo, ObscuredInt[] attr, bool onlyUserPlayTrack)
    {
        var cur = onlyUserPlayTrack ? m_vUserPlayEventInfo.Find(curEventInfo) : m_vEventInfo.Find(curEventInfo);

        if (null == cur)
        {
            return null;
        }

        while (true)
        {
            cur = cur.Previous;
            if (null == cur)
                break;

            // Each ObscuredInt is cast to int before comparing against the event's plain attr
            // value.
            for (int i = 0, count = attr.Length; i < count; i++)
            {
                if (cur.Value.attr == (int)attr[i])
                    return cur.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Mirror of FindPrevEvent that walks forward through Next, returning the nearest later event
    /// whose attr matches any entry, or null.
    /// </summary>
    public PatternEventInfo FindNextEvent(PatternEventInfo curEventInfo, ObscuredInt[] attr, bool onlyUserPlayTrack)
    {
        var cur = onlyUserPlayTrack ? m_vUserPlayEventInfo.Find(curEventInfo) : m_vEventInfo.Find(curEventInfo);

        if (null == cur)
        {
            return null;
        }

        while (true)
        {
            cur = cur.Next;
            if (null == cur)
                break;

            for (int i = 0, count = attr.Length; i < count; i++)
            {
                if (cur.Value.attr == (int)attr[i])
                    return cur.Value;
            }
        }

        return null;
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 패턴 이벤트 정보 리스트 반환
    /// </summary>
    /// <returns></returns>
    public LinkedList<PatternEventInfo> GetPatternEventInfoList()
    {
        // Returns the internal linked list rather than a copy, so callers see later SetTrackInfo
        // merges and can alter the stored order.
        return m_vEventInfo;
    }

    // ------------------------------------------------------------------
    /// <summary>
    /// 사용자 플레이 패턴 이벤트 정보 리스트 반환
    /// </summary>
    /// <returns></returns>
    public LinkedList<PatternEventInfo> GetUserPlayPatternEventInfoList()
    {
        // Also the internal list; it stays empty until a user-play track has been added.
        return m_vUserPlayEventInfo;
    }

    // ------------------------------------------------------------------
    /// <summary>
    /// 버전
    /// </summary>
    public string Version
    {
        get
        {
            return m_version;
        }
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 템포
    /// </summary>
    public float Tempo
    {
        get
        {
            return m_tempo;
        }
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 4분음표 해상도(tpm)
    /// </summary>
    public float Tpm
    {
        get
        {
            return m_tpm;
        }
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 총 틱
    /// </summary>
    public float TotalTick
    {
        get
        {
            return m_totalTick;
        }
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 총 시간(초)
    /// </summary>
    public float TotalSecond
    {
        get
        {
            return m_totalSecond;
        }
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 트랙 수
    /// </summary>
    public int TrackCount
    {
        get
        {
            return m_trackCount;
        }
    }
    // ------------------------------------------------------------------
    /// <summary>
    /// 초당 틱
    /// </summary>
    public float Tps
    {
        get
        {
            return m_tps;
        }
    }
}
