/*
 * Runs the in-game UI for one rhythm-game play, from the intro popup to the result screens and
 * back to the main menu. Init subscribes to score, judgment and character events and snapshots the
 * account level and characters as they were before play. The server's leave notify for the current
 * mode is stored, and its rewards are copied, before EndGame runs. The popups then chain through
 * their eventOut callbacks, which request the Scoring, Reward and Result states in turn.
 * PlayScoring, PlayReward and PlayResult read those stored notifies. Menu buttons pick the next
 * main-menu state and change scene after a short delay.
 */
using System.Collections;
using UnityEngine;
using BaseCommon;
using RCommon;
using System.Collections.Generic;

public class GameUI : MonoBehaviour
{
    /// <summary>
    /// Combo interval for the random cheer clip: at combo 200, 400 or 600 a clip plays, and at 199
    /// or 401 none does.
    /// </summary>
    public const int coolAudioCombo = 200;

    /// <summary>
    /// PlayCoolAudio picks one entry uniformly at random, so the array needs at least one clip.
    /// </summary>
    public AudioClip[] coolAudioClips;
    public AudioClip skillAudioClip;
    public AudioClip resultAudioClip;
    public AudioClip deadAudioClip;
	/// <summary>
	/// Hidden in Init and shown again only when the stage is cleared.
	/// </summary>
	public GameObject goBack;

	/// <summary>
	/// Panels are fetched lazily once by TopPanelPopupSetting and reused on later plays, since each
	/// is fetched only while its field is null.
	/// </summary>
	private PanelInGameTop		m_panelInGameTop		= null;
	private PanelJudgment		m_panelJudgment			= null;
	private PanelPopupPause		m_panelPopupPause		= null;

	/// <summary>
	/// Set by Init. Play checks it so a second Play call does not register the score and judgment
	/// handlers twice.
	/// </summary>
	private bool				m_bInit					= false;

	/// <summary>
	/// Stops OnLeave from sending a second leave request. OnLeave sets it after it has sent one,
	/// and eventClear resets it.
	/// </summary>
	private bool				m_bIsOut				= false;

	/// <summary>
	/// Account level read before play. EndGame compares it with the current level to decide on the
	/// level-up popup.
	/// </summary>
	private int					m_beforeAccountLevel	= 0;

    /// <summary>
    /// Cloned characters from before play, passed to the result panel beside the current characters
    /// so it can show the change.
    /// </summary>
    private List<AccountGameCharacter>  m_vBeforeAccountGameCharacter;

	/// <summary>
	/// Set only when the websocket manager already exists. OnDisable releases it.
	/// </summary>
	private RServer_ActionHandler					m_actionHandler				= null;

	/// <summary>
	/// Leave notifies from the server, stored by the matching On...Leave handler before EndGame and
	/// read later by PlayScoring and PlayResult.
	/// </summary>
	private CampaignLeaveNotify						m_campaignLeaveNotify		= null;

	private SingleLeaveNotify						m_singleRankLeaveNotify	= null;

	private DailyChallengeLeaveNotify               m_challengeRankLeaveNotify = null;

	private ShowcaseLeaveNotify						m_showcaseLeaveNotify		= null;

	/// <summary>
	/// Rewards from the latest successful leave notify. Init clears them, and a notify with null
	/// Rewards keeps the previous contents.
	/// </summary>
	private List<CampaignReward>					m_listRewards				= new List<CampaignReward>();

	/// <summary>
	/// Gold reward from the daily challenge notify. PlayReward shows it in place of the reward
	/// list.
	/// </summary>
	private int										m_rankingReward				= 0;


    /// <summary>
    /// Game-state events are always subscribed. Network leave handlers are added only if the
    /// websocket manager exists; Instance_noneCreate checks for it without creating one.
    /// </summary>
    void OnEnable()
	{
        GameStateManager.eventIntro += OnIntro;
		GameStateManager.eventPause += OnPause;
		GameStateManager.eventContinue += OnContinue;
		GameStateManager.eventLeave += OnLeave;

		if ( MonoSingleton<RWebSocketClientManager>.Instance_noneCreate != null )
		{
			m_actionHandler = MonoSingleton<RWebSocketClientManager>.Instance.GetSubActionHandler();

			m_actionHandler.AddEvent_CampaignLeave( OnCampaignLeave );
			m_actionHandler.AddEvent_SingleLeave( OnSingleRankingLeave );
			m_actionHandler.AddEvent_DailyChallengeLeave( OnDailyChallengeLeave );
			m_actionHandler.AddEvent_ShowcaseLeave( OnShowCaseLeave );
		}
    }

    /// <summary>
    /// Undoes OnEnable's subscriptions, drops the loaded song data if the resource manager exists,
    /// and removes the player and pattern handlers.
    /// </summary>
    void OnDisable()
    {
        GameStateManager.eventIntro -= OnIntro;
		GameStateManager.eventPause -= OnPause;
		GameStateManager.eventContinue -= OnContinue;
		GameStateManager.eventLeave -= OnLeave;

		if ( m_actionHandler != null )
		{
			m_actionHandler.Release();
		}

		if ( MonoSingleton<ResourceManager>.Instance_noneCreate != null )
			MonoSingleton<ResourceManager>.Instance.ClearSongData();

		eventClear();
    }

