/*
 * Plays a rhythm-game note pattern in step with its song. Init loads the pattern, works out how
 * long each note stays on screen and links the parts of each long note. Play starts the audio, one
 * coroutine per non-empty track and a timed EndGame. Update then keeps m_curTime on the real-time
 * clock and reseeks the audio when the two drift apart. Track coroutines read CurTick to spawn
 * note objects, judge touch input (raising eventJudgment) or fire the game-character callbacks.
 * Call Init before InitNoteAttr, Play or any tick getter; Pause and Resume shift the clock origin,
 * and every ending path goes through StopAudioClip to SongEnd, which changes the game state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Judgment = CommonDefine.Judgment;
using SkillType = CommonDefine.SkillType;
using PatternEventType = CommonDefine.PatternEventType;
using AddEquipType = CommonDefine.AddEquipType;

/// <summary>
/// 패턴 플레이어
/// </summary>
public class PatternPlayer : MonoSingleton<PatternPlayer>
{
    /// <summary>
    /// Played when the song is cut short by FailGame or StopAudioClip, while the song volume fades
    /// out over 2 seconds.
    /// </summary>
    public AudioClip 				stopAudioClip;				/// 정지 사운드

    /// <summary>
    /// Raised through Utility.SafeInvoke with the game-character index derived from the track and
    /// the event's attr, once the event's tick is reached.
    /// </summary>
    public System.Action<int, int>	eventGameCharacterStart;	/// 캐릭터 이벤트 시작
    /// <summary>
    /// Raised with the game-character index once the same event's endTick is reached, which ends
    /// that event on its track.
    /// </summary>
    public System.Action<int> 		eventGameCharacterStop;     /// 캐릭터 이벤트 종료

    /// <summary>
    /// Raised from PlayUserEvent after the event has recorded its judgment, carrying the judgment
    /// after any GoodToPerfect upgrade.
    /// </summary>
    public System.Action<PatternEventInfo, CommonDefine.Judgment, CommonDefine.SkillType> eventJudgment;   /// 판정
    
    /// <summary>
    /// Chosen through PlayEffect and read each frame by TickToAlpha; Invalid and None both leave
    /// notes fully opaque.
    /// </summary>
    public enum BlinkEffectorType
    {
        Invalid = -1,

        None,
        Blink,      // 알파값 변형
		FadeIn,		// 페이드인
		FadeOut,	// 페이드 아웃

		MAX_NUM,
    }
    
    /// <summary>
    /// Cleared by Play and set by Stop through IsForceExit; the IsForceExit getter also turns true
    /// by itself once the song time plus 2 seconds has passed.
    /// </summary>
    private bool				m_isForceExit;			/// 강제 종료 여부
    private bool                m_isPlay;               /// 플레이 여부
    private bool                m_isPause;              /// 일시 정지 여부
    private bool                m_isViewResult;         /// 결과창 연출 여부

    /// <summary>
    /// Song length in seconds from Init; IsPlaying, IsForceExit and the EndGame timer all allow it
    /// a 2-second tail.
    /// </summary>
    private float               m_songTime;             /// 곡 시간 (seconds)
    /// <summary>
    /// Real-time origin of the game clock: set in Play and moved later by the length of each pause
    /// in Resume, so m_curTime does not jump after a pause.
    /// </summary>
    private float               m_playTime;             /// 플레이 시작 시간
    /// <summary>
    /// Each Play adds the previous run's m_curTime here before resetting it, so TotalPlayTime spans
    /// restarts.
    /// </summary>
    private float               m_totalPlayTime;        /// 전체 플레이 시간
    private float               m_constStartTime;       /// 상수된 플레이 시작 시간
    /// <summary>
    /// Zero means no pause is pending; Pause records only the first call, so calling it twice does
    /// not shorten the span that Resume removes.
    /// </summary>
    private float               m_pauseTime;            /// 일시 정지 시간
    /// <summary>
    /// Seconds since m_playTime plus song_sync_tick_delta turned into seconds; every tick getter
    /// derives from it, and only UpdateTime and ForceSyncSound write it.
    /// </summary>
    private float               m_curTime;              /// 현재 시간 (seconds)

    /// <summary>
    /// User sync offset from LocalData, added to m_curTime when seeking the audio; a positive value
    /// keeps the audio ahead of the notes.
    /// </summary>
    private float               m_addTimeValue;         /// 추가 시간 값

    private AudioClip           m_audioClip;            /// 곡 Clip

    private PatternInfo         m_patternInfo;          /// 패턴 정보

    /// <summary>
    /// Runtime multiplier, reset to 1 by Play and ramped by CoroutineNoteSpeed;
    /// GetPositionAndRotation multiplies it with m_defaultNoteSpeed.
    /// </summary>
    private float               m_noteSpeed = 1f;       /// 노트 떨어지는 속도
    private float               m_defaultNoteSpeed = 1f;/// 노트 기본스피드
    private AudioSource         m_audioSource;
    private BlinkEffectorType	m_blinkEffector;

    /// <summary>
    /// Percent-based scale for every judgment window, set by InitStageDeltaValues; 1 leaves windows
    /// as loaded.
    /// </summary>
    private float               m_judgmentStageDeltaValue = 1f;     /// 판정 시간딜레이 수치(스테이지)
	private float               m_judgmentSongDeltaValue = 1f;      /// 판정 시간딜레이 수치(곡)
    /// <summary>
    /// While true, GetRandomTrack maps each user-play track through the permutation built by
    /// PlayRandom.
    /// </summary>
    private bool				m_isRandom;				// 트랙 랜덤 여부
	private List<int> 			m_vRandomTrack = new List<int>();	// 랜덤할 트랙 배열
    private AddEquipType        currentNoteAttr;

    /// <summary>
    /// Note objects spawned by StartNote, keyed by their event; Init stops all of them before
    /// clearing the map.
    /// </summary>
    private Dictionary<PatternEventInfo, NoteObjectBase>    m_dictPlayNoteObject = new Dictionary<PatternEventInfo, NoteObjectBase>();
    private int                 m_lastPlayDropNoteAudioClipTick;

    /// <summary>
    /// Judgment windows in seconds, indexed by the Judgment value; Init fills Perfect through Good,
    /// so those values must cast below 5.
    /// </summary>
    private float[] 			m_judgementTimeRates = new float[5];

	// 업데이트.
	void Update () 
	{
        // The clock stops whenever play, pause or game state rule it out, and so does CurTick; the
        // track coroutines then see no progress and wait.
        if ( IsPlaying == false || IsPause || Singleton< GameStateManager >.Instance.CurrentInGameState != INGAMESTATE.Play )
        {
            return;
        }

        UpdateTime();
	}

    /// <summary>
    /// 초기화
    /// </summary>
    /// <param name="pt"></param>
    public void    Init( string pt, AudioClip bgClip, float songTime, float defaultNoteSpeed )
    {
        // The sync offset is reloaded on every Init and Resume, so a changed setting takes effect
        // at the next start or resume.
        m_addTimeValue = Singleton<LocalData>.Instance.LoadFloat(LocalData.DataType.PatternSyncValue);
		m_patternInfo	    = PTLoadHelper.Load( pt );

        m_audioClip         = bgClip;
		m_songTime			= songTime;		

        // Resets both window scales so values from a previous stage do not carry over;
        // InitStageDeltaValues and InitSongDeltaValues must come after Init.
        m_judgmentStageDeltaValue = 1f;
        m_judgmentSongDeltaValue = 1f;

        m_defaultNoteSpeed = defaultNoteSpeed;

        // Notes still shown from an earlier run are stopped before the map is cleared, so none of
        // them are left on screen.
        foreach( var pair in m_dictPlayNoteObject)
        {
            NoteObjectBase note = pair.Value;
            note.Stop();
        }

        m_dictPlayNoteObject.Clear();

        // Needs the freshly loaded m_patternInfo; it sets view-end ticks and long-note links that
        // the track coroutines rely on later.
        MakePatternInfo();

        // Steps through the enum from Perfect to Good by increment, so the values in between must
        // be contiguous.
        for (Judgment i = Judgment.Perfect; i <= Judgment.Good; ++i)
        {
            m_judgementTimeRates[(int)i] = XtsDataManager.Instance.GetJudgmentTimeRate(i);
        }
    }

    /// <summary>
    /// Marks user-play Default notes with noteAttr when they fall inside a game-character event of
    /// non-zero duration, from its tick to its endTick. The user-play cursor restarts at the list
    /// head for each character track but only moves forward across that track's events, so both
    /// lists need to be in tick order. Example: an event 100–200 with user notes at 90, 150 and 250
    /// marks only 150. The note at 90 is passed over, and 250 stops the walk and waits for the next
    /// event.
    /// </summary>
    public void		InitNoteAttr( AddEquipType noteAttr )
    {
        currentNoteAttr = noteAttr;
        for (int i = 0, max = CommonDefine.track_gamecharacter.Length; i < max; ++i)
        {
            List<PatternEventInfo> list = m_patternInfo.GetTrackEventInfo((int)CommonDefine.track_gamecharacter[i]);
            LinkedList<PatternEventInfo> lsUserPlay = m_patternInfo.GetUserPlayPatternEventInfoList();
            LinkedListNode<PatternEventInfo> userPlayNode = lsUserPlay.First;
            foreach (PatternEventInfo li in list)
            {
                if (userPlayNode == null)
                {//노드가 없으면 찾을 필요가 없다.
                    break;
                }
                if (li.dur == 0) //듀레이션 0인 넘들은 skip
                    continue;

                while (userPlayNode != null)
                {
                    // The user note lies past this event's end, so the walk leaves the cursor
                    // there for the next event.
                    if (li.endTick < userPlayNode.Value.tick)
                    {
                        break;
                    }

                    if (userPlayNode.Value.patternEventType == CommonDefine.PatternEventType.Default)
                    {//높은놈이 나왔지만, 기본 노트가 아니면 스킬이 적용되지 않는다.
                        // Notes before the event's start are skipped but still consumed, since the
                        // cursor moves past them below.
                        if (li.tick <= userPlayNode.Value.tick)
                        {
                            userPlayNode.Value.SetNoteAttr( noteAttr );
                        }
                    }

                    userPlayNode = userPlayNode.Next;
                }
            }
		}
	}
	
	/// <summary>
	/// 스테이지내 판정 시간 딜레이 설정
	/// </summary>
	/// <param name="judgment_delta"></param>
	public void		InitStageDeltaValues( int judgment_delta )
	{
		// Example: a delta of 120 gives 1.2, which widens every judgment window by 20 percent.
		m_judgmentStageDeltaValue = judgment_delta * 0.01f;
	}
	
	/// <summary>
	/// 곡 판정내 시간 딜레이 설정
	/// </summary>
	/// <param name="judgment_delta"></param>
	public void		InitSongDeltaValues( int judgment_delta )
	{
		m_judgmentSongDeltaValue = judgment_delta * 0.01f;
	}
    /// <summary>
    /// 연주
    /// </summary>
    public void    Play()
    {
		m_isForceExit = false;
		
        m_isPlay        = true;
        m_isPause       = false;
        m_playTime      = TimeHelper.realtimeSinceStartup;
        m_constStartTime     = m_playTime;
        // Adds the previous run's elapsed time to the total before the clock is reset.
        m_totalPlayTime += m_curTime;
        m_curTime       = 0f;

        m_lastPlayDropNoteAudioClipTick = 0;

        m_isViewResult          = true;
        m_blinkEffector         = PatternPlayer.BlinkEffectorType.None;
        m_isRandom      		= false;
        m_noteSpeed             = 1f;

        m_lastPlayDropNoteAudioClipTick = 0;

        // Stops the old track coroutines and any CoroutineNoteSpeed ramp, so a restart never runs
        // two sets of tracks.
        StopAllCoroutines();
        // The tracks start before the audio, but they idle until IsPlaying sees the new source
        // playing.
        PlayTracks();

        // Any earlier playback of the clip is stopped first; the returned source is the one that
        // IsPlaying, pause and sync code all use.
        MonoSingleton<AudioManager>.Instance.StopAudioClip( m_audioClip );
        m_audioSource = MonoSingleton<AudioManager>.Instance.PlayBGAClip( m_audioClip, false );

        // Without a clip no EndGame is scheduled and no sync happens.
        if ( m_audioClip == null )
        {
            return;
        } 

        CancelInvoke("EndGame");
        // Ends at the clip's length or at the song time plus 2 seconds, whichever comes first; a
        // 125-second clip with a 120-second song ends at 122.
        Invoke("EndGame", Mathf.Min( m_audioClip.length, m_songTime + 2f ) );

        // Seeks the audio to the freshly reset clock plus the user offset, so the notes and the
        // sound start together.
        ForceSyncSound();
    }
	
	/// <summary>
	/// 중지
	/// </summary>
	public void		Stop( bool IsViewResult = true )
	{
        // Cancels the scheduled end first, so EndGame cannot run a second time after a manual
        // stop.
        CancelInvoke( "EndGame" );

        MonoSingleton< AudioManager >.Instance.StopAudioClip( m_audioClip );

        IsForceExit = true;     // 강제종료
        m_isViewResult = IsViewResult;

        // Only when results are to be shown does the stop go through StopAudioClip, which leads to
        // SongEnd and the state change.
        if( IsViewResult )
        {
            StopAudioClip();
        }
	}
	
	/// <summary>
	/// 일시 정지
	/// </summary>
	public void		Pause()
	{
        if ( m_audioSource != null )
		{
            // The timer is dropped because Resume schedules it again from the remaining time.
            CancelInvoke("EndGame");

            // m_isPause is not set here; the clock still stops, because a paused source makes
            // IsPlaying false.
            m_audioSource.Pause();

            if ( m_pauseTime == 0f )
            {
                m_pauseTime = TimeHelper.realtimeSinceStartup;
            }
		}
	}
	
	/// <summary>
	/// 재개.
	/// </summary>
	public void		Resume()
	{
        m_addTimeValue = Singleton<LocalData>.Instance.LoadFloat(LocalData.DataType.PatternSyncValue);


        if ( m_audioSource != null )
        {
            // Moves the clock origin forward by the paused span. Paused at 50 and resumed at 53
            // adds 3, so m_curTime picks up where it stopped.
            m_playTime += TimeHelper.realtimeSinceStartup - m_pauseTime;
            m_pauseTime = 0f;

            m_audioSource.Play();   
            ForceSyncSound();

            CancelInvoke("EndGame");
            // Schedules the shorter of the clip's remaining audio and the song's remaining time
            // plus the 2-second tail. With a 125-second clip, source time 60, song 120 and clock
            // 60, that is min(65, 62) = 62.
            Invoke("EndGame", Mathf.Min( m_audioClip.length - m_audioSource.time, m_songTime + 2f - m_curTime ) );
		}
	}

    /// <summary>
    /// 게임 실패
    /// </summary>
    public void    FailGame()
    {
        // Cancels both timers but does not call SongEnd, so any state change after a failure is
        // left to the caller.
        CancelInvoke("EndGame");
        CancelInvoke("SongEnd");

        // BGA 음악 끄기.
        if ( m_audioSource != null && m_audioSource.isPlaying )
        {            
            // The fade and stop sound match StopAudioClip, but without scheduling SongEnd.
            MonoSingleton<AudioManager>.Instance.SetVolumeAnim( m_audioClip, 1f, 0f, 2f, true );
            MonoSingleton<AudioManager>.Instance.PlayAudioClip( stopAudioClip );
        }
    }
	
	/// <summary>
	/// 곡 사운드 끄기.
	/// </summary>
	public void		OffSound()
	{
        if ( m_audioSource != null && m_audioSource.isPlaying )
        {
            // After Stop the source no longer plays, so IsPlaying turns false and the tracks stop
            // advancing; the resync only realigns the clock.
            m_audioSource.Stop();
            ForceSyncSound();
        }
	}

    /// <summary>
    /// Places a note along its track line. t is the ticks left until the note's hit tick divided by
    /// the view window: 1 when it appears, 0 at the hit and negative afterwards. Up to 1, t is
    /// eased as 1-(1-t)^6, so t=0.5 gives 0.984 and t=0.1 gives 0.469. The note lingers near the
    /// start and rushes to the end. The return value is the end position.
    /// </summary>
    public Vector3 GetPositionAndRotation(PatternEventInfo patternEventInfo, out Vector3 outPosition, out Quaternion outRotation, out Vector3 outScale)
    {
        float curTick = MonoSingleton<PatternPlayer>.Instance.CurTick;

        float t = (patternEventInfo.tick - curTick) / MonoSingleton<PatternPlayer>.Instance.NoteViewTick;

        float oneMinusT = 1f - t;
        t = t <= 1f ? 1f - oneMinusT * oneMinusT * oneMinusT * oneMinusT * oneMinusT * oneMinusT : t;

        if ( patternEventInfo.patternEventType == PatternEventType.Drop )
        {
            // Drop notes scale by dropnote_speed, and every note scales by both speed multipliers;
            // results above 1 are clamped to the start point below.
            t *= CommonDefine.dropnote_speed;
        }

        t *= m_noteSpeed * m_defaultNoteSpeed;

        int track = GetRandomTrack(patternEventInfo.track);
        Transform startPoint    = TimeLine.Instance.GetStartPoint( track );
        Transform endPoint      = TimeLine.Instance.GetEndPoint( track );

        Vector3 fromPosition, toPosition;
        if ( t >= 0.0f )
        {
            fromPosition = startPoint.position;
            toPosition = endPoint.position;
        }
        else
        {
            fromPosition = startPoint.position;
            toPosition = TimeLine.Instance.TrackToPosition( GetCurTrack( patternEventInfo, out patternEventInfo.patternEventType ) );
        }

        Vector3 fromScale       = startPoint.localScale;
        Vector3 toScale         = endPoint.localScale;

        t = Mathf.Min( 1f, t );

        // Lerps from the end (t=0) to the start (t=1); a negative t pushes the note past the end
        // point along the same line.
        outPosition     = (fromPosition - toPosition) * t + toPosition;
        outRotation     = endPoint.rotation;
        outScale        = (fromScale - toScale) * t + toScale;
        return toPosition;
    }
	
	/// <summary>
	/// 자동 플레이 토글.
	/// </summary>
	public void		ToggleAutoPlay()
	{
		SettingManager.IsAutoPlay = !SettingManager.IsAutoPlay;
	}

	/// <summary>
	/// 시각화 효과 플레이.
	/// </summary>
	/// <param name="type"></param>
	public void		PlayEffect( BlinkEffectorType type )
	{
		// Play resets this to None, so the effect only lasts for the current run.
		m_blinkEffector = type; 
	}
	
	/// <summary>
	/// 노트 이동 속도 설정.
	/// </summary>
	/// <param name="noteSpeed"></param>
	public void		SetNoteSpeed( float noteSpeed )
	{
        // A coroutine started by name can only be stopped by name, so both calls use the string; a
        // new ramp starts from whatever speed the old one reached.
        StopCoroutine( "CoroutineNoteSpeed" );
        StartCoroutine( "CoroutineNoteSpeed", noteSpeed );
	}
   
	/// <summary>
	/// 트랙 랜덤.
	/// </summary>
	/// <param name="isRandom"></param>
	public void		PlayRandom( bool isRandom )
	{
        if (isRandom == true)
        {
            // Draws the user-play tracks without replacement, which gives a random permutation.
            // GetRandomTrack indexes it by track number, so user-play track numbers must be valid
            // indices into it.
            List<ObscuredInt> vList = new List<ObscuredInt>(CommonDefine.track_userplay);
            m_vRandomTrack.Clear();

            while (vList.Count > 0)
            {
                int idx = UnityEngine.Random.Range(0, vList.Count);		// 원본트랙 랜덤 인덱스
                m_vRandomTrack.Add((int)vList[idx]);	// 랜덤트랙
                vList.RemoveAt(idx);
            }
        }



		// Turning random off keeps the last permutation, but GetRandomTrack ignores it.
		m_isRandom 	= isRandom;
    }

	/// <summary>
	/// 틱 -> 시간 (초)
	/// </summary>
	/// <param name="tick"></param>
	/// <returns></returns>
	public float	TickToTime( float tick )
	{
		// Example: with Tps 480, tick 240 is 0.5 seconds.
		return tick / m_patternInfo.Tps;
	}
	
	/// <summary>
	/// 노트 알파값.
	/// </summary>
	/// <param name="noteTick"></param>
	/// <returns></returns>
	public float TickToAlpha( float noteTick )
	{
		float alpha = 	1f;
		
		switch ( BlinkEffector )
		{
		case BlinkEffectorType.Invalid:
		case BlinkEffectorType.None:
			break;
			
		case BlinkEffectorType.Blink:
			// The cosine goes from 1 to -1 over each beat, so alpha is below zero in the second
			// half of every beat.
			alpha = Mathf.Cos( CurBeat01 * Mathf.PI );
			break;
			
		// 페이드인
		case BlinkEffectorType.FadeIn:
			float fromCurrentToNoteTick = noteTick - CurTick;
			
			// Notes farther ahead than the fade start are invisible and notes closer than the fade
			// end are opaque; halfway between the two bounds, alpha is 0.5.
			if		( fromCurrentToNoteTick > CommonDefine.note_fade_start_tick )
			{
				alpha = 0;
			}
			else if ( fromCurrentToNoteTick < CommonDefine.note_fade_end_tick )
			{
				alpha = 1;
			}
			else
			{	
				alpha = 1 - (fromCurrentToNoteTick - CommonDefine.note_fade_end_tick) / ( (float)CommonDefine.note_fade_start_tick  - (float)CommonDefine.note_fade_end_tick );
			}
			break;
			
		// 페이드 아웃	
		case BlinkEffectorType.FadeOut:
			float fromCurrentToNoteTick2 = noteTick - CurTick;
			
			// The mirror of FadeIn: distant notes show and they vanish as they get close.
			if		( fromCurrentToNoteTick2 > CommonDefine.note_fade_start_tick )
			{
				alpha = 1;
			}			
			else if ( fromCurrentToNoteTick2 < CommonDefine.note_fade_end_tick )	
			{
				alpha = 0;
			}
			else
			{
				alpha = (fromCurrentToNoteTick2 - CommonDefine.note_fade_end_tick) / ( (float)CommonDefine.note_fade_start_tick - (float)CommonDefine.note_fade_end_tick );
			}
			break;
		}
		
		return alpha;
	}

    /// <summary>
    /// 사운드 강제 동기화.
    /// </summary>
    private void        ForceSyncSound()
    {
        // Rebuilds the clock from real time and seeks the audio to it plus the user offset;
        // m_audioSource must exist when this runs.
        float curTime   = TimeHelper.realtimeSinceStartup - m_playTime;
		m_curTime       = curTime + (float)CommonDefine.song_sync_tick_delta / (float)m_patternInfo.Tps;
        m_audioSource.time  = m_curTime + m_addTimeValue;
    }
    
    /// <summary>
    /// 틱 계산.
    /// </summary>
    /// <returns></returns>
    private void        UpdateTime()
    {
        float curTime   = TimeHelper.realtimeSinceStartup - m_playTime;
        m_curTime = curTime + (float)CommonDefine.song_sync_tick_delta / (float)m_patternInfo.Tps;
        // The audio otherwise runs free. A hard seek happens only past 0.2 seconds of drift: clock
        // 10.0, offset 0.05 and audio time 9.8 give 0.25, which triggers a resync.
        float deltaTime = Mathf.Abs( (m_curTime + m_addTimeValue) - m_audioSource.time );

        if (deltaTime > 0.2f)
        {
            ForceSyncSound();
        }
    }

    /// <summary>
    /// 곡 끝남.
    /// </summary>
    private void        SongEnd()
    {
        // Clearing the source makes IsPlaying false, so the track coroutines idle from here on.
        m_audioSource = null;

        Singleton< GameStateManager >.Instance.ChangeState( INGAMESTATE.SongEnd );
    }

    /// <summary>
    /// 곡 종료.
    /// </summary>
    private void        EndGame()
    {
		// Relies on INGAMESTATE being ordered: once the game has reached ReadyResult or later, the
		// timed end does nothing.
		if ( Singleton<GameStateManager>.Instance.CurrentInGameState < INGAMESTATE.ReadyResult )
		{
			StopAudioClip();
		}
    }

    /// <summary>
    /// 사운드 종료.
    /// </summary>
    private void        StopAudioClip()
    {
        // Both timers are cancelled so that a later SongEnd cannot fire twice.
        CancelInvoke("EndGame");
        CancelInvoke("SongEnd");

        if (m_audioSource == null)
        {
            SongEnd();
            return;
        }

        if (m_audioSource.isPlaying)
        {
            MonoSingleton<AudioManager>.Instance.SetVolumeAnim(m_audioClip, 1f, 0f, 2f, true);
            MonoSingleton<AudioManager>.Instance.PlayAudioClip(stopAudioClip);

            // SongEnd waits for the 2-second fade to finish; a source that has already stopped
            // leads to SongEnd at once.
            Invoke("SongEnd", 2f);
        }
        else
        {
            SongEnd();
        }
    }

    /// <summary>
    /// 패턴 정보 만들기.
    /// </summary>
    private void MakePatternInfo()
    {
        // Only non-empty user-play tracks get view ticks and long-note links.
        for (int i = 0; i < m_patternInfo.TrackCount; ++i)
        {
            List<PatternEventInfo> vEventInfo = m_patternInfo.GetTrackEventInfo(i);

            if (vEventInfo.Count == 0)
            {
                continue;
            }

			if ( CommonDefine.IsUserPlayTrack(i) == false )
            {
                continue;
            }
            
            MakePatternInfo(vEventInfo);
        }
    }
    
    private void MakePatternInfo( List<PatternEventInfo> vEventInfo )
    {
        for (int i = 0, iMax = vEventInfo.Count; i < iMax; ++i)
        {
            MakePatternInfo(vEventInfo[i]);
        }
    }

    /// <summary>
    /// Gives each note the tick at which it is counted as out of view. A LongEnd looks up its
    /// previous part by attr and then walks back along the chain. Middles are linked both ways, the
    /// start is linked forward, and every part gets the end's view-end tick, so the whole long note
    /// stays live until its end has passed. LongStart and LongMiddle events are only handled
    /// through their LongEnd.
    /// </summary>
    private void MakePatternInfo( PatternEventInfo eventInfo )
    {
		// 보여지는 틱 설정.
		switch( eventInfo.patternEventType )
		{
		case CommonDefine.PatternEventType.Default:
		case CommonDefine.PatternEventType.Drag:
		case CommonDefine.PatternEventType.Drop:
		case CommonDefine.PatternEventType.Hidden:
	        eventInfo.SetViewEndTick( eventInfo.tick + MonoSingleton<PatternPlayer>.Instance.NoteViewOverTick );
	        break;

	    case CommonDefine.PatternEventType.LongEnd:
		    eventInfo.SetPrevPatternEventInfo( m_patternInfo.FindPrevEvent( eventInfo, CommonDefine.GetPrevAttr( eventInfo.attr ), true ) );
	        eventInfo.SetViewEndTick( eventInfo.tick + MonoSingleton<PatternPlayer>.Instance.NoteViewOverTick );
	
	        for( PatternEventInfo startEvent = eventInfo.prevPatternEventInfo; startEvent != null; startEvent = startEvent.prevPatternEventInfo )
	        {
	            if( startEvent.patternEventType == CommonDefine.PatternEventType.LongMiddle )
	            {
	                startEvent.SetPrevPatternEventInfo( m_patternInfo.FindPrevEvent( startEvent, CommonDefine.GetPrevAttr( startEvent.attr ), true ) ) ;
	                startEvent.SetNextPatternEventInfo( m_patternInfo.FindNextEvent( startEvent, CommonDefine.GetNextAttr( startEvent.attr ), true ) ) ;
	            }
	            else if( startEvent.patternEventType == CommonDefine.PatternEventType.LongStart )
	            {
	                startEvent.SetNextPatternEventInfo( m_patternInfo.FindNextEvent( startEvent, CommonDefine.GetNextAttr( startEvent.attr ), true ) );
	            }
	            startEvent.SetViewEndTick( eventInfo.tick + MonoSingleton<PatternPlayer>.Instance.NoteViewOverTick );
	        } 
	        break;
		}

       
    }

    /// <summary>
    /// Walks the tempo track as the clock reaches each event. The first time a non-zero tempo is
    /// reached it sets m_noteSpeed to that tempo over the pattern's base tempo, so 180 against 120
    /// gives 1.5; the flag stops it from applying twice.
    /// </summary>
    private IEnumerator CheckTempo()
    {
        List<PatternEventInfo> vEventInfo   = m_patternInfo.GetTrackEventInfo( CommonDefine.track_tempo );
        int eventIdx = 0;

        while( true )
        {
            if( IsPlaying == true )
            {
                if( vEventInfo[ eventIdx ].tick <= CurTick )
                {
                    if( vEventInfo[ eventIdx ].isJudgmentEnd == false && vEventInfo[ eventIdx ].tempo != 0)
                    {
                        vEventInfo[ eventIdx ].isJudgmentEnd = true;
                        m_noteSpeed = vEventInfo[ eventIdx ].tempo / m_patternInfo.Tempo;
                    }

                    ++eventIdx;

                    if( eventIdx >= vEventInfo.Count )
                    {
                        break;      // 패턴 실행 끝
                    }
                }
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Each non-empty track gets its own coroutine, and the track number tells PlayTrack how to
    /// treat its events.
    /// </summary>
    private void    PlayTracks()
    {
        for( int i = 0; i < m_patternInfo.TrackCount; ++i )
        {
            List< PatternEventInfo > vEventInfo = m_patternInfo.GetTrackEventInfo( i );

            if( vEventInfo.Count == 0 )
            {
                continue;
            }

			StartCoroutine( PlayTrack( i, vEventInfo ) );
        }
    }

    /// <summary>
    /// 사용자의 입력에 대한 판정 체크
    /// </summary>
    /// <param name="eventInfo"></param>
    /// <returns></returns>
    private bool    UpdateUserPlayEvent( PatternEventInfo eventInfo )
    {
        bool isJudgmentEnd = false;

        Judgment judgment;
        SkillType skillType = SkillType.None;

        //한번의 노트에 판정은 한번
        isJudgmentEnd = UpdateJudgment( eventInfo, out judgment, out skillType );
        // Nothing is recorded until a judgment is made; the finished flag goes on as isNext.
        if (judgment != Judgment.None)
            PlayUserEvent( eventInfo, judgment, isJudgmentEnd, skillType);

        return isJudgmentEnd;
    }

    /// <summary>
    /// 게임 캐릭터 이벤트 체크
    /// </summary>
    /// <param name="eventInfo"></param>
    /// <returns></returns>
    private bool    UpdateGameCharacterEvent( PatternEventInfo eventInfo )
    {
        bool isJudgmentEnd = false;

        // Runs in two stages. The first call at or after the tick raises the start callback and
        // flags the event but returns false, so it stays current. Once endTick passes, a later
        // call raises the stop callback and returns true. The else keeps both from firing in the
        // same frame.
        if( eventInfo.isJudgmentEnd == false && eventInfo.tick <= CurTick )
        {
			int gameCharacterIdx    = CommonDefine.TrackToGameCharacterIdx( eventInfo.track );
            eventInfo.isJudgmentEnd = true;

            Utility.SafeInvoke( eventGameCharacterStart, gameCharacterIdx, eventInfo.attr ) ;
        }
        else if( eventInfo.endTick <= CurTick )
        {
			int gameCharacterIdx = CommonDefine.TrackToGameCharacterIdx( eventInfo.track );
            isJudgmentEnd = true;
			
            Utility.SafeInvoke( eventGameCharacterStop, gameCharacterIdx );
        }

        return isJudgmentEnd;
    }

    /// <summary>
    /// 판정 체크
    /// </summary>
    /// <param name="eventInfo"></param>
    /// <returns></returns>
    private bool    UpdateJudgment( PatternEventInfo eventInfo, out Judgment outJudgment, out SkillType skillType )         
    {
        skillType = SkillType.None;
        outJudgment = Judgment.None;
        bool isJudgmentEnd = false;

        // Drop events have no case here, so they keep None and false.
        switch ( eventInfo.patternEventType )
		{
		case CommonDefine.PatternEventType.Default:
            isJudgmentEnd    = JudgmentDefaultNote( eventInfo, out outJudgment, out skillType );
            break;

		case CommonDefine.PatternEventType.LongStart:
            isJudgmentEnd    = JudgmentLongStartNote( eventInfo, out outJudgment, out skillType );
            break;

		case CommonDefine.PatternEventType.LongMiddle:
            isJudgmentEnd = JudgmentLongMiddleNote( eventInfo, out outJudgment );
            break;

		case CommonDefine.PatternEventType.LongEnd:
            isJudgmentEnd = JudgmentLongEndNote( eventInfo, out outJudgment );
            break;

		case CommonDefine.PatternEventType.Drag:
            isJudgmentEnd = JudgmentDragNote( eventInfo, out outJudgment, out skillType );
            break;

		case CommonDefine.PatternEventType.Hidden:
            isJudgmentEnd = JudgmentHiddenNote( eventInfo, out outJudgment, out skillType );
            break;
		}

        return isJudgmentEnd;
    }

	/// <summary>
	/// 숨김.
	/// </summary>
	/// <param name="eventInfo"></param>
	/// <param name="outJudgment"></param>
	/// <returns></returns>
	private bool	JudgmentHiddenNote( PatternEventInfo eventInfo, out Judgment outJudgment, out SkillType skillType )
	{
        skillType = SkillType.None;
		// Any touch counts, since no track is passed; the windows are checked from Perfect
		// outward, so the tightest matching one wins.
		bool isPressTouch = TimeLine.Instance.IsPressedTouch();

		float deltaTime = TickToTime( eventInfo.tick - CurTick );
		float absDeltaTime = Mathf.Abs( deltaTime );

		outJudgment = Judgment.None;
		if ( isPressTouch == true )
		{
			for ( Judgment i = Judgment.Perfect; i <= Judgment.Good; ++i )
			{
                // Window = rate × song scale × stage scale × (1 + skill bonus); for example 0.05 ×
                // 1.2 × 1 × 1.1 = 0.066 seconds.
                float delta_time = m_judgementTimeRates[(int)i] * m_judgmentSongDeltaValue * m_judgmentStageDeltaValue * (1f + Singleton<SkillManager>.Instance.skillJudgmentTime);
				if( absDeltaTime <= delta_time )
				{
					outJudgment = i;
					break;
				}
			}
		}
        AutoCheck(eventInfo, ref outJudgment, ref skillType);
		return (outJudgment == Judgment.None) == false;
	}

    private void AutoCheck( PatternEventInfo eventInfo, ref Judgment outJudgment, ref SkillType skillType )
    {
        // Both overrides apply only after the note's tick has passed, and they replace even a Miss
        // with Perfect; the skill also tags the result AutoInputRate.
        if (IsAutoPlay == true && eventInfo.tick - CurTick < 0f)
        {
            outJudgment = Judgment.Perfect;
        }

        if (IsAutoSkillOn() == true && eventInfo.tick - CurTick < 0f)
        {
            skillType = SkillType.AutoInputRate;
            outJudgment = Judgment.Perfect;
        }
    }

    private bool IsAutoSkillOn()
    {
        bool result = false;
        // Asks SkillManager by slot position i, not by the value stored in team; the result is
        // true if any slot has the skill.
        int[] team = InGamePlayer.Instance.GetCurrentTurnCharacters();
        for(int i=0;i< team.Length; ++i)
        {
            if( Singleton<SkillManager>.Instance.skillMissAutoInput(i) )
            {
                result = true;
            }
        }

        return result;
    }

    private bool    JudgmentDefaultNote( PatternEventInfo eventInfo, out Judgment outJudgment, out SkillType skillType )
    {
        skillType = SkillType.None;
        // The touch is checked on the note's current, possibly random-mapped, track. deltaTime is
        // positive while the note is still ahead.
        bool isPressTouch = TimeLine.Instance.IsPressedTouch( GetCurTrack( eventInfo, out eventInfo.patternEventType ) );

        float deltaTime = TickToTime( eventInfo.tick - CurTick );
        float absDeltaTime = Mathf.Abs( deltaTime );

        outJudgment = Judgment.None;
        if( isPressTouch == false )
        {
            float missTime = -m_judgementTimeRates[ (int)Judgment.Good ] * m_judgmentSongDeltaValue * m_judgmentStageDeltaValue * (1f + Singleton<SkillManager>.Instance.skillJudgmentTime);
            // Untouched notes become a Miss only once they are later than the Good window.
            if( deltaTime < missTime )
            {
                outJudgment = Judgment.Miss;
            }
        }
        else
        {
            float songStageDeltaTime = m_judgmentSongDeltaValue * m_judgmentStageDeltaValue * (1f + Singleton<SkillManager>.Instance.skillJudgmentTime);

            for ( Judgment i = Judgment.Perfect; i <= Judgment.Good; ++i )
            {
                float delta_time = m_judgementTimeRates[ (int)i ] * songStageDeltaTime;
                if( absDeltaTime <= delta_time )
                {
                    outJudgment = i;
                    break;
                }
            }

            // A late touch outside every window is a Miss; an early one gives None, and the note
            // keeps waiting.
            if (outJudgment == Judgment.None && deltaTime < 0f)
            {
                outJudgment = Judgment.Miss;
            }
        }

        AutoCheck(eventInfo, ref outJudgment, ref skillType);

        return (outJudgment == Judgment.None)== false;
    }

    private bool    JudgmentDragNote( PatternEventInfo eventInfo, out Judgment outJudgment, out SkillType skillType)
    {
        skillType           = SkillType.None;
        // Any held touch on the track once the tick has passed scores Perfect; there is no early
        // window, and no hold means a Miss after the Good window.
        bool isPressTouch = TimeLine.Instance.IsPressTouch( GetCurTrack(eventInfo, out eventInfo.patternEventType) );

        float deltaTime = TickToTime( eventInfo.tick - CurTick );
        outJudgment = Judgment.None;
        if ( isPressTouch == false )
        {
            float missTime = -m_judgementTimeRates[ (int)Judgment.Good ] * m_judgmentSongDeltaValue * m_judgmentStageDeltaValue * (1f + Singleton<SkillManager>.Instance.skillJudgmentTime);
            if ( deltaTime < missTime )
            {
                outJudgment = Judgment.Miss;
            }
        }
        else if ( eventInfo.tick - CurTick < 0f )
        {
            outJudgment = Judgment.Perfect;
        }

        AutoCheck(eventInfo, ref outJudgment, ref skillType);

        return ( outJudgment == Judgment.None ) == false;
    }

    private bool JudgmentLongStartNote( PatternEventInfo eventInfo, out Judgment outJudgment, out SkillType skillType )
    {
        skillType = SkillType.None;
        outJudgment = Judgment.None;
        // Before the head is judged, the default-note rules set the judgment, but the method
        // returns true only for a Miss. A hit is recorded with isNext false, so the event stays
        // current for hold checks.
        if (eventInfo.judgment == Judgment.None)
        {
            //판정전 미스가 날 수도 있으니 이전 값을 들고 와서 판정을 낸다.
            JudgmentDefaultNote( eventInfo, out outJudgment, out skillType );
            return outJudgment == Judgment.Miss;
        }
        
        bool isPressTouch   = TimeLine.Instance.IsPressTouch( GetCurTrack( eventInfo, out eventInfo.patternEventType ) );
        bool isNext         = false;

        // The margin is in ticks, compared with the distance from the last recorded judgment tick
        // and from the next part of the chain.
        float margin = (float)CommonDefine.longnote_judgment_tick;
        if (eventInfo.judgment != Judgment.None )
        {
            float deltaTime     = ( eventInfo.judgmentTick - CurTick );
            float absDeltaTime  = Mathf.Abs( deltaTime );
            
            // Releasing the hold ends the start part with no new judgment.
            if ( isPressTouch == false )
            {
                isNext        = true;
            }
            else if ( absDeltaTime > margin )
            {
                // Holding past the margin repeats the stored judgment, and the part ends once the
                // next chain event is within the margin.
                bool nextTouch = (eventInfo.nextPatternEventInfo.tick - CurTick) < margin;

                outJudgment = eventInfo.judgment;
                isNext      = nextTouch;
            }

            if(IsAutoPlay)
            {
                isNext = false;

                if (absDeltaTime > margin)
                {
                    bool nextTouch = (eventInfo.nextPatternEventInfo.tick - CurTick) < margin;
                    outJudgment = eventInfo.judgment;
                    isNext = nextTouch;
                }
            }

            if(IsAutoSkillOn())
            {
                isNext = false;
                
                if (absDeltaTime > margin)
                {
                    bool nextTouch = (eventInfo.nextPatternEventInfo.tick - CurTick) < margin;
                    outJudgment = eventInfo.judgment;
                    isNext = nextTouch;
                }
            }
        }
        
        return isNext;
    }

    private bool    JudgmentLongMiddleNote( PatternEventInfo eventInfo, out Judgment outJudgment )
    {
        outJudgment             = Judgment.None;
        bool isPressTouch       = TimeLine.Instance.IsPressTouch( GetCurTrack( eventInfo, out eventInfo.patternEventType ) );
        bool isNext             = false;

        float margin = (float)CommonDefine.longnote_judgment_tick;
        // Before it is judged, a middle part takes its predecessor's judgment if the hold is kept
        // when its tick arrives, or a Miss and ends if it is released; the auto overrides keep the
        // predecessor's judgment.
        if ( eventInfo.judgment == Judgment.None )
        {
            if ( eventInfo.tick <= CurTick )
            {
                outJudgment = isPressTouch ? eventInfo.prevPatternEventInfo.judgment : Judgment.Miss;
                isNext      = ( isPressTouch == false );
                if(IsAutoPlay)
                {
                    outJudgment = eventInfo.prevPatternEventInfo.judgment;
                    isNext = false;
                }

                if(IsAutoSkillOn())
                {
                    outJudgment = eventInfo.prevPatternEventInfo.judgment;
                    isNext = false;
                }
            }
        }
        else
        {
            float deltaTime = ( eventInfo.judgmentTick - CurTick );
            float absDeltaTime = Mathf.Abs( deltaTime );
            
            // A middle part already judged a Miss, or one that is released, simply ends; otherwise
            // it repeats its judgment each margin, as the start part does.
            if ( (eventInfo.judgment != Judgment.Miss) && isPressTouch == true )
            {
                if ( absDeltaTime > margin )
                {
                    bool nextTouch = (eventInfo.nextPatternEventInfo.tick - CurTick) < margin;
                    {
                        outJudgment = eventInfo.judgment;
                        isNext = nextTouch;
                    }
                }
            }
            else
            {
                isNext       = true;
            }
            
            if(IsAutoPlay)
            {
                isNext = false;
                
                if (absDeltaTime > margin)
                {
                    bool nextTouch = (eventInfo.nextPatternEventInfo.tick - CurTick) < margin;
                    outJudgment = eventInfo.judgment;
                    isNext = nextTouch;
                }
            }

            if(IsAutoSkillOn())
            {
                isNext = false;
                
                if (absDeltaTime > margin)
                {
                    bool nextTouch = (eventInfo.nextPatternEventInfo.tick - CurTick) < margin;
                    outJudgment = eventInfo.judgment;
                    isNext = nextTouch;
                }
            }
        }

        return isNext;
    }

    private bool    JudgmentLongEndNote( PatternEventInfo eventInfo, out Judgment outJudgment )
    {
        outJudgment     = Judgment.None;
        bool isJudgmentEnd = false;

        // The end part takes the judgment of the part before it when its tick arrives, without
        // checking touch.
        if (eventInfo.tick <= CurTick)
        {
            outJudgment = eventInfo.prevPatternEventInfo.judgment;
            
            isJudgmentEnd = true;
        }

        return isJudgmentEnd;
    }

    private bool	IsInVisiableEvent( PatternEventInfo info )
    {
        // Events whose view end lies past the song's last tick never spawn; any other event shows
        // once its tick is within NoteViewTick, including ticks already passed.
        if ( info.viewEndTick > SongTick )
        {
            return false;
        }

        return ( info.tick - CurTick ) < MonoSingleton< PatternPlayer >.Instance.NoteViewTick;
    }

    private void	PlayUserEvent( PatternEventInfo eventInfo, Judgment judgment, bool isNext, SkillType skillType )
	{
        // With the skill on, Good becomes Perfect; the skill type changes to GoodToPerfect only if
        // a skill was already set, which relies on None being the lowest SkillType checked.
        if (judgment == Judgment.Good && Singleton<SkillManager>.Instance.skillGoodToPerfect == true)
        {
            if (skillType > SkillType.None)
            {
                skillType = SkillType.GoodToPerfect;
            }
            judgment = Judgment.Perfect;
        }
        

        if (judgment != Judgment.Miss)
        {
            // The hit effect appears at the current track position, which may be between tracks
            // for a sliding long note.
            CoolbombObject coolbombObject = CoolbombPool.Instance.GetCoolbombObject( eventInfo.patternEventType, eventInfo.longSide);
            coolbombObject.Play( TimeLine.Instance.TrackToPosition( GetCurTrack( eventInfo, out eventInfo.patternEventType ) ) );
        }

		eventInfo.Judgment( judgment, CurTick, isNext );
        Utility.SafeInvoke( eventJudgment, eventInfo, judgment, skillType );
    }

    private void StartNote(PatternEventInfo eventInfo)
    {
        NoteObjectBase note = NoteObjectPool.Instance.GetNoteObject( eventInfo.patternEventType );
        
        note.Play( eventInfo );

        // Re-spawning an event replaces its map entry; the object stored before is not stopped.
        if ( m_dictPlayNoteObject.ContainsKey( eventInfo ) )
        {
            m_dictPlayNoteObject[eventInfo] = note;
        }
        else
        {
            m_dictPlayNoteObject.Add(eventInfo, note);
        }
    }

    private void StopNote(PatternEventInfo eventInfo)
    {
        NoteObjectBase note;
        if ( m_dictPlayNoteObject.TryGetValue(eventInfo, out note) )
        {
            note.Stop();
            m_dictPlayNoteObject.Remove(eventInfo);
        }
    }

    private int     GetRandomTrack( int track )
    {
        if( IsRandom )
        {
            // Indexes the permutation by track number; see PlayRandom.
            return m_vRandomTrack[ track ];
        }
        return track;
    }

    /// <summary>
    /// Returns a float so sliding long notes can sit between tracks. A judged start or middle at
    /// tick 100 whose next part is at tick 200, going from track 1 to track 3, gives track 2.0 at
    /// CurTick 150; unjudged parts stay on their own track.
    /// </summary>
    private float   GetCurTrack( PatternEventInfo eventInfo, out PatternEventType _type )
    {
        _type = eventInfo.patternEventType;
        switch( eventInfo.patternEventType )
        {
            case PatternEventType.LongStart:
            case PatternEventType.LongMiddle:

                 if( eventInfo.judgment == Judgment.None )
                {//아직 판정 전일경우
                    return GetRandomTrack(eventInfo.track);

                }
                else
                {//판정 후일 경우
                    float deltaT = Mathf.Clamp01( ( CurTick - eventInfo.tick ) / ( eventInfo.nextPatternEventInfo.tick - eventInfo.tick ) );
                    return (GetRandomTrack(eventInfo.nextPatternEventInfo.track) - GetRandomTrack(eventInfo.track) ) * deltaT + GetRandomTrack(eventInfo.track);
                }
            case PatternEventType.Default:
            case PatternEventType.LongEnd:
            case PatternEventType.Drag:
            case PatternEventType.Drop:
            case PatternEventType.Hidden:
                break;
        }
        return GetRandomTrack( eventInfo.track );
    }

    /// <summary>
    /// 트랙 연주.
    /// </summary>
    /// <param name="track"></param>
    /// <param name="vEventInfo"></param>
    private IEnumerator PlayTrack( int track, List<PatternEventInfo> vEventInfo )
    {
        // eventIdx is the event being judged and viewIdx the next one to spawn; each frame a track
        // advances and spawns at most one event.
        int eventIdx    = 0;
        int viewIdx     = 0;

        bool isUserPlayTrack      = CommonDefine.IsUserPlayTrack(track);
        bool isGameCharacterTrack = CommonDefine.IsGameCharacterTrack(track);

        while ( true )
        {
            if( IsPlaying == true )
            {   
                if( isUserPlayTrack == true )
                {
                    bool mod = vEventInfo[eventIdx].viewEndTick <= SongTick;
                    bool isHide = mod && UpdateUserPlayEvent(vEventInfo[eventIdx]);
                    // Events that are out of view range are passed over without judgment; every
                    // other event stays current until its judgment reports that it is finished.
                    if ((vEventInfo[ eventIdx ].viewEndTick > SongTick) ||
                        isHide)
                    {
                        ++eventIdx;

                        if( eventIdx >= vEventInfo.Count )
                        {
                            break;      // 패턴 실행 끝
                        }
                    }

                    if (vEventInfo.Count > viewIdx && IsInVisiableEvent(vEventInfo[viewIdx]))
                    {
                        StartNote(vEventInfo[viewIdx]);
                        ++viewIdx;
                    }
                }
                else if( isGameCharacterTrack == true )
                {
                    if( UpdateGameCharacterEvent( vEventInfo[ eventIdx ] ) == true )
                    {
                        ++eventIdx;

                        if( eventIdx >= vEventInfo.Count )
                        {
                            break;      // 패턴 실행 끝
                        }
                    }
                }
            }
            
            // Runs once per frame; during a pause it just idles, keeping both indices.
            yield return 0;
        }
    }

    /// <summary>
    /// 노트 속도 바뀌기
    /// </summary>
    /// <param name="noteSpeed"></param>
    /// <returns></returns>
    private IEnumerator CoroutineNoteSpeed( float noteSpeed )
    {
        // Ramps linearly over 0.5 seconds of game-clock time, so a pause also holds the ramp;
        // going from 1 to 2, the speed is 1.5 after 0.25 seconds.
        float speedChangeTime   = 0.5f;
        float startTime         = CurTime;
        float startSpeed        = m_noteSpeed;

        while ( true )
        {
            yield return null;

            var delta01 = (CurTime - startTime) / speedChangeTime;

            if (delta01 >= 1f)
            {
                break;
            }

            m_noteSpeed = (noteSpeed - startSpeed) * delta01 + startSpeed;
        }

        // Sets the exact target, since the loop exits before reaching it.
        m_noteSpeed = noteSpeed;
        
    }

	/// <summary>
	/// 객체 파괴.
	/// </summary>
	private void	OnDestroy()
	{
        // Checks Instance_noneCreate before touching AudioManager during teardown.
        if ( MonoSingleton<AudioManager>.Instance_noneCreate != null )
        {
            if ( m_audioClip != null )
            {
                MonoSingleton<AudioManager>.Instance.StopAudioClip( m_audioClip );
                m_audioClip = null;
            }

            if ( m_audioSource != null )
            {
                m_audioSource.time = 0f;
                m_audioSource = null;
            }
        }
	}

    /// <summary>
    /// 연주중
    /// </summary>
    public bool     IsPlaying
    {
        get
        {
            // The source must exist and be playing, and the clock must still be within the song
            // time plus the 2-second tail.
            return m_isPlay && m_audioSource != null && m_audioSource.isPlaying && ( m_songTime + 2f >= CurTime );
        }
    }

    public bool     IsPause
    {
        get
        {
            return m_isPause;
        }
    }

    public bool     IsViewResult
    {
        get
        {
            return m_isViewResult;
        }
    }

    /// <summary>
    /// 현재 시간.
    /// </summary>
    public float    CurTime
    {
        get
        {
			return m_curTime;
        }
    }

    /// <summary>
    /// 현재 틱.
    /// </summary>
    public float    CurTick
    {
        get
        {
            // Example: Tps 480 and a clock of 2.5 seconds give tick 1200.
            return m_patternInfo.Tps * CurTime;
        }
    }

    /// <summary>
    /// 곡 틱.
    /// </summary>
    public float    SongTick
    {
		get
        {
            return m_patternInfo.Tps * SongTime;
        }
    }
	
	/// <summary>
	/// 전체 플레이 시간.
	/// </summary>
	public float 	TotalPlayTime
	{
		get
		{
			// Includes the current run on top of the totals kept by earlier Play calls.
			return m_totalPlayTime + CurTime;
		}
	}

    /// <summary>
    /// 곡 시간.
    /// </summary>
    public float    SongTime
    {
        get
        {
            return m_songTime;
        }
    }

    /// <summary>
    /// 곡의 빠르기.
    /// </summary>
    public float    Tempo
    {
        get
        {
			return m_patternInfo.Tempo;
        }
    }

    /// <summary>
    /// 현재 박자 [0, 1)
    /// </summary>
    public float    CurBeat01
    {
        get
        {
            // Seconds per beat: at tempo 120 the period is 0.5, so a clock of 1.3 gives 0.3 / 0.5
            // = 0.6.
            float period = 60f / m_patternInfo.Tempo;
            return ( (CurTime) % period ) / period;
        }
    }

    /// <summary>
    /// 노트가 뷰에 표시되는 시간.
    /// </summary>
    public float    NoteViewTick
    {
        get
        {
            // Shortens the view window by half of the relative tempo increase. If default_tempo
            // were 120, tempo 150 gives 0.25, and the factor is 1 − 0.125 = 0.875; slower songs
            // get a longer window.
            float relation =  m_patternInfo.Tempo - CommonDefine.default_tempo ;
            float relationRate = relation / (float)CommonDefine.default_tempo;
            float relationRate20 = 0.50f;

            return ( CommonDefine.note_view_time ) * ( 1f - relationRate * relationRate20 ) * m_patternInfo.Tps;
        }
    }

    /// <summary>
    /// 노트가 뷰에 보여지는 마지막 시간.
    /// </summary>
    public float    NoteViewOverTick
    {
        get
        {
            // Uses the same tempo scaling as NoteViewTick, applied to note_view_over_time.
            float relation =  m_patternInfo.Tempo - CommonDefine.default_tempo ;
            float relationRate = relation / (float)CommonDefine.default_tempo;
            float relationRate20 = 0.50f;

            return ( CommonDefine.note_view_over_time ) * ( 1f - relationRate * relationRate20 ) * m_patternInfo.Tps;
        }
    }

    /// <summary>
    /// 자동 플레이 여부
    /// </summary>
    public bool     IsAutoPlay
    {
        get
        {
            return false;
        }
    }

	/// <summary>
	/// 시각화 효과 여부.
	/// </summary>
	public BlinkEffectorType BlinkEffector
	{
		get
		{
			return m_blinkEffector;
		}
	}
    
    /// <summary>
    /// 랜덤 플레이 여부.
    /// </summary>
    public bool IsRandom
    {
        get
        {
            return m_isRandom;
        }
    }

    public float NoteSpeed
    {
        get
        {
            return m_noteSpeed;
        }
    }

    public float DefaultNoteSpeed
    {
        get
        {
            return m_defaultNoteSpeed;
        }
    }

    /// <summary>
    /// 강제 종료 여부.
    /// </summary>
    public bool IsForceExit
    {
        get
        {
            // 2초 연출때문에 곡 시간이 2초 더 추가되어 있다.
			return m_isForceExit || (m_songTime + 2f) < CurTime;
        }

        // Play clears this and Stop sets it; the getter still reports true after the song tail,
        // whatever was set.
        set
        {
            m_isForceExit = value;
        }
    }
    
    public float addTimeValue
    {
        get
        {
            return m_addTimeValue; 
        }

        // Seeks the audio right away, so a new offset is heard at once; a source must exist.
        set
        {
            m_addTimeValue = value;
            ForceSyncSound();
        }
    }

    public AddEquipType CurrentNoteAttr
    {
        // The attribute from the most recent InitNoteAttr call.
        get
        {
            return currentNoteAttr;
        }
    }
}
