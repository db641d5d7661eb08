/*
 * Runs a tutorial overlay through three stages (ranking, tour, and shop/team) on one
 * PanelPopupTutorialDefender panel. SetTutorial takes a step and stores the step to handle next.
 * It then points the panel at a popup and button, chosen from name arrays by the step's offset
 * inside its stage, and shows a localized message. Panel clicks arrive through OnClickFunction
 * once SetPanelTutoEventRegistor has run. For a few stored steps it opens the next screen and
 * calls SetTutorial again; any other step has to be passed to the public SetTutorial. Finished
 * stages are reported with Request_RefreshTutorial, and the properties and CurrentInit test bits
 * of AccountManager.TutorialStep.
 */
using UnityEngine;

public class TutorialManager : MonoSingleton<TutorialManager>
{
	/// <summary>
	/// Values inside each stage must stay consecutive. SetTutorial subtracts the stage's first
	/// value to index the name arrays, and the first two ranking and tour cases move on with step +
	/// 1.
	/// </summary>
	public enum TUTO_MUST_STEP
	{
		NONE						= 0,		///< チュートリアルなし
        RANKING_TUTO_START          = 80000,    ///< ランキングチュートリアル開始
		RANKING_GO					= 80001,	///< ランキングチュートリアル
		RANKING_MODE_SELECT			= 80002,	///< ランキングチュートリアル
		RANKING_SONG_SELECT			= 80003,	///< ランキングチュートリアル
		RANKING_DIFFICULT_SELECT	= 80004,	///< ランキングチュートリアル

		RANKING_PLAY				= 80005,	///< ランキングチュートリアル
		RANKING_PLAYING				= 80006,	///< ランキングチュートリアル

        TOUR_TUTO_START             = 80007,    ///< ツアーチュートリアル開始
		TOUR_GO						= 80008,	///< ツアーチュートリアル
		TOUR_STAGE_SELECT			= 80009,	///< ツアーチュートリアル
		TOUR_SONG_SELECT			= 80010,	///< ツアーチュートリアル
		TOUR_SONG_SELECT_WAIT		= 80011,	///< ツアーチュートリアル
		TOUR_DIFFICULT_SELECT		= 80012,	///< ツアーチュートリアル

		TOUR_PLAY					= 80013,	///< ツアーチュートリアル
		TOUR_PLAYING				= 80014,	///< ツアーチュートリアル

		TOUR_TUTO_END				= 80015,	///< ツアーチュートリアル終了

		GO_SHOP						= 80016,	///< チュートリアル
		GACHA_TAB_SELECT			= 80017,	///< チュートリアル
		GACHA_BUTTON_SELECT			= 80018,	///< チュートリアル
		CLOSE_SHOP					= 80019,	///< チュートリアル
		ENTER_TEAM					= 80020,	///< チュートリアル
		CLICK_TEAM					= 80021,	///< チュートリアル
		CLICK_CHAR					= 80022,	///< チュートリアル
		CLICK_BATCH					= 80023,	///< チュートリアル
		CLICK_COMPLETE				= 80024,	///< チュートリアル

		TUTO_COMPLETE				= 80025,	///< チュートリアル
	}

	/// <summary>
	/// Invoked on every tutorial panel button click, before the stored step is acted on.
	/// </summary>
	public System.Action	eventTutoClick			= null;

	/// <summary>
	/// Receives true from the easy button and false from the normal button.
	/// </summary>
	public System.Action<bool>	eventDifficultClick		= null;


	/// <summary>
	/// Fetched from PopupUI only while TutorialStep is below ALLCLEAR, so it stays null when the
	/// tutorial was already cleared at fetch time.
	/// </summary>
	PanelPopupTutorialDefender	m_panelTuto				= null;
	
	/// <summary>
	/// Holds the step to handle next, not the one on screen: most SetTutorial cases store the
	/// following step before showing their own.
	/// </summary>
	TUTO_MUST_STEP				m_currentStep;		///< 現在のステップ
	
