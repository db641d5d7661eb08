/*
 * Lets the player pick a ranking mode from three UIObjectUserLock buttons whose lock state is set
 * from the player's level. Clicking an unlocked part sends a mode-info request; clicking the
 * button itself shows the required level. A successful notification sets the game mode in
 * GlobalData, opens the rank song select popup and closes this panel. Level-ups re-run the button
 * checks, and while tutorials are unfinished a tutorial click sends the same single-rank request.
 */
using UnityEngine;

using RCommon;

public class PanelPopupModeSelect : UIPopupPanel
{
	#region UI Functions

	/// <summary>
	/// Each lock script has two click targets routed to OnClickFunction: objUnlock starts the mode,
	/// and the script's own gameObject shows the unlock-level notice.
	/// </summary>
	private void Awake()
	{
		UIEventListener.Get(btnClose).onClick += OnClickFunction;

		UIEventListener.Get(scriptSingleRank.objUnlock).onClick += OnClickFunction;
		UIEventListener.Get(scriptSingleRank.gameObject).onClick += OnClickFunction;
		UIEventListener.Get(scriptWeeklyScore.objUnlock).onClick += OnClickFunction;
		UIEventListener.Get(scriptWeeklyScore.gameObject).onClick += OnClickFunction;
		UIEventListener.Get(scriptWeeklyPoint.objUnlock).onClick += OnClickFunction;
		UIEventListener.Get(scriptWeeklyPoint.gameObject).onClick += OnClickFunction;
	}

	private void OnEnable()
	{
		AccountManager.Instance.eventLevelUp += OnChangeLevel;
		
		// The tutorial click handler is added only while LocalData says the tutorials are not all
		// complete.
		if(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) == false)
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick += OnTutoClickFunction;
		}
	}
	
	private void OnDisable()
	{
		AccountManager.Instance.eventLevelUp -= OnChangeLevel;
		
		// Checks Instance_noneCreate before unsubscribing, so that disabling the panel does not
		// create a TutorialManager.
		if(MonoSingleton<TutorialManager>.Instance_noneCreate != null)
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick -= OnTutoClickFunction;
		}
	}
	
	protected override void OnIn( bool isFirstCall )
	{
		// Button states are set before the websocket handlers are registered.
		SetData();
		
		ActionHandlerObject.AddEvent_ModeInfoDailyChallengeRank(OnModeInfoDailyChallengeRank);
		ActionHandlerObject.AddEvent_ModeInfoSingleRank(OnModeInfoSingleRank);
		ActionHandlerObject.AddEvent_SingleScoreWeeklyTop(OnSingleScoreWeeklyTop);
	}
	
	protected override void OnOut()
	{
		// Leaving the panel resets the selected music group and music to index 0.
		Singleton<GlobalData>.Instance.SelectMusicGroup(0);
		Singleton<GlobalData>.Instance.SelectMusic(0);
	}

	#endregion

	#region Functions
	
	void SetData()
	{
		CheckBtnState();
	}

	/// <summary>
	/// Runs on open and after each level-up so the lock states follow the player's current level.
	/// </summary>
	void CheckBtnState()
	{
		//싱글랭킹 버튼 체크
		int nLv = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SingleModeUnlockUserLevel");
		scriptSingleRank.SetData(nLv);
		
		//주간랭킹 버튼 체크
		nLv = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SingleScoreRankModeUnlockUserLevel");
		scriptWeeklyScore.SetData(nLv);

		//스페셜 버튼 체크
		nLv = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SinglePointRankModeUnlockUserLevel");
		scriptWeeklyPoint.SetData(999);
	}
	
	void OnTutoClickFunction()
	{
		if(AccountRankingManager.Instance.IsInitSingleRankingInit)
		{
			// The flag tells the server request whether single-ranking data has already been
			// initialised.
			MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank( true );
		}
		else
		{
			MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank( false );
		}
	}
	
	#endregion

	#region UI Functions

	void OnClickFunction(GameObject obj)
	{
		if(obj == scriptSingleRank.objUnlock)
		{
			//여기서 윅클리 TOP 5불러오게 하기
			if(!AccountRankingManager.Instance.IsInitScoreListTop5)
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleWeeklyTop( AccountManager.Instance.ProfileID );				
			}
			
			if(AccountRankingManager.Instance.IsInitSingleRankingInit)
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank( true );
			}
			else
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank( false );
			}
		}
		else if(obj == scriptSingleRank.gameObject)
		{
			// Shows the configured unlock level as a notice for 2 seconds.
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("DailyChallengeUnlockLevel", MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SingleModeUnlockUserLevel")), 2f);
		}
		else if(obj == scriptWeeklyScore.objUnlock)
		{
			MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoDailyChallengeRank();
		}
		else if(obj == scriptWeeklyScore.gameObject)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("DailyChallengeUnlockLevel", MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SingleScoreRankModeUnlockUserLevel")), 2f);
		}
		else if(obj == scriptWeeklyPoint.gameObject)
		{
			MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("SpecialUnlockLevel", MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SinglePointRankModeUnlockUserLevel")), 2f);
		}
		else if(obj == btnClose)
		{
			Out();
		}
	}
	
	void OnChangeLevel()
	{
		CheckBtnState();
	}

	#endregion

	#region Websocket Function

	void OnModeInfoSingleRank( ModeInfoSingleRankNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
		{
			Singleton<GlobalData>.Instance.SetGameMode( RCommon.eGameMode.SingleRankingMode ); //시즌랭킹은 시즌랭킹이다

			PanelPopupRankSongSelect kPopup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankSongSelect>( "PanelPopupRankSongSelect" );
			UIPopupPanelManager.PlayPopup( kPopup, true );
			
			Out();
            
			// If bit 0 of TutorialStep is clear, the ranking song select tutorial step is started
			// after the popup opens.
			if( (AccountManager.Instance.TutorialStep & 1) != 1 )
			{
				MonoSingleton<TutorialManager>.Instance.SetTutorial( TutorialManager.TUTO_MUST_STEP.RANKING_SONG_SELECT );
			}
		}
	}

	void OnModeInfoDailyChallengeRank( ModeInfoDailyChallengeRankNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
		{
			// Here the panel closes before the mode is set and the popup opens.
			Out();
			
			Singleton<GlobalData>.Instance.SetGameMode( RCommon.eGameMode.DailyChallengeMode ); //주간랭킹은 시즌랭킹이 아니다

			PanelPopupRankSongSelect kPopup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankSongSelect>( "PanelPopupRankSongSelect" );
			UIPopupPanelManager.PlayPopup( kPopup, true );
		}
	}
	
	void OnSingleScoreWeeklyTop( SingleScoreWeeklyTopNotify notify )
	{
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) == true )
		{
			// Stores the weekly top-5 in AccountRankingManager so the single-rank click won't
			// fetch it again.
			AccountRankingManager.Instance.RefreshScoreTop5List(notify);
		}
	}

	#endregion

	public UILabel	labelSingleRankResetRemainTime;
	
	// Common
	public UILabel	labelRankingStaminaNum;
	public UILabel	labelRankingStaminaSec;
	
	#region scriptSingleRank : 싱글모드 UI스크립트

	[SerializeField]
	private UIObjectUserLock	scriptSingleRank;

	#endregion

	#region scriptWeeklyScore : 주간 스코어

	[SerializeField]
	private UIObjectUserLock	scriptWeeklyScore;

	#endregion

	#region scriptWeeklyPoint : 스페셜모드 UI스크립트

	[SerializeField]
	private UIObjectUserLock	scriptWeeklyPoint;

	#endregion

	public GameObject btnClose;

	public GameObject objBetaTest;
}
