/*
 * Runs one in-game play session by reacting to GameStateManager's static state events and to the
 * server's leave notifications. Start clears the state machine and requests Loading, and the
 * handlers then chain the states onward. Loading the data leads to Tutorial (or AlbumView), then
 * Intro, and later RecommendEffectOn, AttriEffectOn, ReadyPlay and Play, each handler requesting
 * the next. When the song ends, Clear or Failed calls EndGame, which grades the run and sends the
 * mode's leave request. A successful leave notification turns the main camera off after a delay.
 * Subscriptions are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour 
{
	public GameUI	gameUI;

	/// <summary>
	/// Cameras whose viewports are fitted to the screen ratio once in Awake, before OnEnable and
	/// Start run any state handler.
	/// </summary>
	[SerializeField()]
	Camera[]	cameras;
	/// <summary>
	/// Sub action handler taken from the socket manager in OnEnable. It stays null when no manager
	/// exists at that point, and OnDisable releases it only if it was obtained.
	/// </summary>
	RCommon.RServer_ActionHandler	m_actionHandler;

	void Awake()
	{
		CameraAdjust.AdjustScreenRatio( cameras );
	}

	/// <summary>
	/// Static flag that EndGame checks: while it is true, the run is not graded. OnEnable and
	/// OnLoadingStart set it back to false.
	/// </summary>
	public static bool isTemp = false;

	void OnEnable()
	{
		isTemp = false;
		GameStateManager.eventLoadingStart += OnLoadingStart;
		GameStateManager.eventTutorial += OnTutorial;
		GameStateManager.eventReset += OnReset;
		GameStateManager.eventReadyPlay += OnReadyPlay;
	    GameStateManager.eventRecommendEffectOn += OnRecommendEffectOn;
        GameStateManager.eventAttirEffectOn += OnAttriEffectOn;
		GameStateManager.eventPlay += OnPlay;
		GameStateManager.eventSongEnd += OnSongEnd;
		GameStateManager.eventClear += OnClear;
		GameStateManager.eventFailed += OnFailed;
		GameStateManager.eventScoring += OnScoring;
		GameStateManager.eventReward += OnReward;
		GameStateManager.eventResult += OnResult;

		// Leave callbacks are registered only when Instance_noneCreate returns a manager. Without
		// one, no leave notification reaches this object and WaitAndCameraOff is never started.
		if( MonoSingleton<RWebSocketClientManager>.Instance_noneCreate != null )
		{
			m_actionHandler = MonoSingleton<RWebSocketClientManager>.Instance.GetSubActionHandler();
			m_actionHandler.AddEvent_CampaignLeave( OnCampaignLeave );
			m_actionHandler.AddEvent_CampaignBonus( OnCampaignBonus );
			m_actionHandler.AddEvent_SingleLeave( OnSingleRankingLeave );
			m_actionHandler.AddEvent_DailyChallengeLeave( OnDailyChallengeLeave );
			m_actionHandler.AddEvent_ShowcaseLeave( OnShowCaseLeave );
		}
	}

	void OnDisable()
	{
		GameStateManager.eventLoadingStart -= OnLoadingStart;
		GameStateManager.eventTutorial -= OnTutorial;
		GameStateManager.eventReset -= OnReset;
	    GameStateManager.eventRecommendEffectOn -= OnRecommendEffectOn;
        GameStateManager.eventAttirEffectOn -= OnAttriEffectOn;
		GameStateManager.eventReadyPlay -= OnReadyPlay;
		GameStateManager.eventPlay -= OnPlay;
		GameStateManager.eventSongEnd -= OnSongEnd;
		GameStateManager.eventClear -= OnClear;
		GameStateManager.eventFailed -= OnFailed;
		GameStateManager.eventScoring -= OnScoring;
		GameStateManager.eventReward -= OnReward;
		GameStateManager.eventResult -= OnResult;

		if( m_actionHandler != null )
		{
			m_actionHandler.Release();
		}
	}

	/// <summary>
	/// Shows the error in a message box and, when its first callback runs, sets the main menu to
	/// enter at Main and changes scene. A running eye catch is stopped first so it does not stay
	/// over the message box.
	/// </summary>
	void GoMainToError( string error )
	{
		if( MonoSingleton<EyeCatchManager>.Instance.IsPlay )
		{
			MonoSingleton<EyeCatchManager>.Instance.StopEyeCatchDontCallEvent();
		}

		MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( error,
			() =>
			{
				Mainmenu.SetNextEnterState( Mainmenu.State.Main );
				SceneManager.Instance.ChangeScene( CommonDefine.Scene.Mainmenu );
			}, null );
	}

	/// <summary>
	/// Looks up the pattern by its last path segment only, so "a/b/name" and "name" find the same
	/// asset. On a miss it opens the error box and still returns null, so the caller must stop on
	/// null.
	/// </summary>
	TextAsset PatternLoading( string pattern_name )
	{
		string _pattern_name = pattern_name;
		if( _pattern_name.Contains( "/" ) )
		{
			string[] varSplit = _pattern_name.Split( '/' );
			_pattern_name = varSplit[varSplit.Length - 1];
		}

		TextAsset text = MonoSingleton<ResourceManager>.Instance.GetPatternText( _pattern_name );

		if( text == null )
		{
			GoMainToError( Localization.Get( "Pattern_Loading_Fail" ) );
		}

		return text;
	}

	/// <summary>
	/// Same path trimming and failure handling as PatternLoading, but for the audio clip. A null
	/// result means the error box is already open.
	/// </summary>
	AudioClip SongLoading( string song_name )
	{
		string _song_name = song_name;
		if( _song_name.Contains( "/" ) )
		{
			string[] varSplit = _song_name.Split( '/' );
			_song_name = varSplit[varSplit.Length - 1];
		}

		AudioClip	audio = MonoSingleton<ResourceManager>.Instance.GetPatternAudio( _song_name );

		if( audio == null )
		{
			GoMainToError( Localization.Get( "Song_Loading_Fail" ) );
		}

		return audio;
	}

	/// <summary>
	/// Configures PatternPlayer and InGamePlayer for the current game mode. Speed deltas are
	/// percentages scaled by 0.01, so a value of 20 passes 0.2 to Init. Campaign reads its values
	/// from the selected stage and errors out if the stage is missing. The two ranking modes read
	/// them from the music info and the ranking manager, and ShowCase reads them from the selected
	/// stage info. Any other mode leaves both players unconfigured.
	/// </summary>
	void PatternSetting( XtsDataManager.MusicInfo _musicInfo, string _pattern_text, AudioClip _clip, int _playTime )
	{
		switch( Singleton<GlobalData>.Instance.GameMode )
		{
			case RCommon.eGameMode.CampaignMode:
				BaseCommon.BaseStage stage_info;
				if( MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out stage_info ) == true )
				{
					MonoSingleton<PatternPlayer>.Instance.Init( _pattern_text, _clip, _playTime, stage_info.StageSpeedDeltaValue * 0.01f );
					MonoSingleton<PatternPlayer>.Instance.InitNoteAttr((CommonDefine.AddEquipType)stage_info.AttribId);
					MonoSingleton<PatternPlayer>.Instance.InitStageDeltaValues( stage_info.StageDeltaValue );
					MonoSingleton<InGamePlayer>.Instance.InitStageDeltaValue( stage_info.StageDMGValue );
				}
				else
				{
					GoMainToError( Localization.Get( "Stage_Loading_Fail" ) );
				}
				break;
			case RCommon.eGameMode.SingleRankingMode:
				MonoSingleton<PatternPlayer>.Instance.Init( _pattern_text, _clip, _playTime, (int)_musicInfo.iDeltaValue * 0.01f);
				MonoSingleton<PatternPlayer>.Instance.InitSongDeltaValues( MonoSingleton<XtsDataManager>.Instance.musicJudgmentTimeValue( Singleton<GlobalData>.Instance.SelectMusicKey ) );
				MonoSingleton<InGamePlayer>.Instance.InitSongDeltaValue( MonoSingleton<XtsDataManager>.Instance.musicDamageValue( Singleton<GlobalData>.Instance.SelectMusicKey ) );
				MonoSingleton<PatternPlayer>.Instance.InitNoteAttr( (CommonDefine.AddEquipType)Singleton<AccountRankingManager>.Instance.SinglePlayAttrId );
				break;
			case RCommon.eGameMode.DailyChallengeMode:
				MonoSingleton<PatternPlayer>.Instance.Init( _pattern_text, _clip, _playTime, (int)_musicInfo.iDeltaValue * 0.01f);
				MonoSingleton<PatternPlayer>.Instance.InitSongDeltaValues( MonoSingleton<XtsDataManager>.Instance.musicJudgmentTimeValue( Singleton<GlobalData>.Instance.SelectMusicKey ) );
				MonoSingleton<InGamePlayer>.Instance.InitSongDeltaValue( MonoSingleton<XtsDataManager>.Instance.musicDamageValue( Singleton<GlobalData>.Instance.SelectMusicKey ) );
				// The league attribute is shifted so that 1 maps to AIR: attribute 1 gives
				// (int)AIR, and attribute 2 gives the value after it.
				MonoSingleton<PatternPlayer>.Instance.InitNoteAttr( (CommonDefine.AddEquipType)(Singleton<AccountRankingManager>.Instance.GetChallengeLeagueAttr(Singleton<GlobalData>.Instance.SelectDayKey) + (int)CommonDefine.AddEquipType.AIR - 1) );
				break;
			case RCommon.eGameMode.ShowCaseMode:
				MonoSingleton<PatternPlayer>.Instance.Init( _pattern_text, _clip, _playTime, (int)Singleton<GlobalData>.Instance.SelectedStageInfo.musicSpeedAddValue * 0.01f );
				MonoSingleton<InGamePlayer>.Instance.InitSongDeltaValue( (int)Singleton<GlobalData>.Instance.SelectedStageInfo.dmgAddValue );
				MonoSingleton<PatternPlayer>.Instance.InitNoteAttr((CommonDefine.AddEquipType)(int)Singleton<GlobalData>.Instance.SelectedStageInfo.attrib);
			break;
		}
	}

	/// <summary>
	/// Loads the selected music's pattern and clip, works out the play time, decrypts the pattern,
	/// configures the players and then requests the next state. A load failure has already opened
	/// the error box, so the method returns without changing state. Missing music info sends the
	/// player back to the main menu.
	/// </summary>
	void ResetData()
	{
		XtsDataManager.MusicInfo musicInfo;
		if( MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out musicInfo) == true)
		{
			//pattern load
			TextAsset pattern_text = PatternLoading( musicInfo.strPatternAsset );
			if( pattern_text == null )
			{
				return;
			}


			//song load
			AudioClip audio = SongLoading( musicInfo.strMusicAsset );
			if( audio == null )
			{
				return;
			}

			// The play time is taken per mode when IsCampaignPlayable is true; otherwise every
			// mode uses the beginner play time. Any other mode keeps 0 before the skill bonus.
			// Example: a campaign time of 60 with PlayTimeUp 5 gives 65.
			int iPlayTime = 0;
			if( Singleton<AccountManager>.Instance.IsCampaignPlayable() == true )
			{
				if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode )
				{
					iPlayTime = (int)musicInfo.iCampaignPlayTime;
				}
				else if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode )
				{
					iPlayTime = (int)musicInfo.iSinglePlayTime;
				}
				else if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode )
				{
					iPlayTime = (int)musicInfo.iDailyPlayTime;
				}
				else if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.ShowCaseMode )
				{
					iPlayTime = (int)Singleton<GlobalData>.Instance.SelectedStageInfo.musicPlayTime;
				}
			}
			else
			{
				iPlayTime = (int)musicInfo.iPlaytimeforBeginner;
			}

			iPlayTime += Singleton<SkillManager>.Instance.PlayTimeUp;

			// The stored pattern text is decrypted here, and PatternSetting receives only the
			// decrypted text.
			string _pattern_text = BraveRix.TS_APIEncryptor.Decrypt ( pattern_text.text );

			PatternSetting( musicInfo, _pattern_text, audio, iPlayTime );

			// Chooses AlbumView only when the state machine reports Reset at this moment.
			// Otherwise it goes on to Tutorial, first waiting for a running eye catch to finish.
			if( Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Reset )
			{//리셋일 경우
				Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.AlbumView );
			}
			else
			{
				if( MonoSingleton<EyeCatchManager>.Instance.IsPlay )
				{
					// The handler is added before StopEyeCatch so that a completion raised while
					// stopping is still received. The handler removes itself after one call.
					EyeCatchManager.eventComplete += EyeCatchWaitAndNextState;
					MonoSingleton<EyeCatchManager>.Instance.StopEyeCatch();
				}
				else
				{
					Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Tutorial );
				}
			} 
		}
		else
		{
			GoMainToError( Localization.Get( "Data_Invalid" ) );
		}
	}

	/// <summary>
	/// Handles Loading. It clears the previous run's game data and resets isTemp before the
	/// character objects and the player are initialised. It then loads the data and initialises the
	/// UI last.
	/// </summary>
	void OnLoadingStart()
	{
		MonoSingleton<InGamePlayer>.Instance.Gamedata.Clear();

		isTemp = false;
		MonoSingleton<InGameCharacterObjects>.Instance.Init();
		MonoSingleton<InGamePlayer>.Instance.Init();
		ResetData();
		gameUI.Init();
	}

	void OnTutorial()
	{
		Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Intro );
	}

	/// <summary>
	/// Runs when OnSongEnd requests Reset for the next course song. It clears the state machine's
	/// recorded states, resets the player data and character objects instead of initialising them,
	/// then reloads through ResetData.
	/// </summary>
	void OnReset()
	{
		Singleton<GameStateManager>.Instance.Clear();

		// 게임데이타 초기화
		MonoSingleton<InGamePlayer>.Instance.Reset();

		// 게임오브젝트 초기화

		MonoSingleton<InGameCharacterObjects>.Instance.Reset();

		ResetData();
	}

    /// <summary>
    /// Sums the recommendation bonuses of the equipped team and lights the effect on each slot that
    /// has one. A slot counts when either bonus is positive, and both of its values are added:
    /// slots (5,0), (0,3), (0,0) give d=5, h=3 and effects on slots 0 and 1. With any bonus, the
    /// popup shows the totals and AttriEffectOn is requested only when the popup calls eventOut.
    /// With none, it is requested at once.
    /// </summary>
    void OnRecommendEffectOn()
    {
        bool is_recommended = false;
        AccountGameCharacter[] characters = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex);
        int d = 0;
        int h = 0;
        for(int i = 0; i < characters.Length; i++)
        {
            int income_d_plusValue = characters[i].StatRecommendPlusSing;
			int income_h_plusValue = characters[i].StatRecommendPlusHP;
            if(income_d_plusValue > 0 || income_h_plusValue > 0)
            {
                d += income_d_plusValue;
                h += income_h_plusValue;
                is_recommended = true;
                MonoSingleton<InGameCharacterObjects>.Instance.RecommendEffectOn(i);
            }
        }
        if(is_recommended)
        {
            PanelIngameRecommendedMember panelRecommend = MonoSingleton<PopupUI>.Instance.GetPanel<PanelIngameRecommendedMember>("PanelIngameRecommendedMember");
            panelRecommend.eventOut = () =>
            {
                Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.AttriEffectOn);
            };
            panelRecommend.SetData(d, h);
            UIPopupPanelManager.PlayPopup(panelRecommend);
        }
        else
        {
            Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.AttriEffectOn);
        }
    }

    /// <summary>
    /// Lights the attribute effect on each equipped slot whose attribute matches the note attribute
    /// chosen in PatternSetting; when that attribute is NONE, no slot is lit. Then requests
    /// ReadyPlay straight away.
    /// </summary>
    void OnAttriEffectOn()
    {
        AccountGameCharacter[] characters = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex);
        for(int i = 0; i < characters.Length; i++)
        {
            if (characters[i].Attribute == MonoSingleton<PatternPlayer>.Instance.CurrentNoteAttr && MonoSingleton<PatternPlayer>.Instance.CurrentNoteAttr != CommonDefine.AddEquipType.NONE)
            {
                MonoSingleton<InGameCharacterObjects>.Instance.AttriEffectOn(i, characters[i].Attribute);
            }
        }
        Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.ReadyPlay);
    }

	/// <summary>
	/// ReadyGame only schedules the switch to Play, so gameUI.Play is called in the same frame,
	/// before the wait has passed.
	/// </summary>
	void OnReadyPlay()
	{
		ReadyGame();
		gameUI.Play();
    }

	/// <summary>
	/// Does not start the players when the state saved before the last pause was Play.
	/// </summary>
	void OnPlay()
	{
		if( Singleton<GameStateManager>.Instance.PausebeforeInGameState == INGAMESTATE.Play )
		{
			return;
		}
		
		PlayGame();
	}

	/// <summary>
	/// EndGame grades the run and sends the leave request first, so the score logged below is the
	/// final one. A clear event is logged only for the three modes with a branch, and for the
	/// campaign only when the stage info is found.
	/// </summary>
	void OnClear()
	{
		EndGame();

		if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode )
		{
			BaseCommon.BaseStage stage_info;
			if( MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo( Singleton<GlobalData>.Instance.SelectStageKey, out stage_info ) == true )
			{
				MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent( "Campaign Clear",
																	string.Format( "Act : {0} Stage : {1}", stage_info.ActKey, stage_info.StageDesc ),
																	string.Format("songName : {0} / difficult : {1}", MonoSingleton<InGamePlayer>.Instance.Gamedata.songName, Singleton<GlobalData>.Instance.SongDifficult.ToString()),
																	MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);
			}
		}
		else if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode )
		{
			// 구글 이벤트 로그.
			MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent( "SingleRanking Clear",
																string.Format( "Success : {0}", Singleton<GlobalData>.Instance.GameMode.ToString() ),
																string.Format("songName : {0} / difficult : {1}", MonoSingleton<InGamePlayer>.Instance.Gamedata.songName, Singleton<GlobalData>.Instance.SongDifficult.ToString()),
																MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);
		}
		else if( Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode )
		{
			// 구글 이벤트 로그.
			MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent( "DailyRanking Clear",
																string.Format( "Success : {0}", Singleton<GlobalData>.Instance.GameMode.ToString() ),
																string.Format("songName : {0} / difficult : {1}", MonoSingleton<InGamePlayer>.Instance.Gamedata.songName, Singleton<GlobalData>.Instance.SongDifficult.ToString()),
																MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);
		}
	}

	/// <summary>
	/// Logs the failure with the current score, then lets PatternPlayer fail the game before
	/// EndGame grades the run and sends the leave request.
	/// </summary>
	void OnFailed()
	{

        MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent("Game Failed",
                                                                string.Format("Failed : {0}", Singleton<GlobalData>.Instance.GameMode.ToString()),
                                                                string.Format("songName : {0} / difficult : {1}", MonoSingleton<InGamePlayer>.Instance.Gamedata.songName, Singleton<GlobalData>.Instance.SongDifficult.ToString()),
                                                                MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);

		MonoSingleton<PatternPlayer>.Instance.FailGame();
		EndGame();
	}

	void OnScoring()
	{
		gameUI.PlayScoring();
	}

	void OnReward()
	{
		gameUI.PlayReward();
	}

	void OnResult()
	{
		gameUI.PlayResult();
	}

    /// <summary>
    /// One-shot handler: it removes itself before moving to Tutorial, so later eye catch
    /// completions do not advance the state again.
    /// </summary>
    private void EyeCatchWaitAndNextState()
    {
        EyeCatchManager.eventComplete -= EyeCatchWaitAndNextState;

        Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Tutorial);
    }

	/// <summary>
	/// Clearing first removes any pause or previous state left in the shared singleton before
	/// Loading starts the chain.
	/// </summary>
	void Start()
	{
		Singleton<GameStateManager>.Instance.Clear();
		Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Loading );
	}

	/// <summary>
	/// Hands the wait to a coroutine so that the switch to Play happens game_ready_time seconds
	/// later without blocking the frame.
	/// </summary>
	void ReadyGame()
	{
		StartCoroutine( WaitAndPlay( CommonDefine.game_ready_time ) );
	}

	void PlayGame()
	{
		MonoSingleton<InGamePlayer>.Instance.Play();
		MonoSingleton<PatternPlayer>.Instance.Play();

		MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen( "GAME" );

		MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent( "Game Play",
															string.Format("Play : {0}", Singleton<GlobalData>.Instance.GameMode.ToString()),
															string.Format("songName : {0} / difficult : {1}", MonoSingleton<InGamePlayer>.Instance.Gamedata.songName, Singleton<GlobalData>.Instance.SongDifficult.ToString()),
															0 );
	}

	/// <summary>
	/// Grades the run unless isTemp is set, then sends the leave request for the current mode with
	/// the game data. In a course, the grade uses the course music key and also passes the game
	/// mode.
	/// </summary>
	void EndGame()
	{
		if( isTemp == false )
		{
            if (Singleton<GlobalData>.Instance.IsCourse)
            {
                MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int = (int)MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade(Singleton<GlobalData>.Instance.SelectCourseMusicKey, MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int, Singleton<GlobalData>.Instance.GameMode);
			}
            else
            {
                MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int = (int)MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade(Singleton<GlobalData>.Instance.SelectMusicKey, MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);
            }
        }

		switch( Singleton<GlobalData>.Instance.GameMode )
		{
			case RCommon.eGameMode.CampaignMode:
				// The locked hidden stages are recorded before the leave request, so that
				// OnCampaignLeave can tell which of them this clear has unlocked.
				MakeLockHiddenStage();
				
				MonoSingleton<RWebSocketClientManager>.Instance.CampaignLeave( MonoSingleton<InGamePlayer>.Instance.Gamedata, false );
				break;

			case RCommon.eGameMode.SingleRankingMode:
				m_vLockHiddenStage.Clear();
				
				int remain_time = MonoSingleton<Timer>.Instance.GetTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);

				// When the ranking reset timer has run out, an empty GameData is sent instead of
				// this run's data.
				if(remain_time <= 0)
				{
					MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleLeave( new GameData(), false );
				}
				else
				{
					MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleLeave( MonoSingleton<InGamePlayer>.Instance.Gamedata, false );
				}

				break;

			case RCommon.eGameMode.DailyChallengeMode:
				m_vLockHiddenStage.Clear();

				MonoSingleton<RWebSocketClientManager>.Instance.Request_DailyChallengeLeave( MonoSingleton<InGamePlayer>.Instance.Gamedata, false );
				break;

			case RCommon.eGameMode.ShowCaseMode:
				m_vLockHiddenStage.Clear();

				MonoSingleton<RWebSocketClientManager>.Instance.Request_ShowcaseLeave( MonoSingleton<InGamePlayer>.Instance.Gamedata, false );
				break;
		}
	}

	/// <summary>
	/// IDs of hidden stages in the current act that were still locked when the campaign run ended.
	/// MakeLockHiddenStage fills it, UpdateHiddenStage consumes and clears it, and EndGame clears
	/// it in every other mode.
	/// </summary>
	List<int>	m_vLockHiddenStage = new List<int>();
	/// <summary>
	/// Rebuilds the list from scratch and keeps the hidden stages of the same act that are neither
	/// cleared nor meet all their conditions. It returns with an empty list when the selected stage
	/// is unknown.
	/// </summary>
	void MakeLockHiddenStage()
	{
		m_vLockHiddenStage.Clear();

		BaseCommon.BaseStage stageInfo;
		if( MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo( Singleton<GlobalData>.Instance.SelectStageKey, out stageInfo ) == false )
		{
			return;
		}

		List<BaseCommon.BaseStage>	vStageInfos = MonoSingleton<XtsDataManager>.Instance.GetStageInfos();
		foreach( var eachStageInfo in vStageInfos )
		{
			if( eachStageInfo.ActKey != stageInfo.ActKey || eachStageInfo.StageType != (int)BaseCommon.StageType.HIDDEN )
			{//같은 챕터의 히든이 아니면 넘어간다.
				continue;
			}

			AccountStageInfo accountStageInfo = Singleton<AccountCampaignManager>.Instance.GetAccountStageInfo( eachStageInfo.ID );
			if( accountStageInfo != null && accountStageInfo.IsClear == true )
			{//이미 클리어한 히든은 넘어간다.
				continue;
			}

			if( Singleton<AccountCampaignManager>.Instance.IsAllConditionOk( eachStageInfo.ID ) == false )
			{//조건 충족 못한 히든은 ID저장한다.
				m_vLockHiddenStage.Add( eachStageInfo.ID );
			}
		}
	}

	/// <summary>
	/// Opens at most one stage: the first in the list whose conditions are now all met. The list is
	/// cleared afterwards either way.
	/// </summary>
	void UpdateHiddenStage()
	{
		foreach( var each in m_vLockHiddenStage )
		{
			if( Singleton<AccountCampaignManager>.Instance.IsAllConditionOk( each ) == true )
			{//조건을 충족하면 히든능력치창을 오픈시킨다.
				Singleton<AccountCampaignManager>.Instance.OpenPossibleHiddenStage( each );
				break;
			}
		}

		m_vLockHiddenStage.Clear();
	}

	/// <summary>
	/// In a course, this first advances to the next song. Reset is requested while songs remain,
	/// and only after the last song does mission completion choose between Clear and Failed.
	/// Outside a course, that choice is made at once.
	/// </summary>
	void OnSongEnd()
	{
		if( Singleton<GlobalData>.Instance.IsCourse == true )
		{
			Singleton<GlobalData>.Instance.SetNextCourseMusic();

			if( Singleton<GlobalData>.Instance.IsNextCourseMusic() == true )
			{
				Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Reset );
			}
			else
			{
				if( MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.ToBoolean() == true )
				{
					Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Clear );
				}
				else
				{
					Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Failed );
				}
			}
		}
		else
		{
			if( MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.ToBoolean() == true )
			{
				Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Clear );
			}
			else
			{
				Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Failed );
			}
		}
	}

	/// <summary>
	/// Acts only on a successful notification. Hidden stages are checked again only when the server
	/// reports a clear, and the camera is turned off after the delay in either case.
	/// </summary>
	void OnCampaignLeave( RCommon.CampaignLeaveNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true )
		{
			if( notify.IsClear == true )
			{
				UpdateHiddenStage();
			}

			StartCoroutine( WaitAndCameraOff() );
		}
	}

	void OnCampaignBonus( RCommon.CampaignBonusNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true )
		{
			
		}
	}

	void OnSingleRankingLeave( RCommon.SingleLeaveNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true )
		{
			StartCoroutine( WaitAndCameraOff() );
		}
	}

	void OnDailyChallengeLeave( RCommon.DailyChallengeLeaveNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true )
		{
			StartCoroutine( WaitAndCameraOff() );
		}
	}

	void OnShowCaseLeave( RCommon.ShowcaseLeaveNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true )
		{
			StartCoroutine( WaitAndCameraOff() );
		}
	}
	
	/// <summary>
	/// Waits the ready time, then polls every frame while the game is paused. The last check
	/// compares INGAMESTATE values by declaration order, so any state declared after ReadyPlay
	/// cancels the switch to Play.
	/// </summary>
	IEnumerator WaitAndPlay(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
	
		while(Singleton<GameStateManager>.Instance.CurrentInGameState== INGAMESTATE.Pause)
		{
			yield return null;
		}
	
		if(Singleton<GameStateManager>.Instance.CurrentInGameState > INGAMESTATE.ReadyPlay) yield break;
		
		Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Play);
	}

	/// <summary>
	/// Disables whatever Camera.main returns 1.5 seconds later, not the cameras in the array.
	/// </summary>
	IEnumerator WaitAndCameraOff()
	{
		yield return new WaitForSeconds(1.5f);
		Camera.main.enabled = false;
	}
}
