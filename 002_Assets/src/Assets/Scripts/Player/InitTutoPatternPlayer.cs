/*
 * Runs the tutorial's rhythm pattern against the background song: Init loads the pattern, links
 * the nodes of each long note and gives events their view end ticks, and Play then starts one
 * coroutine per non-empty track together with the song and schedules the end. Update rebuilds the
 * song clock from real time each frame and seeks the audio when it drifts. Each user-play track
 * coroutine judges its events in order, spawns note objects as they enter the view window and
 * reports every judgment through eventJudgment. Init must come before Play, InitStageDeltaValues
 * or InitSongDeltaValues, because it resets their values and supplies m_patternInfo, which every
 * tick conversion reads. Stop or the scheduled EndGame fades the song out and then asks
 * InitTutoGame for the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitTutoPatternPlayer : MonoSingleton<InitTutoPatternPlayer> {
    /// <summary>
    /// Played by StopAudioClip when the song is still playing at stop time, alongside the
    /// two-second fade-out.
    /// </summary>
    public AudioClip stopAudioClip;

    public Action<int, int> eventGameCharacterStart;
    public Action<int> eventGameCharacterStop;

    /// <summary>
    /// Raised by PlayUserEvent after each judgment other than None, with the event, its judgment
    /// and the skill type from the judgment method.
    /// </summary>
    public Action<PatternEventInfo, CommonDefine.Judgment, CommonDefine.SkillType> eventJudgment;


    private bool m_isForceExit = false;
    private bool m_isPlay = false;
    private bool m_isPause = false;
    private bool m_isViewResult = false;

    /// <summary>
    /// Song length in seconds; playback counts as over at m_songTime + 2, which IsPlaying,
    /// IsForceExit and the EndGame timer all use.
    /// </summary>
    private float m_songTime = 0.0f;
    /// <summary>
    /// Real time at which playback started; Resume moves it forward by each pause so that elapsed
    /// time excludes pauses.
    /// </summary>
    private float m_playTime = 0.0f;
    /// <summary>
    /// Real time of the first Pause call; zero means not paused, so repeated Pause calls keep the
    /// earliest timestamp.
    /// </summary>
    private float m_pauseTime = 0.0f;
    /// <summary>
    /// Pattern clock in seconds, rebuilt from real elapsed time by UpdateTime and ForceSyncSound
    /// rather than read from the audio.
    /// </summary>
    private float m_curTime = 0.0f;

    /// <summary>
    /// User sync offset from LocalData, added to the clock whenever the audio is seeked, so the
    /// song runs this many seconds ahead of the pattern.
    /// </summary>
    private float m_addTimeValue = 0.0f;

    private AudioClip m_audioClip = null;
    private PatternInfo m_patternInfo = null;
    private AudioSource m_audioSource = null;

    private bool m_isRandom = false;

    /// <summary>
    /// Stage and song multipliers on the pressed-note windows, set from percentages; 1.0 means 100
    /// percent, and Init resets both to 1.0.
    /// </summary>
    private float m_judgmentStageDeltaValue = 1.0f;
    private float m_judgmentSongDeltaValue = 1.0f;

    private List<int> m_vRandomTrack = new List<int>();
    /// <summary>
    /// One active note object per spawned event, so Init can stop leftovers from an earlier run and
    /// StopNote can find an event's object.
    /// </summary>
    private Dictionary<PatternEventInfo, NoteObjectBase> m_dictPlayNoteObject = new Dictionary<PatternEventInfo, NoteObjectBase>();


    /// <summary>
    /// Ramped by CoroutineNoteSpeed and multiplied with m_defaultNoteSpeed to scale how far each
    /// note is from its hit point.
    /// </summary>
    private float m_noteSpeed = 1.0f;
    private float m_defaultNoteSpeed = 1.0f;

    /// <summary>
    /// Base judgment windows in seconds; Init copies them into m_judgementTimeRates at the integer
    /// values of Perfect through Good.
    /// </summary>
    private float[] judgment_time = new float[] {0.090f, 0.200f, 0.200f };
    private float[] m_judgementTimeRates = new float[5];

    #region 기본 함수

    /// <summary>
    /// The clock only advances while IsPlaying holds, so a paused, stopped or finished song freezes
    /// m_curTime and every tick derived from it.
    /// </summary>
    void Update() {
        if (IsPlaying == false) {
            return;
        }

        UpdateTime();

    }

    public void OnApplicationWillPause() {
    }

    /// <summary>
    /// Unity calls this with true when the app is suspended and false when it returns.
    /// </summary>
    void OnApplicationPause(bool isOut) {
        if (isOut) {
            Pause();
        }
        else {
            Resume();
        }
    }

    /// <summary>
    /// Must run before Play: it reloads the sync offset, parses the pattern, resets both judgment
    /// multipliers and rebuilds the judgment windows.
    /// </summary>
    public void Init(string pt, AudioClip bgClip, float songTime, float defaultNoteSpeed) {
        m_addTimeValue = Singleton<LocalData>.Instance.LoadFloat(LocalData.DataType.PatternSyncValue);

        m_patternInfo = PTLoadHelper.Load(pt);
        m_audioClip = bgClip;
        m_songTime = songTime;

        m_judgmentStageDeltaValue = 1.0f;
        m_judgmentSongDeltaValue = 1.0f;

        m_defaultNoteSpeed = defaultNoteSpeed;

        // Objects left from an earlier run are stopped before the map is cleared; once cleared,
        // nothing here could reach them again.
        foreach (KeyValuePair<PatternEventInfo, NoteObjectBase> value in m_dictPlayNoteObject){
            value.Value.Stop();
        }
        m_dictPlayNoteObject.Clear();

        // Long-note links and view end ticks must exist before Play, because PlayTrack and
        // GetCurTrack read them.
        MakePatternInfo();
        for (CommonDefine.Judgment judgment = CommonDefine.Judgment.Perfect; judgment <= CommonDefine.Judgment.Good; ++judgment){
            m_judgementTimeRates[(int)judgment] = judgment_time[(int)judgment];
        }
    }

    public void InitNoteAttr(CommonDefine.AddEquipType noteAttr){
        int gameCharacterCnt = CommonDefine.track_gamecharacter.Length;

        for (int i = 0; i < gameCharacterCnt; i++){
            int track = (int)CommonDefine.track_gamecharacter[i];
            var trackEventInfo = m_patternInfo.GetTrackEventInfo(track);
            var userPlayPatternEventInfo = m_patternInfo.GetUserPlayPatternEventInfoList();
            var userPlayPatternEventInfoNode = userPlayPatternEventInfo.First;

            for (int playPatternIndex = 0; playPatternIndex < trackEventInfo.Count; playPatternIndex++){
                if (userPlayPatternEventInfoNode == null){
                    break;
                }

                if (trackEventInfo[playPatternIndex].dur == 0.0f){
                    continue;
                }

                while (userPlayPatternEventInfoNode != null){
                    if (trackEventInfo[playPatternIndex].endTick < userPlayPatternEventInfoNode.Value.tick){
                        break;
                    }

                    userPlayPatternEventInfoNode = userPlayPatternEventInfoNode.Next;
                }
            }
        }
    }
    /// <summary>
    /// Percentage to multiplier, e.g. 80 gives 0.8 and shrinks every pressed window by a fifth;
    /// call after Init, which resets it to 1.0.
    /// </summary>
    public void InitStageDeltaValues(int judgment_delta) {
        m_judgmentStageDeltaValue = judgment_delta * 0.01f;
    }

    public void InitSongDeltaValues(int judgment_delta) {
        m_judgmentSongDeltaValue = judgment_delta * 0.01f;
    }

    /// <summary>
    /// Resets state and restarts the track coroutines before the song starts; StopAllCoroutines
    /// also ends any running note-speed ramp.
    /// </summary>
    public void Play() {
        m_isForceExit = false;
        m_isPlay = true;
        m_isPause = false;

        m_playTime = TimeHelper.realtimeSinceStartup;
        m_pauseTime = 0.0f;
        m_curTime = 0.0f;

        m_isViewResult = true;
        m_isRandom = false;

        m_noteSpeed = 1.0f;

        StopAllCoroutines();
        PlayTracks();

        MonoSingleton<AudioManager>.Instance.StopAudioClip(m_audioClip);
        m_audioSource = MonoSingleton<AudioManager>.Instance.PlayBGAClip(m_audioClip, false);

        if (m_audioClip == null) {
            return;
        }

        CancelInvoke("EndGame");
        // EndGame fires at the earlier of clip end and song time plus two seconds, e.g. a 95 s
        // clip with songTime 90 ends at 92 s.
        Invoke("EndGame", Mathf.Min(m_audioClip.length, m_songTime + 2.0f));

        // Seeks the song to the freshly reset clock plus the sync offset.
        ForceSyncSound();
    }

    /// <summary>
    /// Cancels the scheduled end, stops the clip through AudioManager and then runs the same end
    /// path as EndGame.
    /// </summary>
    public void Stop(bool IsViewResult = true) {
        CancelInvoke("EndGame");
        MonoSingleton<AudioManager>.Instance.StopAudioClip(m_audioClip);

        StopAudioClip();
    }

    /// <summary>
    /// EndGame is cancelled because Invoke keeps counting while the audio is paused; Resume
    /// schedules it again with the remaining time.
    /// </summary>
    public void Pause() {
        if (m_audioSource != null) {
            CancelInvoke("EndGame");
            m_audioSource.Pause();
            if (m_pauseTime == 0.0f) {
                m_pauseTime = TimeHelper.realtimeSinceStartup;
            }
        }
    }
    
    public void Resume() {
        // The sync offset is read again, so a value changed while paused takes effect on resume.
        m_addTimeValue = Singleton<LocalData>.Instance.LoadFloat(LocalData.DataType.PatternSyncValue);
        
        if (m_audioSource != null) {
            // Excludes the paused span from elapsed time, e.g. started at 10 s, paused at 30 s and
            // resumed at 45 s gives m_playTime 25 s and a clock of 20 s.
            m_playTime += (TimeHelper.realtimeSinceStartup - m_pauseTime);
            m_pauseTime = 0.0f;

            m_audioSource.Play();

            ForceSyncSound();
            
            CancelInvoke("EndGame");
            // Remaining time is the smaller of what is left of the clip and what is left before
            // songTime + 2, e.g. clip 95 s at 40 s, songTime 90 and clock 40 give min(55, 52) = 52
            // s.
            Invoke("EndGame", Mathf.Min(m_audioClip.length - m_audioSource.time, m_songTime + 2.0f - m_curTime));
        }
        
    }

    /// <summary>
    /// Once the source stops, IsPlaying turns false, so Update and every track coroutine stop
    /// advancing.
    /// </summary>
    public void OffSound() {
        if (m_audioSource != null && m_audioSource.isPlaying == true) {
            m_audioSource.Stop();

            ForceSyncSound();
        }
    }

    #endregion



    /// <summary>
    /// Progress x is 1 when the note is NoteViewTick ticks ahead, 0 at its tick and negative
    /// afterward; for x up to 1 it is eased to 1 - (1 - x)^6, e.g. x = 0.5 gives 0.984 and x = 0.2
    /// gives 0.738, so notes linger near the start and rush into the hit point. Weight 1 places the
    /// note at the start point and 0 at the end point.
    /// </summary>
    public Vector3 GetPositionAndRotation(PatternEventInfo patternEventInfo, out Vector3 outPosition, out Quaternion outRotation, out Vector3 outScale) {
        float curTick = CurTick;
        float tickDelta = (patternEventInfo.tick - curTick) / NoteViewTick;

        float invVal = 1f - tickDelta;
        //*** 노트가 사라지는 위치가 hitpoint 에서 plus로 멀어지는 로직
        tickDelta = (tickDelta <= 1) ? (1f - invVal * invVal * invVal * invVal * invVal * invVal) : tickDelta;


        if (patternEventInfo.patternEventType == CommonDefine.PatternEventType.Drop){
            tickDelta *= CommonDefine.dropnote_speed;
        }
        
        // A larger speed product raises the weight, keeping the note clamped at the start longer
        // and shortening its visible travel.
        tickDelta *= m_noteSpeed * m_defaultNoteSpeed;

        int track = patternEventInfo.track;
        Transform startPoint = TimeLine.Instance.GetStartPoint(track);
        Transform endPoint = TimeLine.Instance.GetEndPoint(track);

        Vector3 position0;
        Vector3 position1;

        if (tickDelta >= 0) {
            position0 = startPoint.position;
            position1 = endPoint.position;
        }
        else {
            position0 = startPoint.position;
            // Past its tick, the note aims at its current, possibly interpolated, track position
            // instead of the end point; the out argument writes the event's own type back.
            position1 = TimeLine.Instance.TrackToPosition(GetCurTrack(patternEventInfo, out patternEventInfo.patternEventType));
        }

        Vector3 scale0 = startPoint.localScale;
        Vector3 scale1 = endPoint.localScale;

        // The clamp holds notes that are more than one view span ahead at the start point and
        // start scale.
        float w = Mathf.Min(1, tickDelta);

        outPosition = (position0 - position1) * w + position1;
        outRotation = endPoint.rotation;
        outScale = (scale0 - scale1) * w + scale1;

        return position1;
    }

    /// <summary>
    /// Started by name so that StopCoroutine by name can end a running ramp, leaving only one ramp
    /// active.
    /// </summary>
    public void SetNoteSpeed(float noteSpeed) {
        StopCoroutine("CoroutineNoteSpeed");
        StartCoroutine("CoroutineNoteSpeed", noteSpeed);
    }

    /// <summary>
    /// Tps is ticks per second here, e.g. 480 ticks at Tps 240 is 2 s.
    /// </summary>
    public float TickToTime(float tick) {
        return (tick / m_patternInfo.Tps);
    }

    public float TickToAlpha(float noteTick) {
        float alpha = 1.0f;

        return alpha;
    }

    /// <summary>
    /// Needs m_audioSource and m_patternInfo; the clock gets a fixed lead of song_sync_tick_delta
    /// ticks, and the audio is seeked to the clock plus the user offset.
    /// </summary>
    void ForceSyncSound() {
        float elapsedSinceStarted = TimeHelper.realtimeSinceStartup - m_playTime;
        m_curTime = elapsedSinceStarted + (float)CommonDefine.song_sync_tick_delta / m_patternInfo.Tps;
        m_audioSource.time = m_curTime + m_addTimeValue;
    }

    void UpdateTime() {
        float elapsedSinceStarted = TimeHelper.realtimeSinceStartup - m_playTime;
        m_curTime = elapsedSinceStarted + (float)CommonDefine.song_sync_tick_delta / m_patternInfo.Tps;

        float timeSyncLagValue = Mathf.Abs((m_curTime + m_addTimeValue) - m_audioSource.time);
        // Drift up to 0.2 s is tolerated so the song is not seeked on every frame.
        if (timeSyncLagValue > 0.2f){
            ForceSyncSound();
        }
    }

    /// <summary>
    /// Clearing the source makes IsPlaying false, which halts the clock and the track coroutines
    /// before the result is requested.
    /// </summary>
    void SongEnd() {
        m_audioSource = null;
        MonoSingleton<InitTutoGame>.Instance.Result();
    }

    void EndGame() {
        StopAudioClip();
    }

    /// <summary>
    /// Both invokes are cancelled first so the result cannot be requested twice; a playing song
    /// fades from 1 to 0 over 2 s and SongEnd follows when the fade ends.
    /// </summary>
    void StopAudioClip() {
        CancelInvoke("EndGame");
        CancelInvoke("SongEnd");

        if (m_audioSource == null) {
            SongEnd();

            return;
        }

        if (m_audioSource.isPlaying){
            MonoSingleton<AudioManager>.Instance.SetVolumeAnim(m_audioClip, 1.0f, 0.0f, 2.0f, true);
            MonoSingleton<AudioManager>.Instance.PlayAudioClip(stopAudioClip);

            Invoke("SongEnd", 2.0f);
        }
        else {
            SongEnd();
        }
    }

    /// <summary>
    /// Only non-empty user-play tracks are prepared; other tracks keep their events as loaded.
    /// </summary>
    void MakePatternInfo() {
        for (int track = 0; track < m_patternInfo.TrackCount; track++) {
            var vTrackEventInfo = m_patternInfo.GetTrackEventInfo(track);
            if (vTrackEventInfo.Count == 0){
                continue;
            }

            if (CommonDefine.IsUserPlayTrack(track) == false){
                continue;
            }

            MakePatternInfo(vTrackEventInfo);
        }
    }

    void MakePatternInfo(List<PatternEventInfo> vEventInfo) {
        int eventCount = vEventInfo.Count;
        for (int eventIdx = 0; eventIdx < eventCount; ++eventIdx) {
            MakePatternInfo(vEventInfo[eventIdx]);
        }
    }

    /// <summary>
    /// Single notes stay judgeable and visible until NoteViewOverTick past their tick. A LongEnd
    /// links back to its previous node, and every earlier node in the chain gets the end's view end
    /// tick so the whole long note lives until its end passes.
    /// </summary>
    void MakePatternInfo(PatternEventInfo eventInfo) {
        switch (eventInfo.patternEventType) {
        case CommonDefine.PatternEventType.Default:
        case CommonDefine.PatternEventType.Drag:
        case CommonDefine.PatternEventType.Drop:
        case CommonDefine.PatternEventType.Hidden:
            eventInfo.SetViewEndTick(eventInfo.tick + NoteViewOverTick);
            break;
        case CommonDefine.PatternEventType.LongEnd: {
                eventInfo.SetPrevPatternEventInfo(m_patternInfo.FindPrevEvent(eventInfo, CommonDefine.GetPrevAttr(eventInfo.attr), true));
                eventInfo.SetViewEndTick(eventInfo.tick + NoteViewOverTick);

                for (PatternEventInfo prevPatternEventInfo = eventInfo.prevPatternEventInfo; prevPatternEventInfo != null; prevPatternEventInfo = prevPatternEventInfo.prevPatternEventInfo) {
                    if (prevPatternEventInfo.patternEventType == CommonDefine.PatternEventType.LongMiddle) {
                        // Setting the middle's own previous link here is what lets the loop step
                        // further back, so this must happen before the loop moves on.
                        prevPatternEventInfo.SetPrevPatternEventInfo(m_patternInfo.FindPrevEvent(prevPatternEventInfo, CommonDefine.GetPrevAttr(prevPatternEventInfo.attr), true));
                        prevPatternEventInfo.SetNextPatternEventInfo(m_patternInfo.FindNextEvent(prevPatternEventInfo, CommonDefine.GetNextAttr(prevPatternEventInfo.attr), true));
                    }
                    else if (prevPatternEventInfo.patternEventType == CommonDefine.PatternEventType.LongStart) {
                        prevPatternEventInfo.SetNextPatternEventInfo(m_patternInfo.FindNextEvent(prevPatternEventInfo, CommonDefine.GetNextAttr(prevPatternEventInfo.attr), true));
                    }

                    prevPatternEventInfo.SetViewEndTick(eventInfo.tick + NoteViewOverTick);
                }
            }
            break;
        }
    }

    /// <summary>
    /// Non-user tracks still get a coroutine, but PlayTrack only yields on them until
    /// StopAllCoroutines ends it.
    /// </summary>
    void PlayTracks() {

        for (int track = 0; track < m_patternInfo.TrackCount; ++track) {
            var vEventInfo = m_patternInfo.GetTrackEventInfo(track);
            if (vEventInfo.Count == 0){
                continue;
            }

            StartCoroutine(PlayTrack(track, vEventInfo));
        }
    }

    /// <summary>
    /// Returns true when the track should move on to its next event; judgments of None are not
    /// recorded or reported.
    /// </summary>
    bool UpdateUserPlayEvent(PatternEventInfo eventInfo) {
        bool isNext = false;
        
        CommonDefine.Judgment judgment;        
        CommonDefine.SkillType skillType = CommonDefine.SkillType.None;

        isNext = UpdateJudgment(eventInfo, out judgment, out skillType);

        
        if (judgment != CommonDefine.Judgment.None) {
            PlayUserEvent(eventInfo, judgment, isNext, skillType);
        }

        return isNext;
    }

    /// <summary>
    /// Event types without a case here return false with judgment None.
    /// </summary>
    bool UpdateJudgment(PatternEventInfo eventInfo, out CommonDefine.Judgment outJudgment, out CommonDefine.SkillType skillType) {
        skillType = CommonDefine.SkillType.None;
        outJudgment = CommonDefine.Judgment.None;

        bool isUpdate = false;

        switch (eventInfo.patternEventType) {
        case CommonDefine.PatternEventType.Default: {
                isUpdate = JudgmentDefaultNote(eventInfo, out outJudgment, out skillType);
            }
            break;
        case CommonDefine.PatternEventType.LongStart: {
                isUpdate = JudgmentLongStartNote(eventInfo, out outJudgment, out skillType);
            }
            break;
        case CommonDefine.PatternEventType.LongMiddle: {
                isUpdate = JudgmentLongMiddleNote(eventInfo, out outJudgment);
            }
            break;
        case CommonDefine.PatternEventType.LongEnd: {
                isUpdate = JudgmentLongEndNote(eventInfo, out outJudgment);
            }
            break;
        case CommonDefine.PatternEventType.Drag: {
                isUpdate = JudgmentDragNote(eventInfo, out outJudgment, out skillType);
            }
            break;
        }

        return isUpdate;
    }
    /// <summary>
    /// time_diff is positive before the note's time. Without a press, Miss comes once the note is
    /// more than 1.5 Good windows late, e.g. 0.3 s for a 0.200 s window, and the multipliers do not
    /// apply. With a press, windows are checked from Perfect to Good, each scaled by both
    /// multipliers and 1.5, e.g. 0.090 becomes 0.135 s, and the first window that holds |time_diff|
    /// wins.
    /// </summary>
    bool JudgmentDefaultNote(PatternEventInfo eventInfo, out CommonDefine.Judgment outJudgment, out CommonDefine.SkillType skillType){
        skillType = CommonDefine.SkillType.None;

        outJudgment = CommonDefine.Judgment.None;
        bool isPressed = TimeLine.Instance.IsPressTouch(GetCurTrack(eventInfo, out eventInfo.patternEventType));

        float time_diff = TickToTime(eventInfo.tick - CurTick);
        float abs_time_diff = Mathf.Abs(time_diff);

        if (isPressed == false){
            //*** 터치가 없는데 미스
            float miss_time = -m_judgementTimeRates[(int)CommonDefine.Judgment.Good] * 1.5f;
            if (time_diff < miss_time){
                outJudgment = CommonDefine.Judgment.Miss;
            }
        }
        else {            
            float deltaValue = m_judgmentSongDeltaValue * m_judgmentStageDeltaValue;

            for (CommonDefine.Judgment judgment = CommonDefine.Judgment.Perfect; judgment <= CommonDefine.Judgment.Good; ++judgment) {
                float judgmentValue = m_judgementTimeRates[(int)judgment] * deltaValue * 1.5f;

                if (abs_time_diff <= judgmentValue) {
                    outJudgment = judgment;
                    break;
                }                
            }

            // A press outside every window counts as Miss only when late; an early press yields
            // None and the note keeps waiting.
            if (outJudgment == CommonDefine.Judgment.None && time_diff < 0){
                outJudgment = CommonDefine.Judgment.Miss;
            }
        }

        return (outJudgment != CommonDefine.Judgment.None);
    }

    /// <summary>
    /// A press at or after the tick is Perfect at once and a press before it does nothing; the
    /// unpressed Miss rule matches JudgmentDefaultNote.
    /// </summary>
    bool JudgmentDragNote(PatternEventInfo eventInfo, out CommonDefine.Judgment outJudgment, out CommonDefine.SkillType skillType){
        skillType = CommonDefine.SkillType.None;

        outJudgment = CommonDefine.Judgment.None;
        bool isPressed = TimeLine.Instance.IsPressTouch(GetCurTrack(eventInfo, out eventInfo.patternEventType));

        float time_diff = TickToTime(eventInfo.tick - CurTick);
        if (isPressed == false){
            //*** 터치가 없는데 미스
            float miss_time = -m_judgementTimeRates[(int)CommonDefine.Judgment.Good] * 1.5f;
            if (time_diff < miss_time){
                outJudgment = CommonDefine.Judgment.Miss;
            }
        }
        else if ((eventInfo.tick - CurTick) < 0){     //*** 힛 공간에 도달했을떄 터치하면 퍼펙트 판정해줌
            outJudgment = CommonDefine.Judgment.Perfect;
        }

        return (outJudgment != CommonDefine.Judgment.None);
    }

    /// <summary>
    /// Until the start is judged, it is judged like a normal note, but it returns true only on
    /// Miss; a hit is recorded with isNext false, so the track stays on this note for its hold
    /// phase.
    /// </summary>
    bool JudgmentLongStartNote(PatternEventInfo eventInfo, out CommonDefine.Judgment outJudgment, out CommonDefine.SkillType skillType){
        skillType = CommonDefine.SkillType.None;

        outJudgment = CommonDefine.Judgment.None;

        if (eventInfo.judgment == CommonDefine.Judgment.None) {
            JudgmentDefaultNote(eventInfo, out outJudgment, out skillType);
            return (outJudgment == CommonDefine.Judgment.Miss);
        }

        bool isPressed = TimeLine.Instance.IsPressTouch(GetCurTrack(eventInfo, out eventInfo.patternEventType));
        bool isNext = false;

        float judgment_tick = CommonDefine.longnote_judgment_tick;

        if (eventInfo.judgment != CommonDefine.Judgment.None) {
            float tickDiff = eventInfo.judgmentTick - CurTick;
            float absTickDiff = Mathf.Abs(tickDiff);

            // While held, the stored judgment is reported again each time CurTick is more than
            // longnote_judgment_tick from judgmentTick, and the track moves on once the next node
            // is closer than that; releasing moves on with no judgment.
            if (isPressed) {
                if (absTickDiff > judgment_tick) {
                    bool isNextTick = (eventInfo.nextPatternEventInfo.tick - CurTick < judgment_tick) ? true : false;
                    outJudgment = eventInfo.judgment;
                    isNext = isNextTick;
                }
            }
            else {
                isNext = true;
            }
        }

        return isNext;
    }

    /// <summary>
    /// An unjudged middle waits for its tick; then a held press inherits the previous node's
    /// judgment and stays, and a release is a Miss that moves on. After that it repeats like a held
    /// start until released or marked Miss.
    /// </summary>
    bool JudgmentLongMiddleNote(PatternEventInfo eventInfo, out CommonDefine.Judgment outJudgment)
    {
        outJudgment = CommonDefine.Judgment.None;
        bool isPressed = TimeLine.Instance.IsPressTouch(GetCurTrack(eventInfo, out eventInfo.patternEventType));
        bool isNext = false;

        float judgment_tick = CommonDefine.longnote_judgment_tick;

        if (eventInfo.judgment == CommonDefine.Judgment.None)
        {
            if (eventInfo.tick <= CurTick)
            {
                outJudgment = isPressed ? eventInfo.prevPatternEventInfo.judgment : CommonDefine.Judgment.Miss;
                isNext = isPressed ? false : true;
            }
        }
        else
        {
            float tickDiff = eventInfo.judgmentTick - CurTick;
            float absTickDiff = Mathf.Abs(tickDiff);

            if (eventInfo.judgment != CommonDefine.Judgment.Miss && isPressed)
            {
                if (absTickDiff > judgment_tick)
                {
                    bool isNextTick = (eventInfo.nextPatternEventInfo.tick - CurTick < judgment_tick) ? true : false;
                    outJudgment = eventInfo.judgment;
                    isNext = isNextTick;
                }
            }
            else {
                isNext = true;
            }
        }

        return isNext;
    }

    /// <summary>
    /// The end adds no press check and takes the previous node's judgment as soon as its tick is
    /// reached.
    /// </summary>
    bool JudgmentLongEndNote(PatternEventInfo eventInfo, out CommonDefine.Judgment outJudgment)
    {
        outJudgment = CommonDefine.Judgment.None;
        bool isNext = false;
        
        if (eventInfo.tick <= CurTick) {
            outJudgment = eventInfo.prevPatternEventInfo.judgment;
            isNext = true;
        }

        return isNext;
    }

    /// <summary>
    /// Events whose view end lies past the song end never spawn; late events also pass the check,
    /// so they spawn at once.
    /// </summary>
    bool IsInVisiableEvent(PatternEventInfo info) {
        if (info.viewEndTick > SongTick) return false;

        return (info.tick - CurTick) < NoteViewTick;
    }

    /// <summary>
    /// Non-Miss judgments play a hit effect at the event's current, possibly interpolated, track
    /// position before the judgment is stored and reported.
    /// </summary>
    void PlayUserEvent(PatternEventInfo eventInfo, CommonDefine.Judgment judgment, bool isNext, CommonDefine.SkillType skillType) {
        if (judgment != CommonDefine.Judgment.Miss) {
            //*** 쿨폼 슬램 연출재생
            CoolbombObject coolbombObject = CoolbombPool.Instance.GetCoolbombObject(eventInfo.patternEventType, eventInfo.longSide);
            coolbombObject.Play(TimeLine.Instance.TrackToPosition(GetCurTrack(eventInfo, out eventInfo.patternEventType)));
        }

        eventInfo.Judgment(judgment, CurTick, isNext);

        Utility.SafeInvoke<PatternEventInfo, CommonDefine.Judgment, CommonDefine.SkillType>(eventJudgment, eventInfo, judgment, skillType);
    }

    /// <summary>
    /// Spawning an event again replaces its entry, so the map keeps one object per event.
    /// </summary>
    void StartNote(PatternEventInfo eventInfo) {
        NoteObjectBase noteObject = NoteObjectPool.Instance.GetNoteObject(eventInfo.patternEventType);
        noteObject.Play(eventInfo);

        if (m_dictPlayNoteObject.ContainsKey(eventInfo)) {
            m_dictPlayNoteObject[eventInfo] = noteObject;
        }
        else {
            m_dictPlayNoteObject.Add(eventInfo, noteObject);
        }
    }

    void StopNote(PatternEventInfo eventInfo) {
        NoteObjectBase noteObject = null;

        if (m_dictPlayNoteObject.TryGetValue(eventInfo, out noteObject)) {
            noteObject.Stop();
            m_dictPlayNoteObject.Remove(eventInfo);
        }
    }

    /// <summary>
    /// Held long-start and long-middle nodes slide toward the next node's track with tick progress,
    /// e.g. track 1 at tick 100, next track 3 at tick 200 and CurTick 150 give 2.0; the float lets
    /// long notes sit between tracks.
    /// </summary>
    float GetCurTrack(PatternEventInfo eventInfo, out CommonDefine.PatternEventType _type) {
        _type = eventInfo.patternEventType;

        switch (eventInfo.patternEventType) {
        case CommonDefine.PatternEventType.LongStart:
        case CommonDefine.PatternEventType.LongMiddle: {
                if (eventInfo.judgment == CommonDefine.Judgment.None) {
                    return eventInfo.track;
                }

                float t = Mathf.Clamp01((CurTick - eventInfo.tick) / (eventInfo.nextPatternEventInfo.tick - eventInfo.tick));
                
                return ((eventInfo.nextPatternEventInfo.track - eventInfo.track) * t) + eventInfo.track;
        }

        case CommonDefine.PatternEventType.Default:
        case CommonDefine.PatternEventType.LongEnd:
        case CommonDefine.PatternEventType.Drag:
        case CommonDefine.PatternEventType.Drop:
        case CommonDefine.PatternEventType.Hidden:
            return eventInfo.track;
        }
        return eventInfo.track;
    }

    /// <summary>
    /// Two cursors run per track, eventIdx for judging and viewIdx for spawning, and each moves by
    /// at most one event per frame. Events whose view end lies past the song end are skipped
    /// without a judgment, and the coroutine ends after the last event is judged.
    /// </summary>
    IEnumerator PlayTrack(int track, List<PatternEventInfo> vEventInfo) {
        int eventIdx = 0;
        int viewIdx = 0;

        bool isUserPlayTrack = CommonDefine.IsUserPlayTrack(track);

        while (true) {
            if (IsPlaying && isUserPlayTrack) {
                if (vEventInfo[eventIdx].viewEndTick > SongTick || UpdateUserPlayEvent(vEventInfo[eventIdx])) {
                    ++eventIdx;
                    if (eventIdx >= vEventInfo.Count) {
                        break;
                    }
                }

                if (vEventInfo.Count > viewIdx && IsInVisiableEvent(vEventInfo[viewIdx])) {
                    StartNote(vEventInfo[viewIdx]);
                    ++viewIdx;
                }
            }

            yield return 0;
        }
    }

    /// <summary>
    /// Ramps linearly over 0.5 s of song clock, so it halts while the clock is frozen, e.g. 1 to 2
    /// reads 1.5 at 0.25 s; the target is set exactly at the end.
    /// </summary>
    IEnumerator CoroutineNoteSpeed(float noteSpeed) {
        float speedChangeTime = 0.5f;
        float startTime = CurTime;
        float startSpeed = m_noteSpeed;

        while (true) {
            yield return null;

            float delta01 = (CurTime - startTime) / speedChangeTime;
            if (delta01 >= 1.0f) {
                break;
            }

            m_noteSpeed = (noteSpeed - startSpeed) * delta01 + startSpeed;
        }

        m_noteSpeed = noteSpeed;
    }

    void OnDestroy(){
        // AudioManager is only used when Instance_noneCreate returns one; then the clip is stopped
        // and the source rewound.
        if (MonoSingleton<AudioManager>.Instance_noneCreate != null){
            if (m_audioClip != null){
                MonoSingleton<AudioManager>.Instance.StopAudioClip(m_audioClip);
                m_audioClip = null;
            }

            if (m_audioSource != null){
                m_audioSource.time = 0.0f;
                m_audioSource = null;
            }
        }
    }

    public bool IsPlaying {
        // Turns false once the clock passes song time plus two seconds, even if the audio is still
        // playing.
        get { return m_isPlay && m_audioSource != null && m_audioSource.isPlaying && (m_songTime + 2.0f) >= CurTime; }
    }

    public bool IsPause {
        get { return m_isPause; }
    }

    public bool IsViewResult {
        get { return m_isViewResult; }
    }
    
    public float CurTime {
        get { return m_curTime; }
    }

    public float CurTick {
        // Seconds to ticks, e.g. Tps 240 at 2.5 s is tick 600.
        get { return m_patternInfo.Tps * CurTime; }
    }

    public float SongTick {
        get { return m_patternInfo.Tps * SongTime; }
    }

    public float SongTime {
        get { return m_songTime; }
    }

    public float Tempo {
        get { return m_patternInfo.Tempo; }
    }

    /// <summary>
    /// Position within the current beat from 0 to 1, e.g. tempo 120 gives 0.5 s beats, and a clock
    /// of 1.3 s gives 0.3 / 0.5 = 0.6.
    /// </summary>
    public float CurBeat01 {
        get {
            float beatTime = 60.0f / m_patternInfo.Tempo;
            float count = CurTime % beatTime;

            return count / beatTime;
        }
    }

    /// <summary>
    /// note_view_time is scaled by 1 - (tempo - default) / (2 * default), e.g. a tempo 1.5 times
    /// the default gives 0.75, so faster songs show notes for less time and slower ones for longer.
    /// </summary>
    public float NoteViewTick{
        get{
            float p1 = m_patternInfo.Tempo - CommonDefine.default_tempo; 
            float p2 = (p1 / CommonDefine.default_tempo) / 2;

            float p4 = 1f - p2;
            return CommonDefine.note_view_time * p4 * m_patternInfo.Tps;
        }
    }


    /// <summary>
    /// Same tempo factor on note_view_over_time; MakePatternInfo adds it to event ticks to set
    /// their view end ticks.
    /// </summary>
    public float NoteViewOverTick {
        get {
            float p1 = m_patternInfo.Tempo - CommonDefine.default_tempo;
            float p2 = (p1 / CommonDefine.default_tempo) / 2;

            float p4 = 1f - p2;
            return CommonDefine.note_view_over_time * p4 * m_patternInfo.Tps;
        }
    }

    public float NoteSpeed{
        get{
            return m_noteSpeed;
        }
    }

    public float DefaultNoteSpeed {
        get {
            return m_defaultNoteSpeed;
        }
    }

    public  bool IsForceExit{
        get{return m_isForceExit || (m_songTime + 2.0f) < CurTime;}
        set{m_isForceExit = value;}
    }

    /// <summary>
    /// Setting the offset seeks the audio at once, so it needs a loaded pattern and an audio
    /// source.
    /// </summary>
    public float addTimeValue {
        get { return m_addTimeValue; }
        set {
            m_addTimeValue = value;
            ForceSyncSound();
        }
    }
}
