/*
 * Runs the pre-play popup for campaign, single ranking, daily challenge and showcase modes. OnIn
 * reads the game mode from GlobalData, sets the cost icon and amount, and registers socket
 * listeners. Each team change from the selector, and each return of focus, goes through
 * EquipCharacterRefresh. That method fills the slots, sums star points against a target and sets
 * the low-power warning flag and the recommendation text. A play click runs a chain of checks for
 * its mode and ends in PlayGame, which asks for a league refresh. A successful refresh reply
 * starts WaitAndPlay, which waits briefly and then asks Mainmenu to start the game.
 */
using UnityEngine;
using System.Collections;
using RCommon;

/// <summary>
/// The Inspector fields below are shared by every mode except where a region names one mode. The
/// private fields after them carry state from EquipCharacterRefresh to the click handlers.
/// </summary>
public class PanelPopupCampaignStagePlay : UIPopupPanel
{
    /// <summary>
    ///  <캠페인 모드 , 싱글랭킹, 일일랭킹, 코스랭킹(base9)-공용>
    /// </summary>
    #region @@@@@ << (공용) private Variable - Inspector >> @@@@@
    [SerializeField]
    private UILabel labelTeamScore;
    /// <summary>
    /// Shows the summed recommendation bonus as a plus number, or nothing when the bonus is zero or
    /// the mode has no recommendation.
    /// </summary>
    [SerializeField]
    private UILabel labelRecommentTeamScore;
    /// <summary>
    /// Holds one of three localized recommendation states, chosen in
    /// RecoommendCharacterActiveChack.
    /// </summary>
    [SerializeField]
    private UILabel labelRecommentData;

    /// <summary>
    /// Filled in the same order as the equipped character array from AccountGameCharacterManager,
    /// so it needs at least as many entries as that array.
    /// </summary>
    [SerializeField]
    private UIObjectSlotTeamBtn[] slotTeamBtn;

    /// <summary>
    /// Animated by PlayGame for every mode except showcase, and by TutorialPlayGame.
    /// </summary>
    [SerializeField]
    private GameObject playEffectObject;
    /// <summary>
    /// Animated by PlayGame only in showcase mode.
    /// </summary>
    [SerializeField]
    private GameObject showcasePlayEffectObject;
    [SerializeField]
    private GameObject btnClose;
    /// <summary>
    /// Its collider is switched off by PlayGame to block repeat clicks, and switched back on by
    /// OnIn or by a failed socket notify.
    /// </summary>
    [SerializeField]
    private GameObject btnPlay;
    /// <summary>
    /// Its collider is switched off by PlayGame in showcase mode and switched back on only by OnIn.
    /// </summary>
    [SerializeField]
    private GameObject btnShowCasePlay;
    /// <summary>
    /// The plus button under the stamina icon, which opens the campaign stamina store or the ticket
    /// store.
    /// </summary>
    [SerializeField]
    private GameObject btnStamina;
    /// <summary>
    /// Cost icon next to the play button, set per mode in OnIn.
    /// </summary>
    [SerializeField]
    private UISprite sprUseStamina;
    /// <summary>
    /// Cost text, always written with a leading minus sign.
    /// </summary>
    [SerializeField]
    private UILabel labelUseStamina;

    [SerializeField]
    private GameObject btnCharacter;
    /// <summary>
    /// May be unassigned, so Awake checks it before hooking its click.
    /// </summary>
    [SerializeField]
    private GameObject btnRecommend;

    /// <summary>
    /// Remaining-stamina icon, chosen from STAMINA_IMG_NAME in EquipCharacterRefresh.
    /// </summary>
    [SerializeField]
    private UISprite sprStamina;
    [SerializeField]
    private UILabel labelStamina;
    /// <summary>
    /// Refill countdown text, shown only while stamina is below its maximum.
    /// </summary>
    [SerializeField]
    private UILabel labelStaminaTime;
    [SerializeField]
    private UILabel labelGameMoney;

    /// <컬러아트 출력 대체>
    [SerializeField]
    private Animation aniCurrStar;
    [SerializeField]
    private UILabel labelTargetStar;
    /// <summary>
    /// Red badge on the character button, shown when CheckNeedCharAlarm finds any character with a
    /// possible action.
    /// </summary>
    [SerializeField]
    private GameObject objBtnBadge;
    #endregion

    #region @@@@@ << (일일랭킹) private Variable - Inspector >> @@@@@
    /// <summary>
    /// Team selector whose eventSelectTeam drives EquipCharacterRefresh with the newly picked team
    /// index.
    /// </summary>
    [SerializeField]
    private UIObjectSelectTeam scriptSelectTeam;
    /// <summary>
    /// Recommend-character area, shown in single ranking and showcase modes and hidden otherwise.
    /// </summary>
    [SerializeField]
    private GameObject objRecommend;
    #endregion

    [SerializeField]
    private UISprite sprPlayIcon; //796 변경된 플레이 버튼 ui 아이콘 교체.

    #region @@@@@ << (코스쇼케이스) private Variable - Inspector >> @@@@@
    /// <summary>
    /// Exactly one of objNoneShowcase and objShowcase is active; OnIn sets the second from the
    /// first.
    /// </summary>
    [SerializeField]
    private GameObject objNoneShowcase;
    [SerializeField]
    private GameObject objShowcase;

    [SerializeField]
    private UILabel labelClearConditionHead;
    [SerializeField]
    private UILabel labelClearConditionBody;
    [SerializeField]
    private UILabel labelEnterConditionHead;
    [SerializeField]
    private UILabel labelEnterConditionBody;
    /// <summary>
    /// Fills the ticket count and the clear and enter conditions for showcase mode, and rechecks
    /// entry for each team shown.
    /// </summary>
    [SerializeField]
    private UIObjectShowCasePlayInfo showCasePlayInfo;
    #endregion