	/// <summary>
	/// Indexed by step minus RANKING_TUTO_START. For example, RANKING_SONG_SELECT (80003) gives
	/// index 3, which is PanelPopupRankSongSelect with BtnSelect. RANKING_PLAY is the last entry at
	/// 5; RANKING_PLAYING never indexes these arrays.
	/// </summary>
	string[] rankingPopupNames		= { "", "PanelBar", "PanelModeSelect", "PanelPopupRankSongSelect", "PanelPopupRankInfo", "PanelPopupCampaignStagePlay" };
	string[] rankingButtonNames		= { "", "BtnModeSelect", "BtnSingleMode", "BtnSelect", "BtnReady", "BtnPlay" };
	string[] rankingDifficultNames	= { "EasyTab", "NormalTab" };

	/// <summary>
	/// Indexed by step minus TOUR_TUTO_START, from TOUR_TUTO_START (0) to TOUR_PLAY (6).
	/// TOUR_SONG_SELECT and TOUR_SONG_SELECT_WAIT, at 3 and 4, share the same popup and button.
	/// </summary>
	string[] tourPopupNames			= { "", "PanelBar", "Act1", "PanelPopupCampaignStageSelect", "PanelPopupCampaignStageSelect", "PanelPopupCampaignStageInfo", "PanelPopupCampaignStagePlay" };
	string[] tourButtonNames		= { "", "BtnModeStory", "IconNormal", "BtnEnter", "BtnEnter", "", "BtnPlay" };
	string[] tourDifficultNames		= { "BtnPlayEasy", "BtnPlayNormal" };

	/// <summary>
	/// Indexed by step minus GO_SHOP, from GO_SHOP (0) to CLICK_COMPLETE (8). The empty entry at 7
	/// belongs to CLICK_BATCH, which uses JustDefenderOn instead of SetPosition.
	/// </summary>
	string[] shopPopupNames			= { "PanelBar", "PanelPopupStore", "GachaHigh3", "PanelPopupStore", "PanelBar", "PanelPopupTeam", "PanelPopupTeam", "", "PanelPopupTeam" };
	string[] shopButtonNames		= { "BtnShop", "BtnTapGacha", "BtnFree", "BtnBack", "BtnCharacter", "BtnChange", "slotPossess(Clone): 0x0", "", "BtnChangeComplete" };
	/// <summary>
	/// Only index 6, CLICK_CHAR (80022 - 80016), has a non-empty center name.
	/// </summary>
	string[] shopButtonsCenterNames	= { "", "", "", "", "", "", "TutoCenter", "", "" };

	#region プロパティ
	// ショップチュートリアルを完了しているか
	public bool IsShopTutoComplete
	{
		// True only when every bit of SHOP_COMPLETE is set in the account's TutorialStep; bits of
		// other stages do not affect it.
		get { return (Singleton<AccountManager>.Instance.TutorialStep & (int)CommonDefine.TutoStep.SHOP_COMPLETE) == (int)CommonDefine.TutoStep.SHOP_COMPLETE; }
	}
    // 必須チュートリアルを完了しているか
    public bool IsMustRankingTutoComplete
    {
        get { return (Singleton<AccountManager>.Instance.TutorialStep & (int)CommonDefine.TutoStep.MUST_RANKING_COMPLETE) == (int)CommonDefine.TutoStep.MUST_RANKING_COMPLETE; }
    }

    public bool IsMustTourTutoComplete
    {
        // Also requires the shop flag, so a finished tour with an unfinished shop stage still
        // reads false.
        get { return ((Singleton<AccountManager>.Instance.TutorialStep & (int)CommonDefine.TutoStep.MUST_TOUR_COMPLETE) == (int)CommonDefine.TutoStep.MUST_TOUR_COMPLETE) && IsShopTutoComplete; }
    }

	public TUTO_MUST_STEP CurrentMustStep
	{
		get { return m_currentStep; }
	}
	#endregion

	#region 初期化処理
	protected override void OnAwake()
	{
		// Keeps the manager and its stored step alive across scene loads.
		DontDestroyOnLoad( gameObject );

		Init();
		GetTutoPanel();
	}

	public void Init()
	{
		CurrentInit();
	}
	
	/// <summary>
	/// Pair with SetPanelTutoEventRelease. Registering twice without a release adds the handlers
	/// twice, so each click would run OnClickFunction twice. Does nothing while m_panelTuto is
	/// null.
	/// </summary>
	public void SetPanelTutoEventRegistor()
	{
		if( m_panelTuto != null )
		{
			m_panelTuto.eventClickButton		+= OnClickFunction;
			m_panelTuto.eventClickEasyButton	+= OnClickEasy;
			m_panelTuto.eventClickNormalButton	+= OnClickNormal;
		}
	}
	
