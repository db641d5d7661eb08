/*
 * Popup shown before playing a single song or a multi-song course in single ranking or daily
 * challenge mode. It shows album art, difficulty tabs, a leaderboard, the player's best scores,
 * stamina and a reset countdown. OnIn hooks the server reply for the current mode, then LoadBase
 * builds the album view through SetAlbumEnv, which ends by choosing a default tab. Each tab click
 * sets m_selectedDifficult, shows a cached leaderboard or requests one, and refreshes the player's
 * scores. Ready writes the chosen music key and lock/free flags into GlobalData and opens the
 * stage-play popup.
 */
using UnityEngine;

public class PanelPopupRankInfo : UIPopupPanel
{
	[SerializeField]
	private GameObject btnBack;

	[SerializeField]
	private UIObjectOnOff scriptBtnReady;

	public GameObject btnSongRank;

	public UILabel labeTitle;

	public UILabel labelSelctedMode;

	public UILabel labelStamina;

	public UILabel labelStaminaTime;

	public UITexture texAlbum;

	public UITexture[] texAlbums;

	public GameObject go4tab;

	public UIObjectDifficultTab[] tabList4;

	public UILabel labelSongName;

	public UILabel labelSingerName;

	public UILabel labelRemainTime;

	public UIObjectRankingItem[] rankList;

	public GameObject objBonus;

	public GameObject goSingleObject;

	public GameObject goScoreObject;

	public GameObject goOneSong;

	public GameObject goThreeSong;

	public GameObject goBest5;

	public GameObject goLock;

	public GameObject golAllCombo;

	public GameObject goAlertCash;

	public UILabel lableAlertChash;

	public UILabel labelTotalBestScore;

	public UILabel labelWeekBestScore;

	public UISprite sprWeekBest;

	public UILabel labelScoreBestScore;

	public UISprite sprScoreBest;

	public UISprite sprAttri;

	public UISprite sprRank;

	public UILabel labelRank;

	public UIObjectRankingScroll scrRanking;

	/// <summary>
	/// Music key of the last single-ranking leaderboard a tab asked for; OnSingleMusicRank reads it
	/// when the reply arrives, so the list shown follows the most recent tab.
	/// </summary>
	private int m_requestMusicKey;

	/// <summary>
	/// Last chosen tab's difficulty; None after Clear, which makes Ready show a notice instead of
	/// starting play.
	/// </summary>
	private CommonDefine.SongDifficult m_selectedDifficult;

	private AlbumListInfo albumData;

	/// <summary>
	/// Set by SetAlbumEnv; once true LoadBase skips the rebuild, so a view built by SetData is
	/// kept. Clear does not reset it.
	/// </summary>
	private bool m_IsInit;

	/// <summary>
	/// Back and Ready share one handler that tells them apart by the clicked object; tabs go to
	/// OnClickTabFunction.
	/// </summary>
	private void Awake()
	{
		if (btnBack != null)
		{
			UIEventListener.Get(btnBack).onClick = OnClickFunction;
		}
		if (scriptBtnReady != null)
		{
			UIEventListener.Get(scriptBtnReady.gameObject).onClick = OnClickFunction;
		}
		for (int i = 0; i < this.tabList4.Length; i++)
		{
			UIEventListener.Get(this.tabList4[i].gameObject).onClick = OnClickTabFunction;
		}
	}