    #region @@@@@ << (공용) private Variable - General >> @@@@@
    /// <summary>
    /// Team currently shown. It is set only by EquipCharacterRefresh and is sent with the play
    /// request and to the recommend popup.
    /// </summary>
    private byte m_team_index;
    /// <summary>
    /// Mode cached in OnIn. OnClickFunction, IsStaminaPlayable and WaitAndPlay read
    /// GlobalData.GameMode directly instead.
    /// </summary>
    private eGameMode m_gameMode;
    /// <summary>
    /// True when team power is under 70 percent of the target star, which makes the campaign and
    /// single play paths ask for confirmation first.
    /// </summary>
    private bool m_IsActiveTeamStarWantsPopup;
    /// <summary>
    /// Count of equipped characters flagged as recommended. Only RecoommendCharacterActiveChack
    /// updates it, so in campaign mode it keeps its last value.
    /// </summary>
    private int m_equipCount;
    #endregion
    /// <summary>
    /// Order matters because EquipCharacterRefresh picks by position: index 0 for campaign, index 2
    /// for showcase, and index 1 for all other modes.
    /// </summary>
    private static string[] STAMINA_IMG_NAME = new string[]
    {
        "IconStamina", // Campaign Mode
        "IconStaminaSingle", // Ranking  Mode
        "IconStaminaShowcase" // CourseShowCase Mode
    };
    #region @@@@@ << (공용) private Function >> @@@@@
    /// <summary>
    /// Every button shares OnClickFunction, which tells them apart by comparing the clicked
    /// GameObject.
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnPlay).onClick = OnClickFunction;
        UIEventListener.Get(btnShowCasePlay).onClick = OnClickFunction;
        UIEventListener.Get(btnCharacter).onClick = OnClickFunction;
        UIEventListener.Get(btnStamina).onClick = OnClickFunction;

        if (btnRecommend != null)
            UIEventListener.Get(btnRecommend).onClick = OnClickFunction;

        scriptSelectTeam.eventSelectTeam = OnEventSelectTeam;
    }

    /// <summary>
    /// Subscriptions here are paired with removals in OnDisable, so gold and timer events reach
    /// only an enabled panel.
    /// </summary>
    private void OnEnable()
    {
        Singleton<AccountManager>.Instance.eventChangeGold += OnRefreshGold;
        Timer.eventUpdateTime += OnUpdateTime;
        // Until the whole tutorial is done, a tutorial click starts the game through
        // TutorialPlayGame. Plain assignment replaces any handler already on the event.
        if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) == false)
        {
            MonoSingleton<TutorialManager>.Instance.eventTutoClick = TutorialPlayGame;
        }
    }

    /// <summary>
    /// Undoes the OnEnable subscriptions.
    /// </summary>
    private void OnDisable()
    {
        Singleton<AccountManager>.Instance.eventChangeGold -= OnRefreshGold;
        Timer.eventUpdateTime -= OnUpdateTime;

        //<튜토리얼>
        if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
        {
            // Checked through Instance_noneCreate first, so Instance is used only when that call
            // returns an object.
            MonoSingleton<TutorialManager>.Instance.eventTutoClick -= TutorialPlayGame;
        }
    }

    /// <summary>
    /// Rebuilds the team view with the cached mode and team, so edits made in the character popup
    /// appear after it closes.
    /// </summary>
    protected override void OnFocus()
    {
        //<캐릭창에서 돌아왔을때>
        EquipCharacterRefresh(m_gameMode, m_team_index);
    }

    /// <summary>
    /// Sets up the panel each time it opens. The mode is cached first because every later branch
    /// and the first refresh read m_gameMode.
    /// </summary>
    protected override void OnIn(bool isFirstCall)
    {
        //< (하단) 튜토리얼 체크 플레이 버튼 룸으로 바로 가도록 >
        Singleton<GlobalData>.Instance.IsTutoPlay = false;

        MonoSingleton<BGMManager>.Instance.StopMusicPreview();

        m_gameMode = Singleton<GlobalData>.Instance.GameMode;


        // PlayGame disables these colliders, and reopening the panel makes them clickable again.
        btnPlay.collider.enabled = true;
        btnShowCasePlay.collider.enabled = true;

        bool isShowCase = m_gameMode == eGameMode.ShowCaseMode; //<쇼케이스 판별>
        objNoneShowcase.SetActive(!isShowCase); //<일반>
        // Depends on the line above having already run, so the two objects always end up in
        // opposite states.
        objShowcase.SetActive(!objNoneShowcase.activeSelf); //<쇼케이스 상세>

        //<상단 좌측 체력정보> //796
        if (m_gameMode == eGameMode.SingleRankingMode)
        {
            // A locked song costs currency instead of a ticket. The icon is looked up in
            // USE_MONEY_TYPE by the song's money type, and the amount is the song's lock price.
            if (Singleton<GlobalData>.Instance.IsLockedSong == true) //잠긴 곡을 플레이하면.
            {
                sprUseStamina.spriteName = CommonDefine.USE_MONEY_TYPE[MonoSingleton<XtsDataManager>.Instance.GetLockPlayMoneyType(Singleton<GlobalData>.Instance.SelectMusicKey)];
                labelUseStamina.text = string.Format("-{0}", MonoSingleton<XtsDataManager>.Instance.GetLockPlayMoney(Singleton<GlobalData>.Instance.SelectMusicKey));
            }
            else
            {
                sprUseStamina.spriteName = "IconStaminaSingle";  //<싱글랭킹 체력은 티켓이다,>

                labelUseStamina.text = "-1";
            }

            objRecommend.SetActive(true); //<추천캐릭 버튼 출력>

            // Clears the recommended set before rebuilding it for the selected music group, so
            // picks for an earlier song do not remain.
            Singleton<AccountGameCharacterManager>.Instance.RecommendGamecharClear();
            Singleton<AccountGameCharacterManager>.Instance.RecommendGamecharSet(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
        }
        //< // New >일일랭킹에서 당일당일 이전 구분하여 화폐타입 및 수량 셋팅.
        else if (m_gameMode == eGameMode.DailyChallengeMode)
        {
            // Only the current challenge day is paid with tickets. An earlier day is paid with the
            // currency XtsDataManager gives for the gap between the current day and the selected
            // day.
            if (Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey() == Singleton<GlobalData>.Instance.SelectDayKey)
            {
                sprUseStamina.spriteName = "IconStaminaSingle";    //<일일랭킹 당일범위 체력은 티켓이다,>

                // The ticket amount depends on whether a course is selected, the same amount
                // IsStaminaPlayable later checks for courses.
                labelUseStamina.text = string.Format("-{0}", MonoSingleton<XtsDataManager>.Instance.GetDailyRankEnterTicket(Singleton<GlobalData>.Instance.IsCourse));
            }
            else
            {
                sprUseStamina.spriteName = CommonDefine.USE_MONEY_TYPE[MonoSingleton<XtsDataManager>.Instance.GetDailyRankEnterCashType()];    //<당일이 아니면 전용의 재화 타입>

                labelUseStamina.text = string.Format("-{0}", MonoSingleton<XtsDataManager>.Instance.GetDailyRankEnterCash(Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey(),Singleton<GlobalData>.Instance.SelectDayKey));
            }
                

            labelRecommentTeamScore.text = string.Empty; //<파워 추천>
            objRecommend.SetActive(false); //<추천캐릭 버튼 출력>
           
        }
        else if (m_gameMode == eGameMode.CampaignMode)
        {
            sprUseStamina.spriteName = "IconStamina";

            labelUseStamina.text = "-1"; 

            labelRecommentTeamScore.text = string.Empty; //<파워 추천>
            objRecommend.SetActive(false); //<추천캐릭 버튼 출력>
        }
        else if (m_gameMode == eGameMode.ShowCaseMode) //<코스쇼케이스 추가>
        {
            objRecommend.SetActive(true); //<추천캐릭 버튼 출력>
            // The showcase cost and conditions come from showCasePlayInfo, so labelUseStamina is
            // not set in this mode.
            showCasePlayInfo.SetData(); //<티켓 갯수, 클리어 조건, 입장 조건(충족)>
        }

        // Selects the preset slot from CommonDefine, converted to byte, as the team to show.
        scriptSelectTeam.SetTeam(CommonDefine.myroom_preset_slot_index.ToType<byte>());

        // Fills gold and stamina right away instead of waiting for the first event.
        OnRefreshGold();
        OnUpdateTime();

        // <소켓 메시지 리스너 추가>
        ActionHandlerObject.AddEvent_RefreshLeagueInfo(OnRefreshLeagueInfo);
        ActionHandlerObject.AddEvent_CampaignEnter(OnCampaignEnter);
        ActionHandlerObject.AddEvent_SingleEnter(OnSingleRankEnter);
    }

    /// <summary>
    /// Clears the team selector and hides the recommend area when the panel closes.
    /// </summary>
    protected override void OnOut()
    {
        scriptSelectTeam.Clear();

        if (objRecommend != null)
            objRecommend.SetActive(false);

        //<싱글 추천캐릭 닫힘>
        if (m_gameMode == eGameMode.SingleRankingMode)
        {
            objRecommend.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds everything that depends on the selected team. Example: equipped star points of 30,
    /// 40 and an empty slot sum to 70. Against a target of 120, the star animation plays, and
    /// 70/120 ≈ 0.58 is under 0.7, so the confirmation flag is set.
    /// </summary>
    private void EquipCharacterRefresh(eGameMode typeGameMode, byte team_index)
    {
        m_team_index = team_index;

        m_gameMode = typeGameMode;

        //<받아온 팀 갱신하기>
        AccountGameCharacter[] equipAccountChacarcter = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(m_team_index);
        int equipStarValue = 0;
        for (int i = 0, iCount = equipAccountChacarcter.Length; i < iCount; ++i)
        {
            // Every slot gets the same OnEquipSlot handler. A null character is still passed to
            // SetData, so an empty slot is shown as empty.
            slotTeamBtn[i].SetData(i, equipAccountChacarcter[i]);
            slotTeamBtn[i].eventEquipSlot = OnEquipSlot;

            if (equipAccountChacarcter[i] != null)
                equipStarValue += equipAccountChacarcter[i].StarPoint;
        }
        labelTeamScore.text = equipStarValue.ToString();

        //<남은 체력 아이콘 계산>
        if (typeGameMode == eGameMode.CampaignMode)
        {
            // Indexes by the mode's enum value minus one. It is reached only in campaign mode,
            // where that index is expected to be the campaign icon.
            string strPlayBackEffect2 = STAMINA_IMG_NAME[(int)(typeGameMode - 1)]; // BYTE 마지막 값이 가변적이므로 -1해준다~
            sprStamina.spriteName = strPlayBackEffect2;
        }
        else if (typeGameMode == eGameMode.ShowCaseMode)
        {
            string strPlayBackEffect1 = STAMINA_IMG_NAME[(int)(2)];
            sprStamina.spriteName = strPlayBackEffect1;
            // In showcase mode the entry conditions are rechecked for each team shown.
            showCasePlayInfo.CheckShowCasePossible(team_index);
        }
        else
        {
            string strPlayBackEffect2 = STAMINA_IMG_NAME[(int)(1)];
            sprStamina.spriteName = strPlayBackEffect2;
        }




        //목표 스타 계산
        int targetStar = 0;
        switch (typeGameMode)
        {
            case eGameMode.CampaignMode:
                {
                    BaseCommon.BaseStage stageInfo;
                    // The campaign target comes from the selected stage's recommended star. The
                    // other modes use the selected music's value. If the lookup fails, the target
                    // stays 0.
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out stageInfo))
                    {
                        targetStar = stageInfo.RecomendedStar;
                    }
                }
                break;
            case eGameMode.SingleRankingMode:
            case eGameMode.DailyChallengeMode:
            case eGameMode.ShowCaseMode:
                {
                    XtsDataManager.MusicInfo musicInfo;
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out musicInfo))
                    {
                        targetStar = musicInfo.iRecommandStar;
                    }

                    // Recommendation totals are counted only in music-based modes, which is why
                    // m_equipCount can be stale in campaign mode.
                    RecoommendCharacterActiveChack(equipAccountChacarcter);
                }
                break;
        }

        labelTargetStar.text = targetStar.ToString();

        if (equipStarValue < targetStar)
        {
            aniCurrStar.Play();
        }
        else
        {
            aniCurrStar.Rewind();
            aniCurrStar.Stop();
        }

        // With a target of 0, the float division gives Infinity for a positive total, which clears
        // the flag, and NaN for a zero total, which fails the 0.7 test and sets it.
        float starProgress = (float)equipStarValue / (float)targetStar;

        //<70% 미만 = 플레이 알림>
        if (starProgress >= 0.7f)
            m_IsActiveTeamStarWantsPopup = false;
        else
            m_IsActiveTeamStarWantsPopup = true;

        //< 파워 숫자 색상표기 >
        labelTeamScore.color = CommonDefine.GetStarColor(equipStarValue, targetStar);

        //<캐릭터 버튼 빨간 알림(필요시)>
        bool isAlarm = CheckNeedCharAlarm();
        // Computed from every owned character, not only the team shown.
        objBtnBadge.SetActive(isAlarm);
    }

    //<캐릭 추천 계산>
    private void RecoommendCharacterActiveChack(AccountGameCharacter[] EquipaccountCharacter)
    {
        //<우측 파워>
        labelRecommentTeamScore.text = string.Empty;

        int resultRecommendStar = 0;
        m_equipCount = 0;
        // Null slots are skipped, so empty positions add nothing to the sum or the count.
        for (int i = 0, iCount = EquipaccountCharacter.Length; i < iCount; ++i)
        {
            if (EquipaccountCharacter[i] != null && EquipaccountCharacter[i].IsRecommend)
            {
                resultRecommendStar += EquipaccountCharacter[i].GetRecommendStarScore;
                ++m_equipCount;
            }
        }

        if (resultRecommendStar > 0)
        {
            // Left empty when no bonus was found, because the label was cleared above.
            labelRecommentTeamScore.text = Localization.Get("NumberPlus", resultRecommendStar);
        }

        //<현재 추천캐릭 창 내용>
        labelRecommentData.text = string.Empty;

        //<슬롯 안에 추천캐릭 파워>
        if (m_equipCount > 0)
        {
            labelRecommentData.text = Localization.Get("PanelPopupCampaignStagePlay_Recommend_STATE_Type1", m_equipCount, resultRecommendStar);
        }
        else if (Singleton<AccountGameCharacterManager>.Instance.IsActiveRecommend(m_team_index))
        {
            labelRecommentData.text = Localization.Get("PanelPopupCampaignStagePlay_Recommend_STATE_Type2");
        }
        else
        {
            labelRecommentData.text = Localization.Get("PanelPopupCampaignStagePlay_Recommend_STATE_Type3");
        }
    }

    /// <summary>
    /// Returns true at the first owned character with IsActionPossible, and false for an empty list
    /// or when none qualify.
    /// </summary>
    private bool CheckNeedCharAlarm()
    {
        System.Collections.Generic.List<AccountGameCharacter> myCharList = Singleton<AccountGameCharacterManager>.Instance.GetGameCharacters();
        if (myCharList.Count == 0)
            return false;

        for (int i = 0, iCount = myCharList.Count; i < iCount; ++i)
        {
            if (myCharList[i].IsActionPossible)
                return true;
        }

        return false;
    }

    private bool EquipNullCheck()
    {
        bool result = true;
        for (int i = 0; i < slotTeamBtn.Length; i++)
        {
            if (slotTeamBtn[i].GetAccountCharacter == null)
            {
                result = false;
                break;
            }
        }
        return result;
    }

    private void OpenTeamPopup()
    {
        PanelPopupTeam popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTeam>("PanelPopupTeam");
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    /// <summary>
    /// Decides whether the player has enough play currency. Showcase needs at least one play left.
    /// The other modes read campaign stamina in campaign mode and ranking stamina otherwise.
    /// </summary>
    private bool IsStaminaPlayable()
    {
        if(Singleton<GlobalData>.Instance.GameMode == eGameMode.ShowCaseMode)
        {
            return Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount > 0;
        }
        else
        {
            Timer.TIME_TYPE type = Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode ? Timer.TIME_TYPE.CAMPAIGN_STA : Timer.TIME_TYPE.RANKING_STA;
            Timer.STAMINA_DATA staminaData = MonoSingleton<Timer>.Instance.GetStaminaData(type);

            // A selected course needs the full course ticket amount. Example: a requirement of 3
            // with 2 tickets gives false. Any other play needs only one.
            if (Singleton<GlobalData>.Instance.IsCourse)
            {
                return staminaData.currentCount >= MonoSingleton<XtsDataManager>.Instance.GetDailyRankEnterTicket(true);
            }
            else
            {
                return staminaData.currentCount > 0; //<싱글은 변화 없음.> 
            }
            
        }
    }

    /// <summary>
    /// Tutorial path. It skips the team, inventory and stamina checks and the league refresh, and
    /// goes straight to WaitAndPlay.
    /// </summary>
    private void TutorialPlayGame()
    {
        Singleton<GlobalData>.Instance.IsTutoPlay = true;

        playEffectObject.animation.Play();
        btnPlay.GetComponent<UIPlaySound>().Play();
        StartCoroutine(WaitAndPlay());
        // 튜토리얼 상태 저장
        if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.RANKING_PLAY)
        {
            MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.RANKING_PLAYING);
        }
        else if (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.TOUR_PLAY)
        {
            MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_PLAYING);
        }
    }

    /// <summary>
    /// Common end of every play path. cashType picks what to show if the check fails. The stamina
    /// check is skipped while IsLockedSong is set, because that path has already checked the
    /// currency.
    /// </summary>
    private void PlayGame(int cashType)
    {   //796 돈으로 산 곡을 플레이 하는 경우임...
        if (Singleton<GlobalData>.Instance.IsLockedSong == false && IsStaminaPlayable() == false)
        {
            OpenStaminaOverGoStore(cashType);
            return;
        }

        // Starts the effect and sound of the button used for this mode and disables that button
        // until a socket reply arrives.
        if (m_gameMode == eGameMode.ShowCaseMode)
        {
            showcasePlayEffectObject.animation.Play();
            btnShowCasePlay.GetComponent<UIPlaySound>().Play();
            btnShowCasePlay.collider.enabled = false;
        }
        else
        {
            playEffectObject.animation.Play();
            btnPlay.GetComponent<UIPlaySound>().Play();
            btnPlay.collider.enabled = false;
        }

        // Starts the game only indirectly: the reply reaches OnRefreshLeagueInfo, which runs
        // WaitAndPlay on success.
        MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshLeagueInfo();
    }

    private void OnEventSelectTeam(byte prev_team_index, byte team_index)
    {
        EquipCharacterRefresh(m_gameMode, team_index);
    }

    /// <summary>
    /// A serial of 0 means an empty slot and opens nothing. A negative slot index opens the
    /// character popup for all characters, and any other index limits it to the team.
    /// </summary>
    private void OnEquipSlot(int equipSlot, long char_serial)
    {
        if (char_serial == 0)
            return;
        PanelPopupCharacter popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCharacter>("PanelPopupCharacter");
        popup.Show(PanelPopupCharacter.eViewType.CharDefault, char_serial, false, equipSlot < 0 ? PanelPopupCharacter.eCharSelectType.All : PanelPopupCharacter.eCharSelectType.OnlyTeam, scriptSelectTeam.TeamIndex);
    }

    private void OnRefreshGold()
    {
        labelGameMoney.text = Localization.Get("Number", Singleton<AccountManager>.Instance.Gold);
    }

    /// <summary>
    /// Driven by Timer.eventUpdateTime. Showcase mode shows its remaining play count and hides the
    /// timer text. The other modes show stamina and a refill countdown.
    /// </summary>
    private void OnUpdateTime()
    {
        Timer.TIME_TYPE type;
        if (m_gameMode == eGameMode.CampaignMode)
        {
            type = Timer.TIME_TYPE.CAMPAIGN_STA;
        }
        else
        {
            if (m_gameMode == eGameMode.ShowCaseMode)
            {
                labelStaminaTime.text = string.Empty;
                labelStamina.text = Localization.Get("Number", Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount);
                return;
            }
            type = Timer.TIME_TYPE.RANKING_STA;
        }

        Timer.STAMINA_DATA staminaData = MonoSingleton<Timer>.Instance.GetStaminaData(type);
        // With no stamina data the labels keep their previous text.
        if (staminaData == null)
        {
            return;
        }
        labelStamina.text = staminaData.currentCount.ToString();

        // Example: 3 of 5 stamina shows the countdown, while 5 of 5 hides it.
        bool isLabelTimeActive = staminaData.currentCount < staminaData.maxCount;
        labelStaminaTime.gameObject.SetActive(isLabelTimeActive);
        if (isLabelTimeActive)
            labelStaminaTime.text = MonoSingleton<Timer>.Instance.ConvertTime(type);
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }
        else if (go == btnCharacter)
        {
            OpenTeamPopup();
        }
        else if (go == btnPlay)
        {
            // Every play mode first needs the team to be playable for AccountGameCharacterManager;
            // otherwise a two-second notice is shown.
            if (Singleton<AccountGameCharacterManager>.Instance.IsPlayable(m_team_index) == false)
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_NoEquip"), 2f);
                return;
            }

            switch (Singleton<GlobalData>.Instance.GameMode)
            {
                case eGameMode.CampaignMode:
                    // A full inventory does not block play. The OK button of the warning continues
                    // to the same next step as the normal path.
                    if (Singleton<AccountManager>.Instance.IsOverMaxInven(2) == false)
                    {
                        //스태미너 체크 전에는 무조건 플레이 게임 호출함수. 
                        OnEventPlayGame();
                    }
                    else
                    {
                        MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("NoInvenWaringTitle"), Localization.Get("NoInvenWaring"), PanelPopupMsgBox.BtnType.OkCancel, OnEventPlayGame
                            , null);
                    }
                    break;
                case eGameMode.SingleRankingMode:
                    if (Singleton<AccountManager>.Instance.IsOverMaxInven(1) == false)
                    {
                        // The recommend popup is shown only when the equipped recommended count
                        // differs from the possible count and the season's single rank attribute
                        // for this music group is positive. Its result event continues into the
                        // reset-time check.
                        if (m_equipCount != Singleton<AccountGameCharacterManager>.Instance.GetActiveRecommendCharacterPossibleEquipCount() &&
                            MonoSingleton<XtsDataManager>.Instance.GetSingleRankAttr(Singleton<AccountRankingManager>.Instance.GetCurrentSeasonNumber(), Singleton<GlobalData>.Instance.SelectMusicGroupKey) > 0)
                        {
                            PanelPopupRecommendCharacter popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRecommendCharacter>("PanelPopupRecommendCharacter");
                            popup.SetTeamIndex = m_team_index;
                            popup.SetMusicKey = Singleton<GlobalData>.Instance.SelectMusicKey;
                            popup.SetRecommondType = PanelPopupRecommendCharacter.RecommendPlayState.PlayCheckRecommend;
                            popup.eventResultPlay = OnEventCheckSingleResetTime;
                            UIPopupPanelManager.PlayPopup(popup);
                        }
                        else
                        {
                            //스태미너 체크 전에 랭킹 시즌 종료 시간 체크
                            OnEventCheckSingleResetTime();
                        }
                    }
                    else
                    {
                        MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("NoInvenWaringTitle"), Localization.Get("NoInvenWaring"), PanelPopupMsgBox.BtnType.OkCancel, OnEventCheckSingleResetTime
                            , null);
                    }
                    break;
                // Daily challenge skips the inventory check and goes straight to the reset-time
                // warning.
                case eGameMode.DailyChallengeMode:
                    {
                        OnEventCheckDailyResetTime();
                    }
                    break;
            }
        }
        else if (go == btnShowCasePlay)
        {
            if (Singleton<AccountGameCharacterManager>.Instance.IsPlayable(m_team_index) == false)
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_NoEquip"), 2f);
            }
            else
            {
                if (Singleton<AccountManager>.Instance.IsOverMaxInven(1) == false)
                {
                    //스태미너 체크 전에는 무조건 플레이 게임 호출함수. 
                    OnEventShowcasePlayGame();
                }
                else
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("NoInvenWaringTitle"), Localization.Get("NoInvenWaring"), PanelPopupMsgBox.BtnType.OkCancel, OnEventShowcasePlayGame
                            , null);
                }
            }
        }
        else if (go == btnStamina)
        {
            //<796>체력 아이콘 하단 '+' 버튼. 
            CommonDefine.StoreMenuType typeStore;
            // Campaign mode opens the campaign stamina store, and every other mode opens the
            // ticket store.
            if (m_gameMode == eGameMode.CampaignMode)
                typeStore = CommonDefine.StoreMenuType.CampaignStamina;
            else
                typeStore = CommonDefine.StoreMenuType.Ticket;

            OpenShop(typeStore);

        }
        else if (go == btnRecommend)
        {
            OpenRecommendPopup();
        }

    }

    ///<Desc>
    /// 재화 타입에 맞는 상점 메뉴를 리턴
    /// </Desc>
    private CommonDefine.StoreMenuType GetCurrentStoreTypeForUseType(int cashType)
    {
        // Any currency type not listed falls back to the Gacha store.
        CommonDefine.UseType result = (CommonDefine.UseType)cashType;
        switch (result)
        {
            case CommonDefine.UseType.Cash: // <캐시전용상점>
                return CommonDefine.StoreMenuType.Cash;
            case CommonDefine.UseType.Gold: // <골드전용상점>
                return CommonDefine.StoreMenuType.GameMoney;
            case CommonDefine.UseType.SingleRankingSta: // <랭킹전용상점>
                return CommonDefine.StoreMenuType.Ticket; //<566. 티켓 상점을 띄워줘.>
            case CommonDefine.UseType.CampaignSta: // <캠페인전용상점>
                return CommonDefine.StoreMenuType.CampaignStamina;
        }
        return CommonDefine.StoreMenuType.Gacha;
    }

    /// <summary>
    /// Handles an unaffordable play by type: the two stamina types open the stamina-over popup, the
    /// showcase type shows a short notice, and any other currency asks before opening the matching
    /// store.
    /// </summary>
    private void OpenStaminaOverGoStore(int cashType)
    {
        if (cashType == (int)CommonDefine.UseType.SingleRankingSta || cashType == (int)CommonDefine.UseType.CampaignSta)
        {
            //--값에 따라서 체력이 부족하다는 창을 띄어준다,
            PanelPopupStaminaOver panelStamina = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStaminaOver>("PanelPopupStaminaOver");
            panelStamina.SetData((CommonDefine.UseType)cashType);
            UIPopupPanelManager.PlayPopup(panelStamina);
        }
        else if (cashType == (int)CommonDefine.UseType.ShowCaseStaminaType)
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("ShowCase_Lack_Ticket"), 2f);
        }
        else
        {
            // 재화가 부족한 경우 팝업창으로 열어 줌
            string headText = Localization.Get("MessageBox_ScoreRank_Go_Shop_Head");
            string msgText = Localization.Get("MessageBox_ScoreRank_Go_Shop_Text");
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(headText, msgText, PanelPopupMsgBox.BtnType.OkCancel,
                () =>
                {
                    PanelPopupStore popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
                    // cashType is captured by the lambda, so the store tab is resolved only when
                    // OK is pressed.
                    popup.SetStoreType = GetCurrentStoreTypeForUseType(cashType);
                    UIPopupPanelManager.PlayPopup(popup, true);
                },
                null
            );
        }
    }

    // RCommon.eGameMode.CampaignMode에서만 불림 
    private void OnEventPlayGame()
    {
        if (IsStaminaPlayable() == false)
        {
            OpenStaminaOverGoStore((int)CommonDefine.UseType.CampaignSta);
            return;
        }

        if (m_IsActiveTeamStarWantsPopup)
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty
                , Localization.Get("PanelPopupMsgBox_RECOMMEND_WANTS")
                , PanelPopupMsgBox.BtnType.CancelStart
                , () =>
                {
                    PlayGame((int)CommonDefine.UseType.CampaignSta);
                }

                , null
            );
        }
        else
        {
            PlayGame((int)CommonDefine.UseType.CampaignSta);
        }
    }

    /// <summary>
    /// Warns when the challenge reset is close. Example: with a configured threshold of 600 seconds
    /// and 300 seconds left, the player must confirm before OnEventDailyPlayGame runs.
    /// </summary>
    private void OnEventCheckDailyResetTime()
    {
        //<리셋 타이머 알림 시간>
        int resetAlarmTimer = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("DailyResetAlarmTimer");
        int weekendRemainTimeSecond = MonoSingleton<Timer>.Instance.GetTime(Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN);

        if (weekendRemainTimeSecond < resetAlarmTimer)
        {
            //<문구출력> 
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty, Localization.Get("PanelPopupRankRankingResetCaution"), PanelPopupMsgBox.BtnType.OkCancel, OnEventDailyPlayGame
                , null);
        }
        else //<정상 플레이 하기>
        {
            OnEventDailyPlayGame();
        }
    }

    /// <summary>
    /// The current day plays on tickets. An earlier day goes through the currency prompt in
    /// AnotherDayCashPopup.
    /// </summary>
    private void OnEventDailyPlayGame()
    {
        if (Singleton<GlobalData>.Instance.SelectDayKey == Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey())
        {
            //스태미너 체크 전에는 무조건 플레이 게임 호출함수. 
            PlayGame((int)CommonDefine.UseType.SingleRankingSta);
        }
        else
        {
            AnotherDayCashPopup();
        }
    }

    /// <summary>
    /// Same reset warning as the daily path, but with the single-rank threshold and timer.
    /// </summary>
    private void OnEventCheckSingleResetTime()
    {
        //<리셋 타이머 알림 시간>
        int resetAlarmTimer = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("RankResetAlarmTimer");
        int weekendRemainTimeSecond = MonoSingleton<Timer>.Instance.GetTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);

        if (weekendRemainTimeSecond < resetAlarmTimer)
        {
            //<문구출력> 
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty, Localization.Get("PanelPopupRankRankingResetCaution"), PanelPopupMsgBox.BtnType.OkCancel, OnEventSinglePlayGame
                , null);
        }
        else //<정상 플레이 하기>
        {
            OnEventSinglePlayGame();
        }
    }

    /// <summary>
    /// A locked song goes to the purchase prompt before any stamina check, because it is paid with
    /// currency instead of tickets.
    /// </summary>
    private void OnEventSinglePlayGame()
    {
        //스태미너 체크 전에 곡 락 여부 체크
        if (Singleton<GlobalData>.Instance.IsLockedSong == true)
        {
            UnLockCashPopup();
            return;
        }

        //스태미너 체크 전에는 무조건 플레이 게임 호출함수. 
        if (IsStaminaPlayable() == false)
        {
            OpenStaminaOverGoStore((int)CommonDefine.UseType.SingleRankingSta);
            return;
        }

        if (m_IsActiveTeamStarWantsPopup)
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty
                , Localization.Get("PanelPopupMsgBox_RECOMMEND_WANTS")
                , PanelPopupMsgBox.BtnType.CancelStart
                , () =>
                {
                    PlayGame((int)CommonDefine.UseType.SingleRankingSta);
                }

                , null
            );
        }
        else
        {
            PlayGame((int)CommonDefine.UseType.SingleRankingSta);
        }
    }

    /// <summary>
    /// Uses the showcase type so that a shortage in PlayGame shows the ticket notice.
    /// </summary>
    private void OnEventShowcasePlayGame()
    {
        PlayGame((int)CommonDefine.UseType.ShowCaseStaminaType);
    }

    /// <summary>
    /// Opens the recommend popup in its browse state, without the play-result callback used from
    /// the play button.
    /// </summary>
    private void OpenRecommendPopup()
    {
        PanelPopupRecommendCharacter popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRecommendCharacter>("PanelPopupRecommendCharacter");
        popup.SetTeamIndex = m_team_index;
        popup.SetMusicKey = Singleton<GlobalData>.Instance.SelectMusicKey;
        popup.SetRecommondType = PanelPopupRecommendCharacter.RecommendPlayState.SelectRecommendBtn;
        UIPopupPanelManager.PlayPopup(popup);
    }

    private void OpenShop(CommonDefine.StoreMenuType storeType)
    {
        PanelPopupStore popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        popup.SetStoreType = storeType;
        popup.OutNow();
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    /// <summary>
    /// Reads the song's unlock price, its money type and the player's balance, and shows them in a
    /// confirmation box. OK rechecks affordability in UnLockCashCheck.
    /// </summary>
    private void UnLockCashPopup()
    {
        int _need_cash = MonoSingleton<XtsDataManager>.Instance_noneCreate.GetLockPlayMoney(Singleton<GlobalData>.Instance.SelectMusicKey);
        int _need_cash_type = MonoSingleton<XtsDataManager>.Instance.GetLockPlayMoneyType(Singleton<GlobalData>.Instance.SelectMusicKey);
        int _total_cash = Singleton<AccountManager>.Instance.GetMoneyValue((CommonDefine.UseType)_need_cash_type);

        MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_SingleRank_LockPlay_Head"), Localization.Get("MessageBox_SingleRank_LockPlay_Text_2", _need_cash, Localization.Get("Cashtype_" + _need_cash_type)), CommonDefine.USE_MONEY_TYPE[_need_cash_type], _total_cash.ToString(), PanelPopupMsgBox.BtnType.OkCancel, () =>
        {
            UnLockCashCheck(_need_cash_type, _need_cash);
        }, null);
    }

    /// <summary>
    /// Starts play only if the balance covers the price; otherwise the shortage handler for that
    /// currency runs.
    /// </summary>
    private void UnLockCashCheck(int cashType, int cash)
    {
        // 재화가 충분하면 게임 시작
        if (Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.UseType)cashType, cash))
        {
            PlayGame(cashType);
        }
        //<아니면 충전 창>
        else
        {
            OpenStaminaOverGoStore(cashType);
        }
    }

    /// <summary>
    /// Prices an earlier challenge day from the day gap and shows the cost and balance for
    /// confirmation.
    /// </summary>
    private void AnotherDayCashPopup()
    {
        int _need_cash_type = MonoSingleton<XtsDataManager>.Instance_noneCreate.GetDailyRankEnterCashType();
        int _need_cash = MonoSingleton<XtsDataManager>.Instance.GetDailyRankEnterCash(Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey(), Singleton<GlobalData>.Instance.SelectDayKey);
        int _total_cash = Singleton<AccountManager>.Instance.GetMoneyValue((CommonDefine.UseType)_need_cash_type);

        MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_ScoreRank_Cost_Head"), Localization.Get("MessageBox_ScoreRank_Cost_Text_2", _need_cash, Localization.Get("Cashtype_" + _need_cash_type)), CommonDefine.USE_MONEY_TYPE[_need_cash_type], _total_cash.ToString(), PanelPopupMsgBox.BtnType.OkCancel, () =>
        {
            AnotherDayCashCheck(_need_cash_type, _need_cash);
        }, null);
    }

    private void AnotherDayCashCheck(int _need_cash_type , int _need_cash)
    {
        if (Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.UseType)_need_cash_type, _need_cash))
        {
            // Setting the locked-song flag makes PlayGame skip its ticket check, since this play
            // is paid in currency.
            Singleton<GlobalData>.Instance.SetLockSong(true);
            PlayGame(_need_cash_type);
        }
        //<아니면 충전 창>
        else
        {
            OpenStaminaOverGoStore(_need_cash_type);
        }
    }
    #endregion

    #region @@@@@ << (Socket) private Function >> @@@@@
    /// <summary>
    /// Reply to Request_RefreshLeagueInfo. Only success moves on to starting the game; failure
    /// makes btnPlay clickable again.
    /// </summary>
    private  void OnRefreshLeagueInfo(RefreshLeagueInfoNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            StartCoroutine(WaitAndPlay());
        }
        else
        {
            btnPlay.collider.enabled = true; 
        }
    }

    /// <summary>
    /// A successful enter needs no action here. A failed one re-enables btnPlay for a retry.
    /// </summary>
    private void OnCampaignEnter(CampaignEnterNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
        }
        else
        {
            btnPlay.collider.enabled = true;      
        }
    }

    private void OnSingleRankEnter(SingleEnterNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
        }
        else
        {
            btnPlay.collider.enabled = true; // Socket 에러인 경우
        }
    }

    /// <summary>
    /// Clears SkillManager and blocks touches for 0.8 seconds, then requests the game with the keys
    /// for the current mode. Campaign sends the stage key, daily sends the day key and that day's
    /// league music for the chosen difficulty, and the other modes send the music key.
    /// </summary>
    private IEnumerator WaitAndPlay()
    {
        Singleton<SkillManager>.Instance.Clear();
        // 스킬 차지하는 시간 만큼만 대기    
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
        yield return new WaitForSeconds(0.8f);
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

        switch (Singleton<GlobalData>.Instance.GameMode)
        {
            case eGameMode.CampaignMode:
                MonoSingleton<Mainmenu>.Instance.RequestPlayGame(m_team_index, Singleton<GlobalData>.Instance.GameMode, Singleton<GlobalData>.Instance.SelectMusicKey, Singleton<GlobalData>.Instance.SelectStageKey); break; // <캠페인 모드 실행>
            case eGameMode.SingleRankingMode:
                MonoSingleton<Mainmenu>.Instance.RequestPlayGame(m_team_index, Singleton<GlobalData>.Instance.GameMode, Singleton<GlobalData>.Instance.SelectMusicKey); break; // <배틀 router>
            case eGameMode.DailyChallengeMode:
                MonoSingleton<Mainmenu>.Instance.RequestPlayGame(m_team_index, Singleton<GlobalData>.Instance.GameMode, Singleton<GlobalData>.Instance.SelectDayKey, Singleton<AccountRankingManager>.Instance.GetChallengeLeagueMusic(Singleton<GlobalData>.Instance.SelectDayKey, Singleton<GlobalData>.Instance.SongDifficult)); break; // <배틀 router>
            case eGameMode.ShowCaseMode:
                MonoSingleton<Mainmenu>.Instance.RequestPlayGame(m_team_index, Singleton<GlobalData>.Instance.GameMode, Singleton<GlobalData>.Instance.SelectMusicKey); break; // <배틀 router>
        }
    }
    #endregion
}