	public void SetPanelTutoEventRelease()
	{
		if( m_panelTuto != null )
		{
			m_panelTuto.eventClickButton			-= OnClickFunction;
			m_panelTuto.eventClickEasyButton		-= OnClickEasy;
			m_panelTuto.eventClickNormalButton		-= OnClickNormal;
		}
	}
	#endregion

	#region 内部関数
	// 現在のチュートリアル状態を返す
	void CurrentInit()
	{
		// Stays TUTO_COMPLETE when AccountManager does not exist yet or both mandatory stages are
		// done. The shop stage is never picked here, so entering it takes a SetTutorial(GO_SHOP)
		// call.
		m_currentStep = TUTO_MUST_STEP.TUTO_COMPLETE;
		if( Singleton<AccountManager>.Instance_noneCreate != null )
		{
			if( (Singleton<AccountManager>.Instance.TutorialStep & (int)CommonDefine.TutoStep.MUST_RANKING_COMPLETE) != (int)CommonDefine.TutoStep.MUST_RANKING_COMPLETE )
			{
				m_currentStep = TUTO_MUST_STEP.RANKING_TUTO_START;
			}
			else if( (Singleton<AccountManager>.Instance.TutorialStep & (int)CommonDefine.TutoStep.MUST_TOUR_COMPLETE) != (int)CommonDefine.TutoStep.MUST_TOUR_COMPLETE )
			{
				m_currentStep = TUTO_MUST_STEP.TOUR_TUTO_START;
			}

			// Unlike the bit tests above, this is a numeric comparison, and it overrides both
			// earlier choices. For example, a missing ranking bit with a value at or above
			// ALLCLEAR still yields TUTO_COMPLETE.
			if( Singleton<AccountManager>.Instance.TutorialStep >= (int)CommonDefine.TutoStep.ALLCLEAR )
			{
				m_currentStep = TUTO_MUST_STEP.TUTO_COMPLETE;
			}
		}
	}

	void GetTutoPanel()
	{
		// Once TutorialStep has reached ALLCLEAR the field is left as it was, either null or the
		// earlier panel.
		if( Singleton<AccountManager>.Instance.TutorialStep < (int)CommonDefine.TutoStep.ALLCLEAR )
		{
			m_panelTuto = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTutorialDefender>( "PanelPopupTutorialDefender"	);
		}
	}
	#endregion
	
	#region パネルイベント
	void OnClickFunction()
	{
		// Fires for every click, including clicks on steps the switch below ignores.
		Utility.SafeInvoke( eventTutoClick );

		// m_currentStep already holds what SetTutorial stored. For example, after
		// SetTutorial(RANKING_GO) it is RANKING_MODE_SELECT, so this click opens the mode select
		// popup. Stored steps not listed here do nothing more.
		switch( m_currentStep )
		{
		case TUTO_MUST_STEP.RANKING_MODE_SELECT:	RankingModeSelect();	break;
		case TUTO_MUST_STEP.TOUR_STAGE_SELECT:		TourStageSelect();		break;
		case TUTO_MUST_STEP.GACHA_TAB_SELECT:		ShopOpen();				break;
		case TUTO_MUST_STEP.CLICK_TEAM:				TeamOpen();				break;
		// Reached on the click after SetTutorial(CLICK_COMPLETE). CurrentInit then recomputes the
		// step from the account's flags.
		case TUTO_MUST_STEP.TUTO_COMPLETE:
			HidePopup();
			CurrentInit();
			MonoSingleton<GoogleAnalyticsV3>.Instance.LogEvent("TEAM_BATCH_TUTO Complete", "team_batch_tuto", "team_batch_tuto", 1);
			break;
		}
	}

	// チュートリアルが終わっているかチェックする
	// 終わっていればサーバーに保存する
	void CheckTutoComplete()
	{
		// IsMustTourTutoComplete already includes the shop test, so all three stages must be
		// flagged in TutorialStep before the local flag is saved and the full step set is sent.
		if( IsMustTourTutoComplete && IsMustRankingTutoComplete && IsShopTutoComplete )
		{
			Singleton<LocalData>.Instance.SaveBool( LocalData.DataType.TutoAllComplete, true );
			MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshTutorial( CommonDefine.TutoStep.All );
		}
	}