    /// <summary>
    /// Only a campaign stage of type Showcase, FinalStage or Special gets an intro popup. Any other
    /// mode, stage type, missing stage info or missing panel goes straight to AlbumView.
    /// </summary>
    private void OnIntro()
    {
        var is_safe = false;

        if (Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode)
        {
            BaseStage xls_data;
            if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out xls_data))
            {
                UIPopupPanel panel = null;

                if (xls_data.StageType == (int)eStageType.Showcase)
                {
                    panel = MonoSingleton<PopupUI>.Instance.GetPanel("PanelIngameIntroShowcase");
                }
                else if (xls_data.StageType == (int)eStageType.FinalStage)
                {
                    panel = MonoSingleton<PopupUI>.Instance.GetPanel("PanelIngameIntroFinalStage");
                }
                else if (xls_data.StageType == (int)eStageType.Special)
                {
                    panel = MonoSingleton<PopupUI>.Instance.GetPanel("panelIngameIntroSpecialStage");
                }

                // is_safe makes sure AlbumView is requested once: later through the popup's
                // eventOut when a popup plays, or at once below when none does.
                if (panel != null)
                {
                    panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.AlbumView); };
                    UIPopupPanelManager.PlayPopup(panel);
                    is_safe = true;
                }
            }
        }
        
        if(is_safe == false) { Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.AlbumView); }
    }

	/// <summary>
	/// Stops the top panel's countdown first, so a resume countdown already running cannot restart
	/// play under the pause popup.
	/// </summary>
	private void OnPause()
	{
		m_panelInGameTop.StopCountDown();

		MonoSingleton<PatternPlayer>.Instance.Pause();

		UIPopupPanelManager.PlayPopup(m_panelPopupPause);
	}

	private void OnContinue()
	{
		// The pattern player resumes and the Play state is set only when the countdown callback
		// fires, not as soon as Continue is chosen.
		m_panelInGameTop.StartCountDown( () =>
			{
				MonoSingleton<PatternPlayer>.Instance.Resume();
				Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Play );
			});
	}

	/// <summary>
	/// Acts only when the state before leaving was Pause, which is a quit from the pause menu. It
	/// stops the pattern, sets where the main menu reopens, and sends the mode's leave request with
	/// an empty GameData.
	/// </summary>
	private void OnLeave()
	{
		// A second leave while the first request is still out returns here, because m_bIsOut is
		// set below after the request is sent.
		if ( m_bIsOut )
			return;

		// Unsubscribes the score and judgment handlers before the pattern is stopped, so no late
		// event can update the panels.
		eventClear();

		if ( Singleton<GameStateManager>.Instance.BeforeInGameState == INGAMESTATE.Pause )
		{
			OnExit();

			m_bIsOut = true;

			switch ( Singleton<GlobalData>.Instance.GameMode )
			{
				case eGameMode.CampaignMode:
				{
					Mainmenu.SetNextEnterState( Mainmenu.State.CampaignMode );

					MonoSingleton<RWebSocketClientManager>.Instance.CampaignLeave( new GameData(), true );
					break;
				}

				case eGameMode.SingleRankingMode:
				{
					Mainmenu.SetNextEnterState( Mainmenu.State.SingleRankingMode );

					MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleLeave( new GameData(), true );
					break;
				}

				case eGameMode.DailyChallengeMode:
				{
					Mainmenu.SetNextEnterState( Mainmenu.State.DailyChallengeMode );

					MonoSingleton<RWebSocketClientManager>.Instance.Request_DailyChallengeLeave( new GameData(), true );
					break;
				}

				case eGameMode.ShowCaseMode:
				{
					Mainmenu.SetNextEnterState( Mainmenu.State.ShowCaseMode );

					MonoSingleton<RWebSocketClientManager>.Instance.Request_ShowcaseLeave( new GameData(), true );
					break;
				}
			}
		}
	}

	/// <summary>
	/// Removes every handler that eventRegistor adds, checking each singleton without creating it.
	/// Calling it when nothing is subscribed is harmless because removing an absent delegate does
	/// nothing.
	/// </summary>
	private void eventClear()
	{
		if ( MonoSingleton<InGamePlayer>.Instance_noneCreate != null )
		{
            MonoSingleton<InGamePlayer>.Instance.eventUpdateScore -= OnUpdateScore;
			MonoSingleton<InGamePlayer>.Instance.eventStartSocre -= OnStartScore;
			MonoSingleton<InGamePlayer>.Instance.eventCharDead -= OnCharDead;
		}

		if ( MonoSingleton<PatternPlayer>.Instance_noneCreate != null )
		{
            MonoSingleton<PatternPlayer>.Instance.eventJudgment -= OnJudgment;
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStart -= OnGameCharacterStart;
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStop -= OnGameCharacterStop;
		}

		m_bIsOut = false;
	}

	/// <summary>
	/// Subscriptions are skipped for any singleton not yet created, so InGamePlayer and
	/// PatternPlayer must exist before Init if their events are to reach this UI.
	/// </summary>
	private void eventRegistor()
	{
		if ( MonoSingleton<InGamePlayer>.Instance_noneCreate != null )
		{
            MonoSingleton<InGamePlayer>.Instance.eventUpdateScore += OnUpdateScore;
			MonoSingleton<InGamePlayer>.Instance.eventStartSocre += OnStartScore;
			MonoSingleton<InGamePlayer>.Instance.eventCharDead += OnCharDead;
		}

		if ( MonoSingleton<PatternPlayer>.Instance_noneCreate != null )
		{
            MonoSingleton<PatternPlayer>.Instance.eventJudgment += OnJudgment;
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStart += OnGameCharacterStart;
            MonoSingleton<PatternPlayer>.Instance.eventGameCharacterStop += OnGameCharacterStop;
		}
	}

	/// <summary>
	/// Only the top panel is played here. The judgment and pause panels are fetched now but shown
	/// later, by score events and by OnPause.
	/// </summary>
	private void TopPanelPopupSetting()
	{
		if ( m_panelInGameTop == null )
		{
			m_panelInGameTop = MonoSingleton<PopupUI>.Instance.GetPanel<PanelInGameTop>( "PanelInGameTop" );

			UIPopupPanelManager.Play( m_panelInGameTop );
		}


		if ( m_panelJudgment == null )
		{
			m_panelJudgment = MonoSingleton<PopupUI>.Instance.GetPanel<PanelJudgment>( "PanelJudgment" );
		}

		if ( m_panelPopupPause == null )
		{
			m_panelPopupPause = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupPause>( "PanelPopupPause" );
		}
	}

    /// <summary>
    /// Free songs use the characters of the selected music group and other songs use the equipped
    /// team. Each character is cloned, so later account updates do not change this snapshot.
    /// </summary>
    private void CharacterSetting()
    {
        AccountGameCharacter[] vAccountGameCharacter;

		if ( Singleton<GlobalData>.Instance.IsFreeSong )
		{
            vAccountGameCharacter = Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter( Singleton<GlobalData>.Instance.SelectMusicGroupKey );
        }
        else
        {
            vAccountGameCharacter = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter( Singleton<GlobalData>.Instance.TeamIndex );
        }

        m_vBeforeAccountGameCharacter = new List<AccountGameCharacter>();
        foreach (AccountGameCharacter accountGameCharacter in vAccountGameCharacter)
        {
            m_vBeforeAccountGameCharacter.Add(accountGameCharacter.Clone());
        }
    }

    /// <summary>
    /// The order matters: the level must be stored in Gamedata.beforelevel before play, and the
    /// character snapshot must be taken before the server updates the characters.
    /// </summary>
    public void Init()
    {
		eventRegistor();

		goBack.SetActive( false );

        m_beforeAccountLevel = Singleton<AccountManager>.Instance.Level;

		MonoSingleton<InGamePlayer>.Instance.Gamedata.beforelevel.Int = m_beforeAccountLevel;

		m_listRewards.Clear();

        TopPanelPopupSetting();
        CharacterSetting();

		m_bInit = true;
    }

    /// <summary>
    /// Init runs lazily on the first Play only.
    /// </summary>
    public void Play()
    {
        if ( !m_bInit ) Init();

		StartCoroutine( WaitAndReady() );
    }

	/// <summary>
	/// Losing focus during Play switches to Pause, which raises eventPause and shows the pause
	/// popup. Regaining focus only calls OffSound and leaves the game paused.
	/// </summary>
	void OnApplicationPause( bool pauseStatus )
	{
		if ( pauseStatus )
		{
			if ( Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Play )
			{
				Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Pause );
			}
		}
		else
		{
			MonoSingleton<PatternPlayer>.Instance.OffSound();
		}
	}

    private void PlayCoolAudio()
    {
		MonoSingleton<AudioManager>.Instance.PlayAudioClip(coolAudioClips[UnityEngine.Random.Range(0, coolAudioClips.Length)]);
	}

	private void PlaySkillAudio()
	{
		MonoSingleton<AudioManager>.Instance.PlayAudioClip(skillAudioClip);
	}

    /// <summary>
    /// Called from the leave-notify handlers. Handlers are removed first so no further score or
    /// judgment events touch the hidden judgment panel.
    /// </summary>
    public void EndGame(bool is_clear, bool is_all_die)
    {
		eventClear();

		m_panelJudgment._gameObject.SetActive( false );

		if ( is_clear )
        {
			// A level above the one stored in Init means this play gave a level up, for example 14
			// before and 15 now.
			if ( Singleton<AccountManager>.Instance.Level > m_beforeAccountLevel )
			{
				Singleton<AccountManager>.Instance.OpenPossibleLevelUpPopup();
			}
			
			goBack.SetActive( true );

			UIPopupPanel panel = MonoSingleton<PopupUI>.Instance.GetPanel( "PanelPopupIngameClear" );
			// Closing the clear popup moves the game to Scoring, the first step of the success
			// chain.
			panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Scoring ); };
			UIPopupPanelManager.PlayPopup( panel );
        }
        else
        {
            // A failed play skips Scoring and Reward and shows the mode's failure panel, or the
            // result panel in daily challenge.
            PlayFailResult(is_all_die);
		}

		m_panelInGameTop.OutNow();

		MonoSingleton<AudioManager>.Instance.PlayAudioClip( resultAudioClip, true, true );
	}

	private void OnStopBGM()
	{
		MonoSingleton<AudioManager>.Instance.StopAudioClip( resultAudioClip );
	}

    /// <summary>
    /// Runs in the Scoring state and fills Gamedata for the first result popup. Each popup's
    /// eventOut asks for Reward, so the modes converge again in PlayReward.
    /// </summary>
    public void PlayScoring()
    {
		switch ( Singleton<GlobalData>.Instance.GameMode )
		{
			case eGameMode.CampaignMode:
			{
				PanelPopupCampaignResultSuccessFirst panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignResultSuccessFirst>( "PanelPopupCampaignResultSuccessFirst" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Reward ); };

				// Star count comes from the stored campaign notify, which OnCampaignLeave must
				// have set before EndGame.
				MonoSingleton<InGamePlayer>.Instance.Gamedata.starCount.Int = m_campaignLeaveNotify.StarCount;
				
				panel.SetData( MonoSingleton<InGamePlayer>.Instance.Gamedata );
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				PanelPopupSingleRankingResultSuccessFirst panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSingleRankingResultSuccessFirst>( "PanelPopupSingleRankingResultSuccessFirst" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Reward ); };

				// New record when the server's score after play beats the one before it, for
				// example 800000 before and 812000 after gives 1. An equal score gives 0.
				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int = ( m_singleRankLeaveNotify.PreMyMusicRank.Score < m_singleRankLeaveNotify.RecentMyMusicRank.Score ) ? 1 : 0;

				// Course plays grade the score against the course music key and pass the game
				// mode, while single songs use the selected music key.
				if ( !Singleton<GlobalData>.Instance.IsCourse )
				{
					MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int = (int)MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade( Singleton<GlobalData>.Instance.SelectMusicKey, MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int );
				}
				else
				{
					MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int = (int)MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade( Singleton<GlobalData>.Instance.SelectCourseMusicKey, MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int, Singleton<GlobalData>.Instance.GameMode );
				}

				panel.SetData( MonoSingleton<InGamePlayer>.Instance.Gamedata );
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}

			case eGameMode.DailyChallengeMode:
			{
				PanelPopupSingleRankingResultSuccessFirst panel = MonoSingleton<PopupUI>.Instance_noneCreate.GetPanel<PanelPopupSingleRankingResultSuccessFirst>( "PanelPopupSingleRankingResultSuccessFirst" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Reward); };

				AccountDailyChallengeMusicRankingInfo info;
				AccountRankingManager.Instance.TryGetChallengeMusicRankingInfo(Singleton<GlobalData>.Instance.SelectDayKey, out info);
				AccountDailyChallengeMusicRankingInfo before_info;
				AccountRankingManager.Instance.TryGetBeforeChallengeMusicRankingInfo(Singleton<GlobalData>.Instance.SelectDayKey, out before_info);

				// A missing current ranking entry counts as score 0. A missing earlier entry
				// always counts as a new record.
				int score = (info != null) ? info.score : 0;

				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int = (before_info == null || before_info.score < score) ? 1 : 0;

				if (!Singleton<GlobalData>.Instance.IsCourse)
				{
					MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int = (int)MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade(Singleton<GlobalData>.Instance.SelectMusicKey, MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);
				}
				else
				{
					MonoSingleton<InGamePlayer>.Instance.Gamedata.grade.Int = (int)MonoSingleton<XtsDataManager>.Instance.GetCurrentMusicGrade(Singleton<GlobalData>.Instance.SelectCourseMusicKey, MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int, Singleton<GlobalData>.Instance.GameMode);
				}

				panel.SetData(MonoSingleton<InGamePlayer>.Instance.Gamedata);

				UIPopupPanelManager.PlayPopup(panel);
				break;
			}

			case eGameMode.ShowCaseMode:
			{
				PanelPopupCampaignResultSuccessFirst panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignResultSuccessFirst>( "PanelPopupCampaignResultSuccessFirst" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Reward ); };
				
				panel.SetData( MonoSingleton<InGamePlayer>.Instance.Gamedata );
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
		}
    }

	/// <summary>
	/// Runs in the Reward state. Each popup moves on to Result when it closes.
	/// </summary>
	public void PlayReward()
	{
		switch ( Singleton<GlobalData>.Instance.GameMode )
		{
			case eGameMode.CampaignMode:
			{
				PanelPopupResultReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultReward>( "PanelPopupResultReward" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Result ); };

				panel.SetData( m_listRewards );
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				// With no reward in single ranking the popup is skipped and Result follows at
				// once. Otherwise only the first reward is shown.
				if ( m_listRewards.Count == 0 )
				{
					Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Result );
					break;
				}

				PanelPopupScoreRankResultReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScoreRankResultReward>( "PanelPopupScoreRankResultReward" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Result ); };

				panel.SetData( m_listRewards[0] );
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}

			case eGameMode.DailyChallengeMode:
			{
				PanelPopupScoreRankResultReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScoreRankResultReward>("PanelPopupScoreRankResultReward");
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Result); };

				// Daily challenge shows the gold amount from its notify instead of the reward
				// list.
				panel.SetData(m_rankingReward);

				UIPopupPanelManager.PlayPopup(panel);
				break;
			}

			case eGameMode.ShowCaseMode:
			{
				PanelPopupShowCaseResultReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupShowCaseResultReward>( "PanelPopupShowCaseResultReward" );
				panel.eventOut = () => { Singleton<GameStateManager>.Instance.ChangeState( INGAMESTATE.Result ); };

				panel.SetData( m_listRewards );
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
		}
	}

    /// <summary>
    /// The first switch picks the result panel for the mode and wires any mode-specific button. The
    /// second fills Gamedata and passes the current characters, the pre-play snapshot and the
    /// mode's notify.
    /// </summary>
    public void PlayResult()
    {
		PanelPopupResultSuccess panel = null;

		switch ( Singleton<GlobalData>.Instance.GameMode )
		{
			case eGameMode.CampaignMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultSuccess>( "PanelPopupCampaignResultSuccess" );
				break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultSuccess>( "PanelPopupSingleRankingResultSuccess" );

				PanelPopupSingleRankingResultSuccess subPanel = (PanelPopupSingleRankingResultSuccess)panel;

				// This panel's eventEcore restarts the song, while the daily challenge panel below
				// uses it to go to the next stage.
				subPanel.eventEcore = OnRestart;
				break;
			}

			case eGameMode.DailyChallengeMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultSuccess>("PanelPopupScoreRankingResultSuccess");

				PanelPopupScoreRankingResultSuccess subPanel = (PanelPopupScoreRankingResultSuccess)panel;

				subPanel.eventEcore = OnNextStage;
				break;
			}

			case eGameMode.ShowCaseMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultSuccess>( "PanelPopupCampaignResultSuccess" );
				break;
			}
		}


		switch ( Singleton<GlobalData>.Instance.GameMode )
		{
			case eGameMode.CampaignMode:
			{
                AccountMusicInfo info;
                AccountMusicManager.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out info);
                AccountMusicInfo before_info;
                AccountMusicManager.Instance.TryGetBeforeMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out before_info);

				// New record when there was no earlier entry or the score rose. highScore keeps
				// the larger, so 950 before and 900 now gives 950.
				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int = (before_info == null || before_info.score < info.score) ? 1 : 0;

				MonoSingleton<InGamePlayer>.Instance.Gamedata.highScore.Int = (before_info == null) ? info.score : Mathf.Max(before_info.score, info.score);

				panel.SetData(MonoSingleton<InGamePlayer>.Instance.Gamedata,
                            Singleton<GlobalData>.Instance.IsFreeSong    // is_free_song
                            ? Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey) 
                            : Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex),
                            m_vBeforeAccountGameCharacter.ToArray(),
                            null);
				break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				AccountSingleMusicRankingInfo info;
				AccountRankingManager.Instance.TryGetSingleMusicRankingInfo( Singleton<GlobalData>.Instance.SelectMusicKey, out info );
				AccountSingleMusicRankingInfo before_info;
				AccountRankingManager.Instance.TryGetBeforeSingleMusicRankingInfo( Singleton<GlobalData>.Instance.SelectMusicKey, out before_info );

				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int = ( before_info == null || before_info.score < info.score ) ? 1 : 0;

				MonoSingleton<InGamePlayer>.Instance.Gamedata.highScore.Int = ( before_info == null ) ? info.score : Mathf.Max( before_info.score, info.score );


				// A lower number is a better rank. A drop from 12 to 8 in any one of the music,
				// score or point ranks counts as a rank-up, and so does an earlier rank of 0.
				if ( m_singleRankLeaveNotify.PreMyMusicRank.Ranking > m_singleRankLeaveNotify.RecentMyMusicRank.Ranking ||
					 m_singleRankLeaveNotify.PreMyScoreRank.Ranking > m_singleRankLeaveNotify.RecentMyScoreRank.Ranking ||
					 m_singleRankLeaveNotify.PreMyPointRank.Ranking > m_singleRankLeaveNotify.RecentMyPointRank.Ranking ||
					 m_singleRankLeaveNotify.PreMyMusicRank.Ranking == 0 ||
					 m_singleRankLeaveNotify.PreMyScoreRank.Ranking == 0 ||
					 m_singleRankLeaveNotify.PreMyPointRank.Ranking == 0 )
				{
					MonoSingleton<InGamePlayer>.Instance.Gamedata.isRankUp.Int = 1;
				}

				panel.SetData(MonoSingleton<InGamePlayer>.Instance.Gamedata,
                            Singleton<GlobalData>.Instance.IsFreeSong    // is_free_song
                            ? Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey)
                            : Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex),
                            m_vBeforeAccountGameCharacter.ToArray(),
                            m_singleRankLeaveNotify);
                break;
			}

			case eGameMode.DailyChallengeMode:
			{
				AccountDailyChallengeMusicRankingInfo info;
				AccountRankingManager.Instance.TryGetChallengeMusicRankingInfo(Singleton<GlobalData>.Instance.SelectDayKey, out info);
				AccountDailyChallengeMusicRankingInfo before_info;
				AccountRankingManager.Instance.TryGetBeforeChallengeMusicRankingInfo(Singleton<GlobalData>.Instance.SelectDayKey, out before_info);

				AccountDailyChallengeMyLeagueInfo league_info = AccountRankingManager.Instance.GetChallengeMyLeagueInfo();
				AccountDailyChallengeMyLeagueInfo league_before_info = AccountRankingManager.Instance.GetChallengeMyleagueBeforeInfo();

				int score = (info != null) ? info.score : 0;

				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int = (before_info == null || before_info.score < score) ? 1 : 0;
				// League values are read without null checks, so both current league calls must
				// return an object. Only the earlier league info may be null.
				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewLeagueRecord.Int = (league_before_info == null || league_before_info.score < league_info.score) ? 1 : 0;

				MonoSingleton<InGamePlayer>.Instance.Gamedata.highScore.Int = (before_info == null) ? score : Mathf.Max(before_info.score, score);
				MonoSingleton<InGamePlayer>.Instance.Gamedata.leagueScore.Int = (int)league_info.score;

				// Rank-up when there was no earlier league entry, the rank number fell, or the
				// earlier rank was 0 or below.
				if (league_before_info == null || league_before_info.ranking > league_info.ranking || league_before_info.ranking <= 0)
				{
					MonoSingleton<InGamePlayer>.Instance.Gamedata.isRankUp.Int = 1;
				}

				panel.SetData(MonoSingleton<InGamePlayer>.Instance.Gamedata,
							Singleton<GlobalData>.Instance.IsFreeSong    // is_free_song
							? Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey)
							: Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex),
							m_vBeforeAccountGameCharacter.ToArray(),
							m_challengeRankLeaveNotify);
				break;
			}

			case eGameMode.ShowCaseMode:
			{
				// Showcase results never report a new record.
				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewLeagueRecord.Int = 0;

				MonoSingleton<InGamePlayer>.Instance.Gamedata.isNewRecord.Int = 0;

				panel.SetData(MonoSingleton<InGamePlayer>.Instance.Gamedata,
                            Singleton<GlobalData>.Instance.IsFreeSong    // is_free_song
                            ? Singleton<AccountGameCharacterManager>.Instance.GetFreePlayGameCharacter(Singleton<GlobalData>.Instance.SelectMusicGroupKey)
                            : Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(Singleton<GlobalData>.Instance.TeamIndex),
                            m_vBeforeAccountGameCharacter.ToArray(),
                            null);
                break;
			}
		}

		// These buttons are shared by every mode and are set after the mode-specific wiring above.
		panel.eventMainmenu = OnMainmenu;
		panel.eventNextStage = OnNextStage;
		panel.eventShopGacha = OnShopGacha;

		UIPopupPanelManager.PlayPopup( panel );
    }

    /// <summary>
    /// Daily challenge has no failure panel and shows the normal result screen instead. The other
    /// listed modes get their own failure panel with the same set of buttons.
    /// </summary>
    private void PlayFailResult(bool is_all_die)
    {
		PanelPopupResultFailed panel = null;

		switch ( Singleton<GlobalData>.Instance.GameMode )
		{
			case eGameMode.DailyChallengeMode:
			{
				PlayResult();
				break;
			}

			case eGameMode.CampaignMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultFailed>( "PanelPopupCampaignResultFailed" );
				panel.SetData( is_all_die );

				panel.eventTeam = OnTeampop;
				panel.eventMainmenu = OnMainmenu;
				panel.eventRestart = OnRestart;
				panel.eventNextStage = OnNextStage;
				panel.eventShopGacha = OnShopGacha;
				panel.eventCharacterInfo = OnCharacter;
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultFailed>( "PanelPopupSingleRankingResultFailed" );
				panel.SetData( is_all_die );

				panel.eventTeam = OnTeampop;
				panel.eventMainmenu = OnMainmenu;
				panel.eventRestart = OnRestart;
				panel.eventNextStage = OnNextStage;
				panel.eventShopGacha = OnShopGacha;
				panel.eventCharacterInfo = OnCharacter;
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
			
			case eGameMode.ShowCaseMode:
			{
				panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResultFailed>( "PanelPopupShowCaseResultFailed" );
				panel.SetData( is_all_die );

				panel.eventTeam = OnTeampop;
				panel.eventMainmenu = OnMainmenu;
				panel.eventRestart = OnRestart;
				panel.eventNextStage = OnNextStage;
				panel.eventShopGacha = OnShopGacha;
				panel.eventCharacterInfo = OnCharacter;
				
				UIPopupPanelManager.PlayPopup( panel );
				break;
			}
		}
    }

	/// <summary>
	/// Handlers are removed right away, but the scene change waits 0.1 seconds through Unity's
	/// string-based Invoke, so renaming SceneChange would silently stop it.
	/// </summary>
	private void GoMainmenu()
	{
		eventClear();

		Invoke( "SceneChange", 0.1f);
	}

	/// <summary>
	/// Stops the looping result clip that EndGame started before leaving the scene.
	/// </summary>
	private void SceneChange()
	{
		OnStopBGM();

		SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
	}

    /// <summary>
    /// Every scored note updates the judgment and top panels with the player's current combo and
    /// score.
    /// </summary>
    private void OnUpdateScore(InGamePlayer.EventUpdateScore evt, CommonDefine.SkillType skill)
	{
        m_panelJudgment.SetJudgment(evt, MonoSingleton<InGamePlayer>.Instance.Combo, evt.noteAttr, evt.isNoteAttrSuccess, skill );
		
        m_panelInGameTop.UpdateScore( evt.judgment, MonoSingleton<InGamePlayer>.Instance.Score, MonoSingleton<InGamePlayer>.Instance.Combo );

        // The combo must be above 0 so that 0 % 200 == 0 does not play a cheer at combo 0.
        if (MonoSingleton<InGamePlayer>.Instance.Combo > 0 && MonoSingleton<InGamePlayer>.Instance.Combo % coolAudioCombo == 0)
        {
			PlayCoolAudio();
        }
    }

	/// <summary>
	/// Shows the starting score with a Perfect judgment and combo 0.
	/// </summary>
	private void OnStartScore(int score)
	{
        m_panelInGameTop.UpdateScore( CommonDefine.Judgment.Perfect, score, 0 );
    }

	private void OnCharDead(InGamePlayer.EventCharDead evt)
	{
		// Low device mode skips the death sound.
		if ( Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.LowDeviceMode ) ) return;

		MonoSingleton<AudioManager>.Instance.PlayAudioClip( deadAudioClip );
	}

	private void OnGameCharacterStart(int idx, int moveIdx)
	{
		m_panelInGameTop.GameCharacterStart( idx );
	}

	private void OnGameCharacterStop(int idx)
	{
		m_panelInGameTop.GameCharacterStop( idx );
	}

    private void OnJudgment( PatternEventInfo evtInfo, CommonDefine.Judgment judgment, CommonDefine.SkillType type )
	{
		m_panelInGameTop.UpdateMission();
	}

	private void OnExit()
	{
		MonoSingleton<PatternPlayer>.Instance.Stop( false );
	}

	private void OnMainmenu()
	{
		Mainmenu.SetNextEnterState( Mainmenu.State.Main );

		GoMainmenu();
	}

	/// <summary>
	/// During the campaign tutorial, before the shop tutorial is done, the shop button goes back to
	/// the main screen instead of the character gacha.
	/// </summary>
	void OnShopGacha()
	{
		if ( Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode &&
			!Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.TutoAllComplete ) &&
			!MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete )
		{
			Mainmenu.SetNextEnterState( Mainmenu.State.Main );
		}
		else
		{
			Mainmenu.SetNextEnterState( Mainmenu.State.CampaignCharacterGacha );
		}

		GoMainmenu();
	}

	/// <summary>
	/// Uses the same tutorial gate as OnShopGacha, but otherwise opens the character info reached
	/// from a failed result.
	/// </summary>
	private void OnCharacter()
	{
		if ( Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode &&
			!Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.TutoAllComplete ) &&
			!MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete )
		{
			Mainmenu.SetNextEnterState( Mainmenu.State.Main );
		}
		else
		{
			Mainmenu.SetNextEnterState( Mainmenu.State.ResultFaillCharacterInfo );
		}

		GoMainmenu();
	}

	/// <summary>
	/// Maps the mode to its team-edit menu state and leaves through GoMainmenu.
	/// </summary>
	private void OnTeampop(eGameMode mode)
	{
		Mainmenu.State state = Mainmenu.State.Invalid;

		switch ( mode )
		{
			case eGameMode.CampaignMode:
			{
				if ( !Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.TutoAllComplete ) )
				{
					if ( MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete )
					{
						state = Mainmenu.State.CampaignModeTeam;
					}
					else
					{
						state = Mainmenu.State.Main;
					}
				}
                state = Mainmenu.State.CampaignModeTeam;

                break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				state = Mainmenu.State.SingleRankingModeTeam;
				break;
			}

			case eGameMode.DailyChallengeMode:
			{
				state = Mainmenu.State.DailyChallengeModeTeam;
				break;
			}
		}

		Mainmenu.SetNextEnterState( state );

		GoMainmenu();
	}

	/// <summary>
	/// Maps the mode to its restart menu state and leaves through GoMainmenu.
	/// </summary>
	private void OnRestart(eGameMode mode)
	{
		Mainmenu.State state = Mainmenu.State.Invalid;
		
		switch ( mode )
		{
			case eGameMode.CampaignMode:
			{
				if ( !Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.TutoAllComplete ) )
				{
					if ( MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete )
					{
						state = Mainmenu.State.CampaignModeRestart;
					}
					else
					{
						state = Mainmenu.State.Main;
					}
				}
				else
				{
					state = Mainmenu.State.CampaignModeRestart;
				}

                state = Mainmenu.State.CampaignModeRestart;

				break;
			}
			
			case eGameMode.SingleRankingMode:
			{
				state = Mainmenu.State.SingleRankingModeRestart;
				break;
			}

			case eGameMode.DailyChallengeMode:
			{
				state = Mainmenu.State.DailyChallengeModeRestart;
				break;
			}
		}

		Mainmenu.SetNextEnterState( state );

		GoMainmenu();
	}

	/// <summary>
	/// Outside the tutorial gate, the mode's integer value is cast straight to a Mainmenu.State, so
	/// the two enums must share those numeric values.
	/// </summary>
	private void OnNextStage(eGameMode mode)
	{
		if ( mode == eGameMode.CampaignMode &&
			!Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.TutoAllComplete ) &&
			!MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete )
		{
			Mainmenu.SetNextEnterState( Mainmenu.State.Main );
		}
		else
		{
			Mainmenu.SetNextEnterState( (Mainmenu.State)mode );
        }

		GoMainmenu();
	}

    /// <summary>
    /// Waits 0.1 seconds, then waits one frame at a time while the game is paused.
    /// </summary>
    private IEnumerator WaitAndReady()
    {
        yield return new WaitForSeconds(0.1f);
		while ( Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Pause )
			yield return null;

        if (!m_bInit) PlayCoolAudio();
    }

	/// <summary>
	/// If the pattern player is not showing results, the reply only returns to the main menu.
	/// Otherwise a successful notify is stored, and rewards are copied only when present, before
	/// EndGame, since the later result steps read both.
	/// </summary>
	private void OnCampaignLeave(RCommon.CampaignLeaveNotify notify)
	{
		if ( !MonoSingleton<PatternPlayer>.Instance.IsViewResult )
		{
			SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
		}
		else
		{
			if ( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) )
			{
				m_campaignLeaveNotify = notify;

				if ( notify.Rewards != null )
				{
					m_listRewards.Clear();
					m_listRewards.AddRange( notify.Rewards );
				}

				EndGame( notify.IsClear, notify.IsAllCharacterDie );
			}
		}
	}

	private void OnSingleRankingLeave(RCommon.SingleLeaveNotify notify)
	{
		if ( !MonoSingleton<PatternPlayer>.Instance.IsViewResult )
		{
			SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
		}
		else
		{
			if ( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) )
			{
				m_singleRankLeaveNotify = notify;

				if ( notify.Rewards != null )
				{
					m_listRewards.Clear();
					m_listRewards.AddRange( notify.Rewards );
				}

				EndGame( notify.IsClear, notify.IsAllCharacterDie );
			}
		}
	}

	/// <summary>
	/// The daily challenge stores its gold reward rather than a reward list, so m_listRewards keeps
	/// what it held before.
	/// </summary>
	private void OnDailyChallengeLeave(RCommon.DailyChallengeLeaveNotify notify)
	{
		if (!MonoSingleton<PatternPlayer>.Instance.IsViewResult)
		{
			SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
		}
		else
		{
			if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
			{
				m_challengeRankLeaveNotify = notify;
				m_rankingReward = notify.RewardGold;

				EndGame(notify.IsClear, notify.IsAllCharacterDie);
			}
		}
	}

	/// <summary>
	/// Follows the same flow as the campaign handler. The stored showcase notify is kept here but
	/// is not passed to the result panel.
	/// </summary>
	private void OnShowCaseLeave(RCommon.ShowcaseLeaveNotify notify)
	{
		if ( !MonoSingleton<PatternPlayer>.Instance.IsViewResult )
		{
			SceneManager.Instance.ChangeScene(CommonDefine.Scene.Mainmenu);
		}
		else
		{
			if ( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) )
			{
				m_showcaseLeaveNotify = notify;

				if ( notify.Rewards != null )
				{
					m_listRewards.Clear();
					m_listRewards.AddRange( notify.Rewards );
				}

				EndGame( notify.IsClear, notify.IsAllCharacterDie );
			}
		}
	}
}
