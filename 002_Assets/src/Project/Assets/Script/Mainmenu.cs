/*
 * Runs the main menu scene as a table of states, each naming a main panel, an optional parent bar
 * panel and popup panels, and ChangeState switches between them. OnAwake fills the table. Start
 * picks the first state, forced back to Main under certain level and tutorial conditions, then
 * runs the startup popup chain either at once or after the eye-catch ends. Entering a game is a
 * round trip: RequestPlayGame stores the choice in GlobalData and sends a server request. The
 * notify handler attached in OnEnable then plays the eye-catch, and LoadSongData loads the song
 * and changes scene. When the popup chain ends in Main, a tutorial step may start once the shown
 * panels finish restoring.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using RCommon;
using Newtonsoft.Json;


public class Mainmenu : MonoSingleton<Mainmenu>
{
    /// <summary>
    /// Static, so it survives scene reloads. Only SetNextEnterState writes it, and Start reads it
    /// without resetting it, so a value set once is reused on later loads of this scene.
    /// </summary>
    private static State s_nextEnterState = State.Invalid;

    public enum State
    {
        Invalid = -1,

        Main,               // 메인
        CampaignMode,       // 캠페인 모드
        SingleRankingMode,  // 싱글 랭킹 모드
        DailyChallengeMode, // 일별 랭킹 모드
        ShowCaseMode,       // 쇼케이스 모드

        CampaignModeTeam,		// 캠페인 모드 팀 조립
        SingleRankingModeTeam,  // 싱글 랭킹 모드 팀 조립
        DailyChallengeModeTeam, // 일별 랭킹 모드 팀 조립

        CampaignModeRestart,        // 캠페인 모드 재시작
        SingleRankingModeRestart,   // 싱글 랭킹 모드 재시작
        DailyChallengeModeRestart,  // 일별 랭킹 모드 재시작

        CampaignItemSearch,         // 캐릭터 대행사 상담 씬
        CampaignCharacterGacha,     // 캐릭터 채용 씬
        ResultFaillCharacterInfo,   // Back 으로 패배 했을 때 캐릭터 리스트 정보 보여주기
        
        MAX_NUM,            // Max
    }

    public enum PopupState
    {
        NONE,

        WEB_NOTI,               // 공지팝업
        LEVEL_UP,               // 레벨업 체크
        TOUR_UNLOCK,            // 투어모드 최초 진입
        FAILED_GIFT,            // 게임 중 실패로 인한 선물상자 획득 팝업

        DAILY,                  // 일일 출석
        TUTORIAL,               // 튜토리얼
    }

    PopupState m_popupState;

    [SerializeField]
    UnityEngine.Camera[] cameras;
    State m_prevState = State.Invalid;
    State m_currentState = State.Invalid;
    /// <summary>
    /// Filled once in OnAwake. Each State may be registered only once, because Dictionary.Add
    /// throws on a duplicate key.
    /// </summary>
    Dictionary<State, MainmenuState> m_dictMainmenuState = new Dictionary<State, MainmenuState>();
    /// <summary>
    /// Entry for the state last looked up by ChangeState. It is null before the first ChangeState,
    /// which makes that call play the main panel.
    /// </summary>
    MainmenuState m_currentStageInfo;

    PanelBar m_panelBar;
    bool m_isActivatedDailyPopupBtn = false;

    /// <summary>
    /// Fetched in OnEnable and released in OnDisable, so the notify handlers are attached only
    /// while this component is enabled.
    /// </summary>
    RServer_ActionHandler m_actionHandler;
    
    protected override void OnAwake()
    {
        CameraAdjust.AdjustScreenRatio(cameras);

        // Cached once here because RefreshGiftBoxInfo and TourTutorialStageSelect use it later
        // without another lookup.
        m_panelBar = MonoSingleton<PopupUI>.Instance.GetPanel<PanelBar>("PanelBar");

        // Every state uses PanelMyRoom, so RegisterState gives each one the PanelBar parent. The
        // arrays list the popups opened on top, in order, each time the state is entered.
        RegisterState(State.Main, State.Invalid, OnEnterMain, null, "PanelMyRoom", null, true);
        RegisterState(State.CampaignMode, State.Main, OnEnterCampaign, null, "PanelMyRoom", new string[]{ "PanelCampaign" }, true);
        RegisterState(State.CampaignModeTeam, State.Main, OnEnterCampaign, null, "PanelMyRoom", new string[] { "PanelCampaign", "PanelPopupTeam" }, false);
        RegisterState(State.CampaignModeRestart, State.Main, OnEnterCampaign, null, "PanelMyRoom", new string[] { "PanelCampaign", "PanelPopupCampaignStageInfo", "PanelPopupCampaignStagePlay" }, false);
        RegisterState(State.CampaignItemSearch, State.Main, OnEnterSearch, null, "PanelMyRoom", new string[] { "PanelCampaign" }, true);
        RegisterState(State.CampaignCharacterGacha, State.Main, OnEnterShop, null, "PanelMyRoom", new string[] { "PanelPopupStore" }, true);

        // The ranking, daily, showcase and result states have no enter callback, so entering them
        // only plays their popups and updates OpenPopupManager's mode.
        RegisterState(State.SingleRankingMode, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupRankSongSelect" }, true);
        RegisterState(State.SingleRankingModeTeam, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupRankSongSelect", "PanelPopupTeam" }, true);
        RegisterState(State.SingleRankingModeRestart, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupRankSongSelect", "PanelPopupCampaignStagePlay" }, true);

        RegisterState(State.DailyChallengeMode, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupRankSongSelect" }, true);
        RegisterState(State.DailyChallengeModeTeam, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupRankSongSelect", "PanelPopupTeam" }, true);
        RegisterState(State.DailyChallengeModeRestart, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupRankSongSelect", "PanelPopupRankInfo", "PanelPopupCampaignStagePlay" }, true); 
        
        RegisterState(State.ShowCaseMode, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupShowCaseStageSelect" }, true);
        RegisterState(State.ResultFaillCharacterInfo, State.Main, null, null, "PanelMyRoom", new string[] { "PanelPopupTeam" }, true);
    }

    void OnEnterShop()
    {
        // Runs as the enter callback, before ChangeState plays PanelPopupStore, so the store type
        // is already set when the popup opens.
        PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        panel.SetStoreType = CommonDefine.StoreMenuType.Gacha;
    }


    #region Event

    void OnEnable()
    {
        // Handlers are attached only when Instance_noneCreate returns a manager. Otherwise the
        // menu runs without any server notifies.
        if (MonoSingleton<RWebSocketClientManager>.Instance_noneCreate != null)
        {
            m_actionHandler = MonoSingleton<RWebSocketClientManager>.Instance.GetSubActionHandler();
            if(m_actionHandler != null)
            {
                m_actionHandler.AddEvent_CampaignEnter(OnCampaignEnter);
                m_actionHandler.AddEvent_SingleEnter(OnSingleRankEnter);
                m_actionHandler.AddEvent_DailyChallengeEnter(OnDailyChallengeEnter);
                m_actionHandler.AddEvent_ShowcaseEnter(OnShowcaseEnter);

                m_actionHandler.AddEvent_GiftList(OnGiftList);
                m_actionHandler.AddEvent_RefreshInfo(OnRefreshInfo);
                m_actionHandler.AddEvent_AttendanceCheck(OnResAttendanceCheck);
            }
        }
    }

    void OnDisable()
    {
        if(m_actionHandler != null)
        {
            // Releases the handler fetched in OnEnable. OnEnable fetches it again, so each disable
            // and enable cycle re-registers the events.
            m_actionHandler.Release();
        }
    }

    #endregion

    void Start()
    {
        MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("MainMenu");

        // 시작 상태 설정
        m_popupState = PopupState.NONE;
        // With no override the menu opens on Main. After SetNextEnterState(CampaignModeTeam) it
        // opens on the campaign panel with the team popup.
        State state = s_nextEnterState == State.Invalid ? State.Main : s_nextEnterState;

        // 첫 레벨업시 놀라운 사실을 체크
        if (Singleton<AccountManager>.Instance.Level == MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("TourModeUnlockUserLevel") &&
            Singleton<AccountManager>.Instance.IsOpenPossibleLevelUpPopup == true)
        {
            // Reached when the account level equals the TourModeUnlockUserLevel config value and
            // the level-up popup may still open. In that case Main replaces any next-state
            // override.
            state = State.Main;
        }

        // 첫 튜토리얼 무조건 메인으로..
        if ((Singleton<AccountManager>.Instance.TutorialStep & 1) == 1 && (Singleton<AccountManager>.Instance.TutorialStep & 4) != 4)
        {
            // The test needs bit 1 set and bit 4 clear in TutorialStep. For example, step 3 (bits
            // 1 and 2) forces Main, while step 5 (bits 1 and 4) does not.
            state = State.Main;
        }

        // Set before ChangeState and the popup chain so OpenPopUpEnd runs when the chain finishes.
        // OpenPopUpEnd clears it again.
        Singleton<OpenPopupManager>.Instance.eventOpenPopupEnd = OpenPopUpEnd;

        ChangeState(state);

        if (MonoSingleton<EyeCatchManager>.Instance.IsPlay == false)
        {
            // When the previous scene's enum value is 2 or less, the ad and the web notice come
            // first, and they then continue the popup chain. Higher values go straight to the
            // chain. WaitEyeCatch repeats this same branch.
            int index = 2;
            if (index >= (int)SceneManager.Instance.PrevScene)
            {
                ShowTnkAd();
            }
            else
            {
                // 팝업들 차례대로 처리하기...
                Singleton<OpenPopupManager>.Instance.NextOpenPopup();
            }
        }
        else
        {
            // 아이캐치가 끝나고 팝업을 표시한다.
            EyeCatchManager.eventComplete += WaitEyeCatch;
            // The handler is added before StopEyeCatch, so a completion raised during the stop
            // still reaches it.
            MonoSingleton<EyeCatchManager>.Instance.StopEyeCatch();
        }

        // Runs on every Start, whichever eye-catch branch was taken.
        TnkCompleted();
    }

    private void ShowTnkAd()
    {
        // Looked up on the socket manager's object. Without that component, the web notice check
        // runs directly with true.
        TnkHandler tnk = MonoSingleton<RWebSocketClientManager>.Instance.gameObject.GetComponent<TnkHandler>();
        if (tnk != null)
        {
            tnk.ShowTnkAd( CheckWebNotice );
        }
        else
        {
            CheckWebNotice(true);
        }
    }

    void TnkCompleted()
    {
        // A UID of zero or less is not set as the user name. The completed action is reported
        // either way.
        if( Singleton<AccountManager>.Instance.UID > 0 )
        {
            TnkAd.Plugin.Instance.setUserName( Singleton<AccountManager>.Instance.UID.ToString() );
        }

        TnkAd.Plugin.Instance.actionCompleted("Mainmenu");
    }

    void CheckWebNotice(bool play_on_focus)
    {
        // Both paths end in NextOpenPopup: directly when no initial notice exists, or through
        // eventOut when the notice panel closes.
        if( Singleton<WebNoticeManager>.Instance.IsExistData( WebNoticeManager.NoticeType.Initial ) == true )
        {
            m_popupState = PopupState.WEB_NOTI;

            PanelPopupNotice panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNotice>("PanelPopupNotice");
            panel.SetData(WebNoticeManager.NoticeType.Initial, play_on_focus);
            panel.eventOut = Singleton<OpenPopupManager>.Instance.NextOpenPopup;
            UIPopupPanelManager.PlayPopup(panel);
        }
        else
        {
            Singleton<OpenPopupManager>.Instance.NextOpenPopup();
        }
    }

    void WaitEyeCatch()
    {
        // eventComplete is static, so this handler unsubscribes first; otherwise it would run
        // again on every later eye-catch.
        EyeCatchManager.eventComplete -= WaitEyeCatch;

        int index = 2;
        if (index >= (int)SceneManager.Instance.PrevScene)
        {
            ShowTnkAd();
        }
        else
        {
            // 팝업들 차례대로 처리하기...
            Singleton<OpenPopupManager>.Instance.NextOpenPopup();
        }
    }

    /// <summary>
    /// The sub panel comes from the main panel: "PanelMyRoom" gives "PanelBar", and any other name
    /// gives null.
    /// </summary>
    private void RegisterState(State state, State backState, System.Action _eventEnter, System.Action _eventLeave, string mainPanel, string[] addPanels, bool isShowMyRoom)
    {
        m_dictMainmenuState.Add(state, new MainmenuState(state, _eventEnter, _eventLeave, mainPanel, (mainPanel == "PanelMyRoom") ? "PanelBar" : null, addPanels));
    }

    /// <summary>
    /// Looks up the target entry, lets the old state leave, records the previous and current state,
    /// runs the new enter callback, then plays panels. The main panel is played only on the first
    /// call, while the new state's addPanels are played as popups on every call.
    /// </summary>
    public void ChangeState(State state)
    {
        MainmenuState beforeState = m_currentStageInfo;
        m_dictMainmenuState.TryGetValue(state, out m_currentStageInfo);
        if (m_currentStageInfo == null)
        {
            // Unregistered states return here, leaving m_prevState and m_currentState unchanged.
            return;
        }

        if (beforeState != null)
        {
            if (beforeState.addPanels != null)
            {
                for (int i = 0; i < beforeState.addPanels.Length; ++i)
                {
                    int count = 0;
                    if (m_currentStageInfo.addPanels != null)
                    {
                        for (int j = 0; j < m_currentStageInfo.addPanels.Length; ++j)
                        {
                            if (beforeState.addPanels[i] == m_currentStageInfo.addPanels[j])
                            {
                                ++count;
                            }
                        }
                    }

                    if (count > 0)
                        MonoSingleton<PopupUI>.Instance.GetPanel(beforeState.addPanels[i]).Out();
                }
            }

            // The old leave callback runs before the state fields change, so CurrentState inside
            // it still reports the old state.
            Utility.SafeInvoke(beforeState.eventLeave);
        }

        m_prevState = m_currentState;
        m_currentState = state;

        // Enter runs after the fields are updated and before any panel plays, so enter callbacks
        // can prepare panel data such as the campaign stage.
        Utility.SafeInvoke(m_currentStageInfo.eventEnter);

        // Only the first ChangeState builds the base screen. Later calls leave the main and bar
        // panels as they are.
        if (beforeState == null)
        {
            // 이전 상태가 없을 경우 메인패널 초기화
            UIPopupPanel[] parentPanels = null;

            if (m_currentStageInfo.subPanel != null)
            {
                parentPanels = new UIPopupPanel[1];
                parentPanels[0] = MonoSingleton<PopupUI>.Instance.GetPanel(m_currentStageInfo.subPanel);
            }

            // For every registered state, this plays PanelMyRoom with PanelBar as its parent.
            UIPopupPanelManager.Play(MonoSingleton<PopupUI>.Instance.GetPanel(m_currentStageInfo.mainPanel), parentPanels);
        }

        // 서브 패널 처리
        if (m_currentStageInfo.addPanels != null)
        {
            for (int i = 0, count = m_currentStageInfo.addPanels.Length; i < count; ++i)
            {
                UIPopupPanelManager.PlayPopup(MonoSingleton<PopupUI>.Instance.GetPanel(m_currentStageInfo.addPanels[i]), true);
            }
        }

        // 바 버튼 활성화 시킴
        Singleton<OpenPopupManager>.Instance.SetMode(state);
    }

    void OnEnterMain()
    {
        // 선물박스 열린거 있는지 체크
        RefreshGiftBoxInfo();
    }

    void OnEnterSearch()
    {
    }

    void OnEnterCampaign()
    {
        PanelCampaign panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelCampaign>("PanelCampaign");
        panel.SetIsStageSearch = false;

        CommonDefine.CampaignActType actType;
        int chapter, prevStage, playStage;
        Singleton<AccountCampaignManager>.Instance.GetLastPlayStage(out chapter, out prevStage, out actType, out playStage);
        int prev_player_cleared_stage;
        Singleton<AccountCampaignManager>.Instance.GetPlayerStage(prevStage, out prev_player_cleared_stage);
        // Uses the value GetPlayerStage returns for prevStage, unless it is 1 or less, in which
        // case the last played stage is used. For example, 5 shows stage 5, and 1 shows playStage.
        panel.SetStage = (prev_player_cleared_stage <= 1) ? playStage : prev_player_cleared_stage;
    }

    #region 선물 리프레쉬

    public void RefreshGiftBoxInfo()
    {
        m_panelBar.UpdateMailBoxState();
    }

    #endregion

    void OpenPopUpEnd()
    {
        // Cleared first so the callback fires only once per Start, even when this returns early
        // below.
        Singleton<OpenPopupManager>.Instance.eventOpenPopupEnd = null;

        if (CurrentState != State.Main)
        {
            return;
        }

        // No tutorial is started once the TutoAllComplete flag is saved locally.
        if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
        {
            return;
        }

        CheckTutorial();
    }

    public void CheckTutorial()
    {
        m_popupState = PopupState.TUTORIAL;

        // Touch input stays blocked until DelayedTutorialCheck stops this defence after the panels
        // finish restoring.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
        StartCoroutine("DelayedTutorialCheck");
    }

    /// <summary>
    /// Gathers the current state's main, sub and add panels that resolve to a panel, then polls
    /// until each reports IsCompleteRestoration. Every check yields one frame, so a pass over three
    /// panels takes three frames. An empty list ends after its first pass, since 0 &gt;= 0.
    /// </summary>
    IEnumerator CheckPanelsFocus()
    {
        List<UIPopupPanel> _list = new List<UIPopupPanel>();
        UIPopupPanel _panel;

        if (string.IsNullOrEmpty(m_currentStageInfo.mainPanel) == false)
        {
            _panel = MonoSingleton<PopupUI>.Instance.GetPanel<UIPopupPanel>(m_currentStageInfo.mainPanel);
            if (_panel != null)
            {
                _list.Add(_panel);
            }
        }

        if (string.IsNullOrEmpty(m_currentStageInfo.subPanel) == false)
        {
            _panel = MonoSingleton<PopupUI>.Instance.GetPanel<UIPopupPanel>(m_currentStageInfo.subPanel);
            if (_panel != null)
            {
                _list.Add(_panel);
            }
        }

        if (m_currentStageInfo.addPanels != null)
        {
            for (int i = 0, _max = m_currentStageInfo.addPanels.Length; i < _max; ++i)
            {
                if (string.IsNullOrEmpty(m_currentStageInfo.addPanels[i]) == false)
                {
                    _panel = MonoSingleton<PopupUI>.Instance.GetPanel<UIPopupPanel>(m_currentStageInfo.addPanels[i]);
                    if (_panel != null)
                    {
                        _list.Add(_panel);
                    }
                }
            }
        }

        while (true)
        {
            int count = 0;

            for (int i = 0, _max = _list.Count; i < _max; ++i)
            {
                if (_list[i].IsCompleteRestoration == true)
                {
                    count++;
                }

                yield return null;
            }

            if (count >= _list.Count)
            {
                break;
            }
        }

        yield return null;
    }

    IEnumerator DelayedTutorialCheck()
    {
        // Waits for CheckPanelsFocus to finish before releasing input and choosing a tutorial
        // step.
        yield return StartCoroutine("CheckPanelsFocus");


		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

        if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.RANKING_TUTO_START)
        {
            MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.RANKING_GO);
        }
        else
        {
            // The tour step is chosen only when the campaign is playable, and yield break stops
            // any later step from overriding it. Otherwise the checks fall through to the shop and
            // team steps.
            if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.TOUR_TUTO_START
                || MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.RANKING_PLAYING)
            {
                if (Singleton<AccountManager>.Instance.IsCampaignPlayable())
                {
                    MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_GO);
                    yield break;
                }
            }

            // When the ranking tutorial is done but the shop one is not, the shop step wins over
            // the team step.
            if (MonoSingleton<TutorialManager>.Instance.IsMustRankingTutoComplete
                && !MonoSingleton<TutorialManager>.Instance.IsShopTutoComplete)
            {
                MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.GO_SHOP);
            }
            else if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.ENTER_TEAM)
            {
                MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.ENTER_TEAM);
            }
        }
    }

    public void TourTutorialStageSelect()
    {
        m_panelBar.OpenCampaign();
    }

    // 캠페인의 팀 히어로 이동으로 인해 특별한 경우 사용~
    public static void SetNextEnterState(State state)
    {
        // Takes effect on the next Start of this menu, not on the current screen; ChangeState
        // switches immediately.
        s_nextEnterState = state;
    }

    public State PrevState
    {
        get { return m_prevState; }
    }

    public State CurrentState
    {
        get { return m_currentState; }
    }

    #region GameStart Request

    /// <summary>
    /// data[0] is the music key in every mode, and data[1] is the stage for CampaignMode. Callers
    /// must pass at least one value, or two for campaign, or indexing throws. GlobalData is set
    /// before the request so the notify handlers and LoadSongData read these choices. A mode with
    /// no case only updates GlobalData.
    /// </summary>
    public void RequestPlayGame(byte team_index, eGameMode mode, params int[] data)
    {
        Singleton<GlobalData>.Instance.SetGameMode(mode);
        Singleton<GlobalData>.Instance.SetTeamIndex(team_index);
        Singleton<GlobalData>.Instance.SelectMusic(data[0]);

        switch (mode)
        {
            case eGameMode.CampaignMode:
                Singleton<GlobalData>.Instance.SelectStage(data[1]);
                MonoSingleton<RWebSocketClientManager>.Instance.Request_CampaignEnter(team_index, data[1], data[0]);
                break;
            case eGameMode.SingleRankingMode:
                MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleEnter(team_index, data[0]);
                break;
            case eGameMode.ShowCaseMode:
                MonoSingleton<RWebSocketClientManager>.Instance.Request_ShowcaseEnter();
                break;
        }
    }

    /// <summary>
    /// A single key selects one music; any other count, including zero, uses the list overload of
    /// SelectMusic. Only DailyChallengeMode sends a request, and a null list throws on Count.
    /// </summary>
    public void RequestPlayGame(byte team_index, eGameMode mode, int dayKey, List<int> musicKeys)
    {
        Singleton<GlobalData>.Instance.SetGameMode(mode);
        Singleton<GlobalData>.Instance.SetTeamIndex(team_index);

        if (musicKeys.Count == 1)
        {
            Singleton<GlobalData>.Instance.SelectMusic(musicKeys[0]);
        }
        else
        {
            Singleton<GlobalData>.Instance.SelectMusic(musicKeys);
        }

        switch (mode)
        {
            case eGameMode.DailyChallengeMode:
                MonoSingleton<RWebSocketClientManager>.Instance.Request_DailyChallengeEnter(team_index, dayKey, musicKeys);
                break;
        }
    }

    #endregion

    #region Notify

    /// <summary>
    /// Each enter notify plays the in-game eye-catch and starts LoadSongData only when
    /// IsSuccessNotify accepts it. Otherwise the menu is left as it is.
    /// </summary>
    void OnCampaignEnter(CampaignEnterNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            MonoSingleton<EyeCatchManager>.Instance.PlayEyeCatch(CommonDefine.EyeCatchType.InGameEnter);
            StartCoroutine("LoadSongData");
        }
    }

    void OnSingleRankEnter(SingleEnterNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            MonoSingleton<EyeCatchManager>.Instance.PlayEyeCatch(CommonDefine.EyeCatchType.InGameEnter);

            // The selection record is skipped for locked songs, but the new-song flag is cleared
            // either way.
            if (!Singleton<GlobalData>.Instance.IsLockedSong)
            {
                Singleton<LocalData>.Instance.SaveSelectMusicRecord(Singleton<GlobalData>.Instance.GameMode,
                                                                    Singleton<GlobalData>.Instance.SelectMusicGroupKey,
                                                                    (int)Singleton<GlobalData>.Instance.SongDifficult);
            }
            Singleton<LocalData>.Instance.ClearNewSongFlag(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
            StartCoroutine("LoadSongData");
        }
    }

    void OnDailyChallengeEnter(DailyChallengeEnterNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            MonoSingleton<EyeCatchManager>.Instance.PlayEyeCatch(CommonDefine.EyeCatchType.InGameEnter);
            // Unlike single ranking, the daily record is saved with no lock check.
            Singleton<LocalData>.Instance.SaveSelectMusicRecord(Singleton<GlobalData>.Instance.GameMode,
                                                                Singleton<GlobalData>.Instance.SelectMusicGroupKey,
                                                                (int)Singleton<GlobalData>.Instance.SongDifficult);
            StartCoroutine("LoadSongData");
        }
    }

    void OnShowcaseEnter(ShowcaseEnterNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            MonoSingleton<EyeCatchManager>.Instance.PlayEyeCatch(CommonDefine.EyeCatchType.InGameEnter);
            StartCoroutine("LoadSongData");
        }
    }

    void OnRefreshInfo(RefreshInfoNotify notify)
    {
        if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) )
        {
            // 선물상자 개수 리프레쉬
            RefreshGiftBoxInfo();
        }
    }

    void OnGiftList(GiftListNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            PanelPopupMailBox panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMailBox>("PanelPopupMailBox");
            UIPopupPanelManager.PlayPopup(panel, true);
        }
    }

    void OnResAttendanceCheck(AttendanceCheckNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            Singleton<OpenPopupManager>.Instance.ShowDailyPopup(notify.Attendance.IsReward);
        }
    }

    #endregion

    /// <summary>
    /// Blocks touch for the whole load. It loads the course music key when GlobalData reports a
    /// course, otherwise the single music key, then polls IsProcessing once per frame. Only after
    /// loading ends are all popup panels closed and the Game scene requested.
    /// </summary>
    IEnumerator LoadSongData()
    {
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

        if (Singleton<GlobalData>.Instance.IsCourse)
        {
            MonoSingleton<ResourceManager>.Instance.LoadSongData(Singleton<GlobalData>.Instance.SelectCourseMusicKey);
        }
        else
        {
            MonoSingleton<ResourceManager>.Instance.LoadSongData(Singleton<GlobalData>.Instance.SelectMusicKey);
        }

        while (true)
        {
            if (!MonoSingleton<ResourceManager>.Instance.IsProcessing())
                break;

            yield return null;
        }

        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

        UIPopupPanelManager.CloseAll();
        SceneManager.Instance.ChangeScene(CommonDefine.Scene.Game);
    }

    /// <summary>
    /// One registered state's settings, built only in RegisterState and read by ChangeState and
    /// CheckPanelsFocus. subPanel is null unless the main panel is PanelMyRoom.
    /// </summary>
    class MainmenuState
    {
        public State state;
        public System.Action eventEnter;
        public System.Action eventLeave;
        public string mainPanel;
        public string subPanel;
        public string[] addPanels;

        public MainmenuState(State _state, System.Action _eventEnter, System.Action _eventLeave, string _mainPanel, string _subPanel, string[] _addPanels)
        {
            state = _state;
            eventEnter = _eventEnter;
            eventLeave = _eventLeave;
            mainPanel = _mainPanel;
            subPanel = _subPanel;
            addPanels = _addPanels;
        }
    }
}
