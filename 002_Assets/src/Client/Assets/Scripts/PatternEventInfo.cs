using UnityEngine;

/// <summary>
/// 패턴에서 생성되는 노트 정보
/// </summary>
public class PatternEventInfo
{
    
    public int tempo;
    public int track; // 노트 트랙
    public float tick; // 노트 위치 틱
    public int iTick; // 노트 위치 틱
    public float dur; // 롱노트시 기간
    public int attr; // 노트 속성
    public int ins; // 악기
    public float viewEndTick; // view 활성화 유지할 endtick
    public CommonDefine.PatternEventType patternEventType; // 패턴기록 타입
    public CommonDefine.AddEquipType noteAttr; // 노트 가중치

    public PatternEventInfo prevPatternEventInfo; // 이전 이벤트 정보
    public PatternEventInfo nextPatternEventInfo; // 다음 이벤트 정보

    public float judgmentTick; // 판정tick
    public CommonDefine.Judgment judgment = CommonDefine.Judgment.None; // 판정 등급
    public bool isJudgmentEnd = false; // 채보 종료 후 판정완료 flag, 롱노트 중도 판정 방지

    public CommonDefine.LongNonteSide longSide = CommonDefine.LongNonteSide.None; // 롱노트 좌,우 위치

    public PatternEventInfo(int _track, int _tick, float _dur, int _attr, int _ins, int _tmp)
    {
		// Long notes on game character tracks start 10 ticks earlier and last 5 ticks longer. For
		// example, tick 480 with dur 120 becomes tick 470 with dur 125, so the end moves from 600
		// to 595.
		if (_dur > 0 && CommonDefine.IsGameCharacterTrack(_track))
		{
			_dur += 5;
            _tick -= 10;
        }

		track = _track;
        tick = _tick;
        iTick = _tick;
        dur = _dur;
        attr = _attr;
        ins = _ins;
        tempo = _tmp;

        patternEventType = CommonDefine.PatternAttrToEventType(attr);
        longSide = CommonDefine.GetLongNoteSide(attr);

        prevPatternEventInfo = null;
        nextPatternEventInfo = null;
    }

    /// <summary>
    /// Leaves tempo, the links and viewEndTick at their defaults. _judgmentTrack is not stored.
    /// </summary>
    public PatternEventInfo(int _track, int _judgmentTrack, int _tick, float _dur, int _attr, int _ins)
    {
        track = _track;
        tick = _tick;
        iTick = _tick;
        dur = _dur;
        attr = _attr;
        ins = _ins;

        patternEventType = CommonDefine.PatternAttrToEventType(attr);
        longSide = CommonDefine.GetLongNoteSide(attr);
    }

    public float endTick
    {
        get
        {
            return tick + dur;
        }
    }

    /// <summary>
    /// 이전 이벤트 정보
    /// </summary>
    public void SetPrevPatternEventInfo(PatternEventInfo _prevPatternEventInfo)
    {
        prevPatternEventInfo = _prevPatternEventInfo;
    }

    /// <summary>
    /// 다음 이벤트 정보
    /// </summary>
    public void SetNextPatternEventInfo(PatternEventInfo _nextPatternEventInfo)
    {
        nextPatternEventInfo = _nextPatternEventInfo;

        // The duration becomes the gap to the next event. For example, tick 100 with the next
        // event at 340 gives dur 240. The argument must not be null.
        dur = nextPatternEventInfo.tick - tick;
    }

    /// <summary>
    /// View 활성화 할 endtick 설정
    /// </summary>
    public void SetViewEndTick(float _viewEndTick)
    {
        viewEndTick = _viewEndTick;
    }

    /// <summary>
    /// 노트 가중치 설정
    /// </summary>
    public void SetNoteAttr(CommonDefine.AddEquipType _noteAttr)
    {
        noteAttr = _noteAttr;
    }

    public void Judgment(CommonDefine.Judgment _judgment, float _judgmentTick, bool _isJudgmentEnd)
    {
        judgment = _judgment;
        judgmentTick = _judgmentTick;
        isJudgmentEnd = _isJudgmentEnd;
    }

    /// <summary>
    /// Orders events by ascending tick; usable with List.Sort.
    /// </summary>
    public static int Sort(PatternEventInfo a, PatternEventInfo b)
    {
        return a.tick.CompareTo(b.tick);
    }

    public enum LONGNOTESIDE
    {
        NONE = -1,
        LEFT,
        RIGHT,
    }
}