	private void OnEnable()
	{
		Timer.eventUpdateTime += new System.Action(OnUpdateTime);
		// Tutorial hooks are attached only while the saved flag says the whole tutorial is not
		// complete.
		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick += new System.Action(OnTutorialClickFunction);
			MonoSingleton<TutorialManager>.Instance.eventDifficultClick += new System.Action<bool>(OnTutorialDifficultClickFunction);
		}
	}

	private void OnDisable()
	{
		Timer.eventUpdateTime -= new System.Action(OnUpdateTime);
		// Removal is skipped when Instance_noneCreate is null; removing handlers that were never
		// added, as when the tutorial was already complete, has no effect on a C# event.
		if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick -= new System.Action(OnTutorialClickFunction);
			MonoSingleton<TutorialManager>.Instance.eventDifficultClick -= new System.Action<bool>(OnTutorialDifficultClickFunction);
		}
	}

	/// <summary>
	/// Order matters: LoadBase must fill albumData before UpdateMyRank reads
	/// albumData.musicInfo[0]. In daily challenge mode a league ranking already in
	/// AccountRankingManager is shown at once; otherwise it is requested and OnDailyChallengeRank
	/// fills it on reply.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
	{
		switch (Singleton<GlobalData>.Instance.GameMode)
		{
		case RCommon.eGameMode.SingleRankingMode:
			ActionHandlerObject.AddEvent_SingleMusicRank(OnSingleMusicRank);
			break;
		case RCommon.eGameMode.DailyChallengeMode:
			ActionHandlerObject.AddEvent_DailyChallengeRank(OnDailyChallengeRank);
			if (Singleton<AccountRankingManager>.Instance.IsInitChallengeUserLeagueRanking)
			{
				ChallengeLeagueRankListReset();
			}
			else
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_DailyChallengeRank();
			}
			break;
		}
		// Only the score block for the current mode is shown; in any other mode both are hidden.
		goSingleObject.SetActive(Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode);
		goScoreObject.SetActive(Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode);
		LoadBase();
		UpdateMyRank();
		OnUpdateTime();
	}

	protected override void OnOut()
	{
		Clear();
	}

	protected override void OnFocus()
	{
		CheckBonus();
	}

	/// <summary>
	/// Builds the view at once and sets m_IsInit, so the LoadBase call in OnIn will not rebuild it.
	/// </summary>
	public void SetData(AlbumListInfo selected_data)
	{
		albumData = selected_data;
		SetAlbumEnv(selected_data.musicInfo, (int)selected_data.unlock_state);
	}

	private void LoadBase()
	{
		// Without SetData, the album falls back to the music key already selected in GlobalData.
		if (albumData == null)
		{
			BeforeDataSet();
		}
		if (!m_IsInit)
		{
			SetAlbumEnv(albumData.musicInfo, (int)albumData.unlock_state);
		}
	}

	/// <summary>
	/// Applies only in single ranking mode. Both branches hide objBonus, so the marker ends up
	/// hidden whether or not the song group has a team skill.
	/// </summary>
	private void CheckBonus()
	{
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			if (albumData == null)
			{
				BeforeDataSet();
			}
			BaseCommon.BaseTeam_Skill teamSkill = MonoSingleton<XtsDataManager>.Instance.GetTeamSkill(albumData.musicInfo[0].iMusicGroupKey);
			if (teamSkill == null)
			{
				if (objBonus != null)
				{
					objBonus.SetActive(false);
				}
			}
			else if (objBonus != null)
			{
				objBonus.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Single mode shows two scores: the total best from the user record for the song group, and
	/// the weekly best for the music key matching that group and the selected difficulty. Daily
	/// mode shows the best for the selected day. A missing record shows "0" and a blank icon.
	/// </summary>
	private void UpdateMyRank()
	{
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			SingleMusicMyInfo value;
			if (Singleton<AccountRankingManager>.Instance.TryGetSingleRankingUserRecordInfo(albumData.musicInfo[0].iMusicGroupKey, out value))
			{
				labelTotalBestScore.text = Localization.Get("Number", value.score);
			}
			else
			{
				labelTotalBestScore.text = "0";
			}
			AccountSingleMusicRankingInfo value2;
			if (Singleton<AccountRankingManager>.Instance.TryGetSingleMusicRankingInfo(MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(albumData.musicInfo[0].iMusicGroupKey, m_selectedDifficult), out value2))
			{
				labelWeekBestScore.text = Localization.Get("Number", value2.score);
				// Only rankings 1 to 3 get an icon, taken from RANK_ICON_NAMES by ranking: ranking
				// 2 uses RANK_ICON_NAMES[2], while 0 or 4 shows "blank".
				if (value2.ranking < 4 && value2.ranking > 0)
				{
					sprWeekBest.spriteName = CommonDefine.RANK_ICON_NAMES[value2.ranking];
				}
				else
				{
					sprWeekBest.spriteName = "blank";
				}
			}
			else
			{
				labelWeekBestScore.text = "0";
				sprWeekBest.spriteName = "blank";
			}
		}
		else if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
		{
			AccountDailyChallengeMusicRankingInfo value2;
			// Keyed by the selected day rather than by song.
			if (Singleton<AccountRankingManager>.Instance.TryGetDailyChallengeMyMusicInfo(Singleton<GlobalData>.Instance.SelectDayKey, out value2))
			{
				labelScoreBestScore.text = Localization.Get("Number", value2.score);
				if (value2.ranking < 4 && value2.ranking > 0)
				{
					sprScoreBest.spriteName = CommonDefine.RANK_ICON_NAMES[value2.ranking];
				}
				else
				{
					sprScoreBest.spriteName = "blank";
				}
			}
			else
			{
				labelScoreBestScore.text = "0";
				sprScoreBest.spriteName = "blank";
			}
		}
	}

	/// <summary>
	/// More than one MusicInfo means a course. Each cover goes into texAlbums[i], so texAlbums must
	/// be at least as long as the list. The title is the daily course title in daily mode and empty
	/// otherwise, and the singer is left empty. A single song uses texAlbum with its name and
	/// singer.
	/// </summary>
	private void SetAlbumEnv(System.Collections.Generic.List<XtsDataManager.MusicInfo> musicInfos, int unlock_state)
	{
		m_IsInit = true;
		if (musicInfos.Count > 1)
		{
			for (int i = 0; i < musicInfos.Count; i++)
			{
				texAlbums[i].mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(musicInfos[i].strMusicCoverAsset);
			}
			if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
			{
				labelSongName.text = MonoSingleton<XtsDataManager>.Instance.GetDailyCourseTitle(Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeNumber(), Singleton<GlobalData>.Instance.SelectDayKey);
			}
			else
			{
				labelSongName.text = string.Empty;
			}
			labelSingerName.text = string.Empty;
		}
		else
		{
			texAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(musicInfos[0].strMusicCoverAsset);
			labelSongName.text = musicInfos[0].strMusicName;
			labelSingerName.text = musicInfos[0].strMusicSinger;
		}
		goOneSong.SetActive(musicInfos.Count <= 1);
		goThreeSong.SetActive(musicInfos.Count > 1);
		if (sprAttri != null)
		{
			int attributeImageIndex;
			if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
			{
				// Single mode passes attri through unchanged; other modes add 5 first, so attri 2
				// becomes 7 before the icon index is looked up.
				attributeImageIndex = CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)albumData.attri);
			}
			else
			{
				attributeImageIndex = CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)(albumData.attri + 6 - 1));
			}
			sprAttri.spriteName = CommonDefine.ATTRIB_ICON_NAMES[attributeImageIndex];
		}
		// Legend albums hide the whole difficulty tab row.
		go4tab.SetActive(!albumData.isLegend);
		goBest5.SetActive(albumData.isBest5);
		goLock.SetActive(unlock_state == 0);
		golAllCombo.SetActive(albumData.isAllcombo);
		// Shown here, but the default tab click at the end hides it again. In single mode it is
		// re-shown only when the chosen tab can be bought with cash but is not unlocked.
		goAlertCash.SetActive(true);
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			lableAlertChash.text = Localization.Get("PanelPopupRankInfo_Cost_Play", Localization.Get("Cashtype_" + MonoSingleton<XtsDataManager>.Instance.GetLockPlayMoneyType(albumData.musicInfo[0].iMusicKey)));
		}
		// Allowed by unlock flag Both or DefaultSingle; the first three tabs receive this value
		// and Pro always gets false.
		bool flag = musicInfos[0].eSongUnlockFlag == CommonDefine.SongUnlockFlag.Both || musicInfos[0].eSongUnlockFlag == CommonDefine.SongUnlockFlag.DefaultSingle;
		// A tab is shown only when that difficulty exists with a nonzero iBGradeScore. When the
		// lookup fails, the tab keeps its current active state.
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(albumData.musicInfo[0].iMusicGroupKey, CommonDefine.SongDifficult.Easy, out var value))
		{
			this.tabList4[0].gameObject.SetActive(value.iBGradeScore != 0);
		}
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(albumData.musicInfo[0].iMusicGroupKey, CommonDefine.SongDifficult.Normal, out value))
		{
			this.tabList4[1].gameObject.SetActive(value.iBGradeScore != 0);
		}
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(albumData.musicInfo[0].iMusicGroupKey, CommonDefine.SongDifficult.Hard, out value))
		{
			this.tabList4[2].gameObject.SetActive(value.iBGradeScore != 0);
		}
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(albumData.musicInfo[0].iMusicGroupKey, CommonDefine.SongDifficult.Pro, out value))
		{
			this.tabList4[3].gameObject.SetActive(value.iBGradeScore != 0);
		}
		// unlock_state is a bitmask: 1 Easy, 2 Normal, 4 Hard, 8 Pro. For example, 5 unlocks Easy
		// and Hard, and 0 also shows goLock.
		this.tabList4[0].SetActivate((unlock_state & 1) > 0, flag, albumData.musicInfo[0].iMusicKey);
		this.tabList4[1].SetActivate((unlock_state & 2) > 0, flag, albumData.musicInfo[0].iMusicKey);
		this.tabList4[2].SetActivate((unlock_state & 4) > 0, flag, albumData.musicInfo[0].iMusicKey);
		this.tabList4[3].SetActivate((unlock_state & 8) > 0, false, albumData.musicInfo[0].iMusicKey);
		CheckBtnDefaultState();
	}

	/// <summary>
	/// Picks the first tab to select, in priority order. The first choice is the saved per-mode,
	/// per-group record, a 1-based tab index that must be in range and visible; saved 3 with Hard
	/// visible selects Hard. The next choice is the first tab that is both unlocked and visible.
	/// The last fallback is tab 0, even if it is hidden.
	/// </summary>
	private void CheckBtnDefaultState()
	{
		for (int i = 0; i < this.tabList4.Length; i++)
		{
			this.tabList4[i].UnSelectObject();
		}
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode || Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
		{
			int num = Singleton<LocalData>.Instance.LoadSelectMusicRecord(Singleton<GlobalData>.Instance.GameMode, albumData.musicInfo[0].iMusicGroupKey);
			if (num > 0 && num <= this.tabList4.Length && this.tabList4[num - 1].gameObject.activeSelf)
			{
				OnClickTabFunction(this.tabList4[num - 1].gameObject);
				return;
			}
		}
		bool flag = false;
		for (int j = 0; j < this.tabList4.Length; j++)
		{
			if (this.tabList4[j].IsActive && this.tabList4[j].gameObject.activeSelf)
			{
				OnClickTabFunction(this.tabList4[j].gameObject);
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			OnClickTabFunction(this.tabList4[0].gameObject);
		}
	}

	private void Clear()
	{
		// With the difficulty back to None, Ready refuses until a tab is clicked again.
		m_selectedDifficult = CommonDefine.SongDifficult.None;
		RankListClear();
	}

	/// <summary>
	/// Presses Ready in tutorial mode, then drops both tutorial hooks so this fires only once per
	/// enable.
	/// </summary>
	private void OnTutorialClickFunction()
	{
		OnClickFunction(scriptBtnReady.gameObject, is_Tuto: true);
		MonoSingleton<TutorialManager>.Instance.eventTutoClick -= new System.Action(OnTutorialClickFunction);
		MonoSingleton<TutorialManager>.Instance.eventDifficultClick -= new System.Action<bool>(OnTutorialDifficultClickFunction);
	}

	private void OnTutorialDifficultClickFunction(bool isEasy)
	{
		if (isEasy)
		{
			// The tutorial chooses between the first two tabs only, Easy or Normal.
			OnClickTabFunction(this.tabList4[0].gameObject);
		}
		else
		{
			OnClickTabFunction(this.tabList4[1].gameObject);
		}
	}

	private void OnClickFunction(GameObject obj)
	{
		OnClickFunction(obj, is_Tuto: false);
	}

	/// <summary>
	/// Back only closes. Ready needs a difficulty. A course resolves its key from all of its group
	/// keys and a single song from its one group; either way the group stored is the first entry's.
	/// This popup closes before the stage-play popup opens.
	/// </summary>
	private void OnClickFunction(GameObject obj, bool is_Tuto)
	{
		if (obj == btnBack)
		{
			Out();
		}
		else if (obj == scriptBtnReady.gameObject)
		{
			if (m_selectedDifficult == CommonDefine.SongDifficult.None)
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("PanelPopupRankInfo_Check_Difficult"), 2f);
				return;
			}
			if (albumData.musicInfo.Count > 1)
			{
				Singleton<GlobalData>.Instance.SelectMusic(MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKeys(albumData.GetGroupKeys(), m_selectedDifficult));
				Singleton<GlobalData>.Instance.SelectMusicGroup(albumData.musicInfo[0].iMusicGroupKey);
			}
			else
			{
				Singleton<GlobalData>.Instance.SelectMusic(MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(albumData.musicInfo[0].iMusicGroupKey, m_selectedDifficult));
				Singleton<GlobalData>.Instance.SelectMusicGroup(albumData.musicInfo[0].iMusicGroupKey);
			}
			// Passes along whether the cash alert is showing, which reflects the last tab click.
			Singleton<GlobalData>.Instance.SetLockSong(goAlertCash.activeSelf);
			Singleton<GlobalData>.Instance.SetFreeSong(albumData.isFreeSong);
			Out();
			PanelPopupCampaignStagePlay panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStagePlay>("PanelPopupCampaignStagePlay");
			UIPopupPanelManager.PlayPopup(panel, true);
			if (is_Tuto)
			{
				MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.RANKING_PLAY);
			}
		}
	}

	/// <summary>
	/// Tab index i maps to difficulty value i+1, and songDifficult-1 maps back to the index below;
	/// tabs are ordered Easy, Normal, Hard, Pro, as in SetAlbumEnv.
	/// </summary>
	private void OnClickTabFunction(GameObject obj)
	{
		CommonDefine.SongDifficult songDifficult = CommonDefine.SongDifficult.None;
		for (int i = 0; i < tabList4.Length; i++)
		{
			if (obj == tabList4[i].gameObject)
			{
				tabList4[i].SelectObject();
				songDifficult = (CommonDefine.SongDifficult)(i + 1);
			}
			else
			{
				tabList4[i].UnSelectObject();
			}
		}
		m_selectedDifficult = songDifficult;
		goAlertCash.SetActive(value: false);
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			m_requestMusicKey = MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(albumData.musicInfo[0].iMusicGroupKey, songDifficult);
			// The cached list is used only if already initialised; otherwise the server is asked
			// and OnSingleMusicRank shows the reply.
			Singleton<AccountRankingManager>.Instance.TryGetSingleMusicRankingUserList(m_requestMusicKey, out var _data);
			if (!Singleton<AccountRankingManager>.Instance.IsInitSingleMusicRankingUserList(m_requestMusicKey))
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleMusicRank(m_requestMusicKey, albumData.musicInfo[0].iMusicGroupKey);
			}
			else
			{
				RankListClear();
				scrRanking.SetData(_data);
			}
			goAlertCash.SetActive(tabList4[(int)(songDifficult - 1)].IsPlayableCash && !tabList4[(int)(songDifficult - 1)].IsActive);
			UpdateMyRank();
		}
		// Ready is enabled only for a playable difficulty; otherwise a one-second notice names the
		// difficulty. Daily mode reaches this step too.
		bool isPlayable = tabList4[(int)(songDifficult - 1)].IsPlayable;
		switch (songDifficult)
		{
		case CommonDefine.SongDifficult.Easy:
			labelSelctedMode.text = Localization.Get("PanelPopupRankInfo_Difficult_Easy");
			scriptBtnReady.SetEnable(isPlayable);
			if (!isPlayable)
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("PanelPopupRankPatternErrorEasy"), 1f);
			}
			break;
		case CommonDefine.SongDifficult.Normal:
			labelSelctedMode.text = Localization.Get("PanelPopupRankInfo_Difficult_Normal");
			scriptBtnReady.SetEnable(isPlayable);
			if (!isPlayable)
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("PanelPopupRankPatternErrorNormal"), 1f);
			}
			break;
		case CommonDefine.SongDifficult.Hard:
			labelSelctedMode.text = Localization.Get("PanelPopupRankInfo_Difficult_Hard");
			scriptBtnReady.SetEnable(isPlayable);
			if (!isPlayable)
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("PanelPopupRankPatternErrorHard"), 1f);
			}
			break;
		case CommonDefine.SongDifficult.Pro:
			labelSelctedMode.text = Localization.Get("PanelPopupRankInfo_Difficult_Pro");
			scriptBtnReady.SetEnable(isPlayable);
			if (!isPlayable)
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("PanelPopupRankPatternErrorPro"), 1f);
			}
			break;
		default:
			labelSelctedMode.text = string.Empty;
			break;
		}
		CheckBonus();
	}

	private void RankListClear()
	{
		for (int i = 0; i < rankList.Length; i++)
		{
			rankList[i].Clear();
		}
	}

	/// <summary>
	/// Fills at most rankList.Length rows from the cached daily league list and marks the player's
	/// own row by matching ProfileID. The league label reads, for example, the league name followed
	/// by " - 2" for leagueSub 2. The scroll list gets the whole list, even when it is null.
	/// </summary>
	private void ChallengeLeagueRankListReset()
	{
		RankListClear();
		System.Collections.Generic.List<AccountRankingInfo> dailyChallengeUserRankingList = Singleton<AccountRankingManager>.Instance.GetDailyChallengeUserRankingList();
		if (dailyChallengeUserRankingList != null)
		{
			int count = dailyChallengeUserRankingList.Count;
			for (int i = 0; i < rankList.Length; i++)
			{
				if (i >= count)
				{
					break;
				}
				RankingItemData _data = new RankingItemData(dailyChallengeUserRankingList[i].ranking, dailyChallengeUserRankingList[i].nick, dailyChallengeUserRankingList[i].score, 0, false, dailyChallengeUserRankingList[i].profileImg, dailyChallengeUserRankingList[i].profileID, dailyChallengeUserRankingList[i].AllowInfo, dailyChallengeUserRankingList[i].league);
				rankList[i].SetData(_data, _data.profileId == Singleton<AccountManager>.Instance.ProfileID, false);
			}
			AccountDailyChallengeMyLeagueInfo challengeMyLeagueInfo = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();
			if (sprRank != null && challengeMyLeagueInfo != null)
			{
				sprRank.spriteName = CommonDefine.LEAGUE_ICON_NAMES[challengeMyLeagueInfo.league];
			}
			if (labelRank != null && challengeMyLeagueInfo != null)
			{
				labelRank.text = CommonDefine.LEAGUE_STRING_NAMES[challengeMyLeagueInfo.league] + " - " + challengeMyLeagueInfo.leagueSub;
			}
		}
		scrRanking.SetData(dailyChallengeUserRankingList);
		UpdateMyRank();
	}

	private void OnSingleMusicRank(RCommon.SingleMusicRankNotify notify)
	{
		// Failed replies leave the current list untouched.
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			// Reads the list for m_requestMusicKey, the key of the most recently clicked tab.
			Singleton<AccountRankingManager>.Instance.TryGetSingleMusicRankingUserList(m_requestMusicKey, out var _data);
			RankListClear();
			scrRanking.SetData(_data);
			UpdateMyRank();
		}
	}

	private void OnDailyChallengeRank(RCommon.DailyChallengeRankNotify notify)
	{
		if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			ChallengeLeagueRankListReset();
			UpdateMyRank();
		}
	}

	private void BeforeDataSet()
	{
		// If the lookup fails, albumData stays null.
		if (albumData == null && MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out var _data))
		{
			albumData = AlbumListInfo.Get(_data, false);
		}
	}

	/// <summary>
	/// Runs on every Timer tick while enabled and once from OnIn. It shows the stamina count and
	/// the time to the next refill, or the MaxStamina text once full, plus the remaining time to
	/// the mode's ranking reset. Without stamina data it returns early and updates nothing, not
	/// even the reset time.
	/// </summary>
	private void OnUpdateTime()
	{
		Timer.STAMINA_DATA staminaData = MonoSingleton<Timer>.Instance.GetStaminaData(Timer.TIME_TYPE.RANKING_STA);
		if (staminaData == null)
		{
			return;
		}
		if (labelStamina != null)
		{
			labelStamina.text = staminaData.currentCount.ToString();
		}
		if (staminaData.currentCount < staminaData.maxCount)
		{
			if (labelStaminaTime != null)
			{
				labelStaminaTime.text = MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.RANKING_STA);
			}
		}
		else if (labelStaminaTime != null)
		{
			labelStaminaTime.text = Localization.Get("MaxStamina");
		}
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			if (labelRemainTime != null)
			{
				labelRemainTime.text = Localization.Get("TIME_LEFT", MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN));
			}
		}
		else if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode && labelRemainTime != null)
		{
			labelRemainTime.text = Localization.Get("TIME_LEFT", MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN));
		}
	}
}
