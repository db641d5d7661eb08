/*
 * Holds the in-game state and turns each requested state into a call on a matching static event
 * that scene objects subscribe to. ChangeState records the previous state. While paused, it holds
 * back every request except Continue and Leave, keeping only the latest one. Continue then resumes
 * that held request, silently restores the state saved at pause time, or raises eventContinue.
 * eventChange fires after the state's own event whenever the state actually changed, and Clear
 * resets all four recorded states to None.
 */
using UnityEngine;

public class GameStateManager : Singleton<GameStateManager>
{
	//load
	public static System.Action eventLoadingStart;
	
	//print
	public static System.Action eventTutorial;
	public static System.Action eventIntro;

	//reset
	public static System.Action eventReset;
	public static System.Action eventAlbumView;
	public static System.Action eventPassiveSkillOn;
	public static System.Action eventRecommendEffectOn;
	public static System.Action eventAttirEffectOn;

	//ready
	public static System.Action eventReadyPlay;

	//play
	public static System.Action eventPlay;
	public static System.Action eventPause;
	public static System.Action eventContinue;
	public static System.Action eventSongEnd;
	public static System.Action eventLeave;

	//ending
	public static System.Action eventClear;
	public static System.Action eventFailed;
	public static System.Action eventScoring;
	public static System.Action eventReward;
	public static System.Action eventResult;
	
	public static System.Action eventChange;
	
    /// <summary>
    /// m_pauseBeforeState is the state that was active when Pause was entered. m_pauseInChangeState
    /// is the last request received while paused, or None when there is none.
    /// </summary>
    public INGAMESTATE	m_state = INGAMESTATE.None;
    public INGAMESTATE	m_beforeState = INGAMESTATE.None;
	public INGAMESTATE	m_pauseBeforeState = INGAMESTATE.None;
	public INGAMESTATE m_pauseInChangeState = INGAMESTATE.None;

	public void Clear()
	{
		m_state = INGAMESTATE.None;
		m_beforeState = INGAMESTATE.None;
		m_pauseBeforeState = INGAMESTATE.None;
		m_pauseInChangeState = INGAMESTATE.None;
	}

	public void ChangeState( INGAMESTATE _targetState )
	{
		// A later request while paused overwrites an earlier one: Failed followed by Clear leaves
		// only Clear to resume.
		if(m_state == INGAMESTATE.Pause && _targetState != INGAMESTATE.Continue && _targetState != INGAMESTATE.Leave )
		{
			m_pauseInChangeState = _targetState;
			return;
		}

		if(_targetState == INGAMESTATE.Continue)
		{
			// Example: if the game is paused during ReadyPlay and nothing was requested, Continue
			// sets the state back to ReadyPlay. No event fires and m_beforeState is left
			// unchanged.
			if( m_pauseInChangeState == INGAMESTATE.None && m_pauseBeforeState != INGAMESTATE.Play)
			{
				m_state = m_pauseBeforeState;
				m_pauseBeforeState = INGAMESTATE.None;
				return;
			}

			if(m_pauseInChangeState != INGAMESTATE.None)
			{
				_targetState = m_pauseInChangeState;
				m_pauseInChangeState = INGAMESTATE.None;
			}

			if(m_pauseBeforeState == INGAMESTATE.Play)
			{
				m_pauseInChangeState = INGAMESTATE.None;
			}
		}

		// Pausing straight from Continue keeps the state saved by the earlier pause.
		if(_targetState == INGAMESTATE.Pause && m_state != INGAMESTATE.Continue)
		{
			m_pauseBeforeState = m_state;
		}

		m_beforeState = m_state;
		m_state = _targetState;
		
		switch( _targetState )
		{
			case INGAMESTATE.Loading:
				Utility.SafeInvoke( eventLoadingStart );
				break;
			case INGAMESTATE.Tutorial:
				Utility.SafeInvoke( eventTutorial );
				break;
			case INGAMESTATE.Intro:
				Utility.SafeInvoke( eventIntro );
				break;
			case INGAMESTATE.Reset:
				Utility.SafeInvoke( eventReset );
				break;
			case INGAMESTATE.AlbumView:
				Utility.SafeInvoke( eventAlbumView );
				break;
			case INGAMESTATE.PassiveSkillOn:
				Utility.SafeInvoke( eventPassiveSkillOn );
				break;
			case INGAMESTATE.RecommendEffectOn:
				Utility.SafeInvoke( eventRecommendEffectOn );
				break;
			case INGAMESTATE.AttriEffectOn:
				Utility.SafeInvoke( eventAttirEffectOn );
				break;
			case INGAMESTATE.ReadyPlay:
				Utility.SafeInvoke( eventReadyPlay );
				break;
			case INGAMESTATE.Play:
				Utility.SafeInvoke( eventPlay );
				break;
			case INGAMESTATE.Pause:
				Utility.SafeInvoke( eventPause );
				break;
			case INGAMESTATE.Continue:
				Utility.SafeInvoke( eventContinue );
				break;
			case INGAMESTATE.SongEnd:
				Utility.SafeInvoke( eventSongEnd );
				break;
			case INGAMESTATE.Leave:
				Utility.SafeInvoke( eventLeave );
				break;
			case INGAMESTATE.Clear:
				Utility.SafeInvoke( eventClear );
				break;
			case INGAMESTATE.Failed:
				Utility.SafeInvoke( eventFailed );
				break;
			case INGAMESTATE.Scoring:
				Utility.SafeInvoke( eventScoring );
				break;
			case INGAMESTATE.Reward:
				Utility.SafeInvoke( eventReward );
				break;
			case INGAMESTATE.Result:
				Utility.SafeInvoke( eventResult );
				break;
		}

		// Requesting the current state again still raises that state's own event, but not
		// eventChange.
		if(m_beforeState != m_state)
		{
			Utility.SafeInvoke( eventChange );
		}
	}

	// Read Only Properties
	public INGAMESTATE CurrentInGameState { get { return m_state; } }
	public INGAMESTATE BeforeInGameState { get { return m_beforeState; } }
	public INGAMESTATE PausebeforeInGameState { get { return m_pauseBeforeState; } }
	public INGAMESTATE PauseInChangeState { get { return m_pauseInChangeState; } }
}