	void OnClickEasy()
	{
		Utility.SafeInvoke( eventDifficultClick, true );
	}

	void OnClickNormal()
	{
		Utility.SafeInvoke( eventDifficultClick, false );
	}


	void RankingModeSelect()
	{
		// Opens the mode select popup. SetTutorial(RANKING_MODE_SELECT) then highlights
		// BtnSingleMode on it (index 2) and stores RANKING_SONG_SELECT.
		PanelPopupModeSelect panel	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupModeSelect>( "PanelModeSelect" );
		UIPopupPanelManager.PlayPopup( panel );
		SetTutorial( TUTO_MUST_STEP.RANKING_MODE_SELECT );
	}

	void TourStageSelect()
	{
		// The only click handler here that does not call SetTutorial itself.
		MonoSingleton<Mainmenu>.Instance.TourTutorialStageSelect();
	}

	void ShopOpen()
	{
		PanelPopupStore panel	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>( "PanelPopupStore" );
		// Sets the Event store type before the popup is played. SetTutorial(GACHA_TAB_SELECT) then
		// points at BtnTapGacha on PanelPopupStore (index 1) and stores GACHA_BUTTON_SELECT.
		panel.SetStoreType	= CommonDefine.StoreMenuType.Event;
		UIPopupPanelManager.PlayPopup( panel );
		SetTutorial( TUTO_MUST_STEP.GACHA_TAB_SELECT );
	}

	void TeamOpen()
	{
		// SetTutorial(CLICK_TEAM) then points at BtnChange on PanelPopupTeam (index 5) and stores
		// CLICK_CHAR.
		PanelPopupTeam panel	= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTeam>( "PanelPopupTeam" );
		UIPopupPanelManager.PlayPopup( panel );
		SetTutorial( TUTO_MUST_STEP.CLICK_TEAM );
	}
	#endregion

	#region 外部関数
	// パネル非表示
	public void HidePopup()
	{
		// Re-fetches the panel first, so a panel that was still null earlier can be found; past
		// ALLCLEAR the old reference is kept.
		GetTutoPanel();
		if( m_panelTuto != null )
		{
			m_panelTuto.OutNow();
		}
	}

	public void SetShopTutorial( bool isShopTutoComplete )
	{
		// Passing false does nothing. Passing true recomputes the step, clears and hides the
		// panel, and reports SHOP_COMPLETE to the server.
		if( isShopTutoComplete )
		{
			CurrentInit();
			m_panelTuto.Clear();
			HidePopup();

			// サーバーに送信
			MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshTutorial( CommonDefine.TutoStep.SHOP_COMPLETE );
		}
	}
	#endregion

	// 現在のチュートリアルのステップを保存する
	void SetCurrentMustStep( TUTO_MUST_STEP step )
	{
		m_currentStep = step;
	}

	/// <summary>キーによるチュートリアル指示</summary>
	public void SetTutorial( TUTO_MUST_STEP step )
	{
		// Fetches the panel lazily. Steps outside the switch, such as NONE, TOUR_TUTO_END or
		// TUTO_COMPLETE, only cause this fetch.
		if( m_panelTuto == null )
		{
			GetTutoPanel();
		}

		switch( step )
		{
		// Both cases store the next enum value through step + 1: RANKING_TUTO_START stores
		// RANKING_GO, and RANKING_GO stores RANKING_MODE_SELECT.
		case TUTO_MUST_STEP.RANKING_TUTO_START:
		case TUTO_MUST_STEP.RANKING_GO:
			SetCurrentMustStep( step + 1 );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			// RANKING_GO gives index 1, which is PanelBar and BtnModeSelect. RANKING_TUTO_START
			// gives index 0, whose popup and button names are both empty.
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL, rankingPopupNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], rankingButtonNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_A, Localization.Get( "Tutorial_Character_Msg_1" ), 0.2f );
			break;

		case TUTO_MUST_STEP.RANKING_MODE_SELECT:
			SetCurrentMustStep( TUTO_MUST_STEP.RANKING_SONG_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL, rankingPopupNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], rankingButtonNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_B, Localization.Get( "Tutorial_Character_Msg_2" ), 0.2f );
			break;

		case TUTO_MUST_STEP.RANKING_SONG_SELECT:
			SetCurrentMustStep( TUTO_MUST_STEP.RANKING_DIFFICULT_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.SONG_SELECT, rankingPopupNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], rankingButtonNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_3" ), 0.2f );
			break;

		case TUTO_MUST_STEP.RANKING_DIFFICULT_SELECT:
			SetCurrentMustStep( TUTO_MUST_STEP.RANKING_PLAY );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL, rankingPopupNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], rankingButtonNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], "", false, 0.2f );
			// Unlike the tour stage, the ranking difficulty step keeps a full SetPosition
			// highlight and passes false as SetDifficult's last argument.
			m_panelTuto.SetDifficult( rankingPopupNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], rankingDifficultNames[0], rankingDifficultNames[1], false );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_D, Localization.Get( "Tutorial_Character_Msg_4" ), 0.2f );
			break;

		// Leaves the stored step unchanged.
		case TUTO_MUST_STEP.RANKING_PLAY:
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL, rankingPopupNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], rankingButtonNames[ (int)step - (int)TUTO_MUST_STEP.RANKING_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_5" ), 0.2f );
			break;

		// Ends the ranking stage: stores RANKING_PLAYING, hides the panel, reports
		// MUST_RANKING_COMPLETE, then checks whether every stage is done.
		case TUTO_MUST_STEP.RANKING_PLAYING:
			SetCurrentMustStep( step );
			m_panelTuto.Clear();
			HidePopup();

			MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshTutorial( CommonDefine.TutoStep.MUST_RANKING_COMPLETE );

			CheckTutoComplete();
			break;

		case TUTO_MUST_STEP.TOUR_TUTO_START:
		case TUTO_MUST_STEP.TOUR_GO:
		{
			// TOUR_TUTO_START stores TOUR_GO, and TOUR_GO stores TOUR_STAGE_SELECT, whose click
			// OnClickFunction hands to TourStageSelect.
			SetCurrentMustStep( step + 1 );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				tourPopupNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ],
				tourButtonNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_A, Localization.Get( "Tutorial_Character_Msg_6" ),  0.2f);
		}
			break;
		case TUTO_MUST_STEP.TOUR_STAGE_SELECT:
		{
			SetCurrentMustStep( TUTO_MUST_STEP.TOUR_SONG_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				tourPopupNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ],
				tourButtonNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_B, Localization.Get( "Tutorial_Character_Msg_7" ), 0.2f );
		}
			break;
		case TUTO_MUST_STEP.TOUR_SONG_SELECT:
		{
			SetCurrentMustStep( TUTO_MUST_STEP.TOUR_DIFFICULT_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				tourPopupNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ],
				tourButtonNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_E, Localization.Get( "Tutorial_Character_Msg_8" ), 0.2f );
		}
			break;
		// Uses the same names as TOUR_SONG_SELECT (index 4 against 3) and the same next step, but
		// both delays are 3.5 instead of 0.2.
		case TUTO_MUST_STEP.TOUR_SONG_SELECT_WAIT:
		{
			SetCurrentMustStep( TUTO_MUST_STEP.TOUR_DIFFICULT_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				tourPopupNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ],
				tourButtonNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ], "", false, 3.5f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_E, Localization.Get( "Tutorial_Character_Msg_8" ), 3.5f );
		}
			break;
		// Sets only the difficulty targets on PanelPopupCampaignStageInfo (index 5), with true as
		// the last argument and no SetPosition call.
		case TUTO_MUST_STEP.TOUR_DIFFICULT_SELECT:
		{
			SetCurrentMustStep( TUTO_MUST_STEP.TOUR_PLAY );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetDifficult( tourPopupNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ], tourDifficultNames[0], tourDifficultNames[1], true );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_D, Localization.Get( "Tutorial_Character_Msg_9" ), 0.2f );
		}
			break;
		// Like RANKING_PLAY, leaves the stored step unchanged.
		case TUTO_MUST_STEP.TOUR_PLAY:
		{
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				tourPopupNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ],
				tourButtonNames[ (int)step - (int)TUTO_MUST_STEP.TOUR_TUTO_START ], "", false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_10" ), 0.2f );
		}
			break;
		// Ends the tour stage the same way RANKING_PLAYING ends the ranking one, but reports
		// MUST_TOUR_COMPLETE.
		case TUTO_MUST_STEP.TOUR_PLAYING:
			SetCurrentMustStep( step );
			m_panelTuto.Clear();
			HidePopup();

			MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshTutorial(CommonDefine.TutoStep.MUST_TOUR_COMPLETE);

			CheckTutoComplete();
			break;

		// Starts the shop/team stage: points at BtnShop on PanelBar (index 0) and stores
		// GACHA_TAB_SELECT, whose click runs ShopOpen.
		case TUTO_MUST_STEP.GO_SHOP:
			SetCurrentMustStep( TUTO_MUST_STEP.GACHA_TAB_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_F, Localization.Get( "Tutorial_Character_Msg_11" ), 0.2f );
			break;
		case TUTO_MUST_STEP.GACHA_TAB_SELECT:
			SetCurrentMustStep( TUTO_MUST_STEP.GACHA_BUTTON_SELECT );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_B, Localization.Get( "Tutorial_Character_Msg_12" ), 0.2f );
			break;
		case TUTO_MUST_STEP.GACHA_BUTTON_SELECT:
			SetCurrentMustStep( TUTO_MUST_STEP.CLOSE_SHOP );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_D, Localization.Get( "Tutorial_Character_Msg_13" ), 0.2f );
			// The only shop/team case that calls CheckTutoComplete; this class reports
			// SHOP_COMPLETE only from SetShopTutorial.
			CheckTutoComplete();
			break;
		case TUTO_MUST_STEP.CLOSE_SHOP:
			SetCurrentMustStep( TUTO_MUST_STEP.ENTER_TEAM );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			// The only case that passes true as SetPosition's fifth argument; it targets BtnBack
			// on PanelPopupStore (index 3).
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], true, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_D, Localization.Get( "Tutorial_Character_Msg_14" ), 0.2f );
			break;
		case TUTO_MUST_STEP.ENTER_TEAM:
			// Stores CLICK_TEAM, so the next panel click runs TeamOpen, which opens PanelPopupTeam
			// and comes back here with CLICK_TEAM.
			SetCurrentMustStep( TUTO_MUST_STEP.CLICK_TEAM );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_B, Localization.Get( "Tutorial_Character_Msg_15" ), 0.2f );
			break;
		case TUTO_MUST_STEP.CLICK_TEAM:
			SetCurrentMustStep( TUTO_MUST_STEP.CLICK_CHAR );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_16" ), 0.2f );
			break;
		case TUTO_MUST_STEP.CLICK_CHAR:
			SetCurrentMustStep( TUTO_MUST_STEP.CLICK_BATCH );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			// CLICK_CHAR (index 6) is the one target with a center name, TutoCenter.
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_17" ), 0.2f );
			break;
		case TUTO_MUST_STEP.CLICK_BATCH:
			SetCurrentMustStep( TUTO_MUST_STEP.CLICK_COMPLETE );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			// Shows only the TEAM_SELECT defender with no popup or button target, which is why
			// index 7 of the shop arrays is empty.
			m_panelTuto.JustDefenderOn( PanelPopupTutorialDefender.DEFEND_TYPE.TEAM_SELECT );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_18" ), 0.2f );
			break;
		case TUTO_MUST_STEP.CLICK_COMPLETE:
			// Stores TUTO_COMPLETE, so the next panel click goes to OnClickFunction's
			// TUTO_COMPLETE case.
			SetCurrentMustStep( TUTO_MUST_STEP.TUTO_COMPLETE );
			m_panelTuto.Clear();
			UIPopupPanelManager.PlayPopup( m_panelTuto );
			m_panelTuto.SetPosition( PanelPopupTutorialDefender.DEFEND_TYPE.FULL,
				shopPopupNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ],
				shopButtonsCenterNames[ (int)step - (int)TUTO_MUST_STEP.GO_SHOP ], false, 0.2f );
			m_panelTuto.SetMessage( UIObjectTutorialMsgController.MSGTYPE.Type_C, Localization.Get( "Tutorial_Character_Msg_19" ), 0.2f );
			break;
		}
	}
}
