/*
 * Lets the player pick a song for the single ranking or the daily challenge ranking mode, and
 * shows their own ranking row, a countdown to the next reset and the mailbox state. OnIn copies
 * the game mode, then DailyStartPopup and RankingStartPopup decide whether a new season, new day
 * or league change first needs a reward popup and a server refresh; otherwise they go straight to
 * Init. Init fills listAlbums and requests ranking data, and the server notifications later fill
 * the player's own row. The wrap content reads listAlbums through OnUpdateItem. Clicking an item
 * selects it, and ClickSelect opens the rank info popup at most once per focus, guarded by
 * m_isSetNext.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupRankSongSelect : UIPopupPanel
{
	/// <summary>
	/// Scratch set of music group keys used only inside LoadSingleRankAlbumData, so each group
	/// appears once; it is cleared before and after each build.
	/// </summary>
	private List<int> m_tempList = new List<int>();
	public GameObject btnBack;
	public GameObject btnShop;
	public GameObject btnScoreRank;
	public GameObject btnSingleRank;
	public GameObject btnSelected;
	public GameObject btnRankRewardInfo;
	public GameObject btnRecommendUrl;
	public UILabel labelRankingNum;
	public UILabel labelRankingSec;
	public UILabel labelRemaintime;
	public UILabel labelEventBtn;
	public CustomUIWrapContent wrapContent;
	public UIObjectRankingItem myChallengeRankingData;
	public UIObjectRankingItem mySingleRankingData;
	public PanelBarTop panelbarTop;
	[SerializeField]
	private UIObjectTabOnOff[] scriptTab;
	[SerializeField]
	private UISlider slider;
	[SerializeField]
	private GameObject btnMailBox;
	[SerializeField]
	private GameObject objGiftReceived;
	[SerializeField]
	private GameObject objMailBoxClosed;
	[SerializeField]
	private GameObject objMailBoxOpened;
	/// <summary>
	/// Fetched lazily and shared by ScoreRankListSet (which fills it with data) and the score rank
	/// button (which shows it).
	/// </summary>
	private PanelPopupRankListLeague m_panelLeague;
	private UIObjectAlbumItem m_prevSelectedItem;
	/// <summary>
	/// The selected entry is kept as data, so OnUpdateItem can re-highlight it when the wrap
	/// content recycles item objects.
	/// </summary>
	private AlbumListInfo m_SelectedData;
	/// <summary>
	/// Set when the rank info popup is opened, and cleared in OnFocus and Clear; while set,
	/// repeated select clicks do nothing.
	/// </summary>
	private bool m_isSetNext;
	/// <summary>
	/// Day key that LoadSingleRankAlbumData uses to look up the free musics for the current day.
	/// </summary>
	private int m_currentDaykey;
	/// <summary>
	/// Copied from GlobalData in OnIn; some methods read GlobalData.GameMode directly instead of
	/// this copy.
	/// </summary>
	private RCommon.eGameMode gameMode = RCommon.eGameMode.SingleRankingMode;
	private List<AlbumListInfo> listAlbums = new List<AlbumListInfo>();
	/// <summary>
	/// None means no list has been built yet, so the first ChangeData call is not skipped by its
	/// same-type check.
	/// </summary>
	private CommonDefine.SongSortType m_currentTabType = CommonDefine.SongSortType.None;
	/// <summary>
	/// All buttons share one dispatcher, OnClickFunction, which tells them apart by the clicked
	/// GameObject. Tabs go to OnClickTab, and the wrap content asks OnUpdateItem to fill each
	/// visible item.
	/// </summary>
	private void Awake()
	{
		UIEventListener.Get(this.btnBack).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnShop).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnScoreRank).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnSingleRank).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnSelected).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnRankRewardInfo).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnMailBox).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		UIEventListener.Get(this.btnRecommendUrl).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
		int i = 0;
		int num = this.scriptTab.Length;
		while (i < num)
		{
			UIEventListener.Get(this.scriptTab[i].SelfObj).onClick = new UIEventListener.VoidDelegate(this.OnClickTab);
			i++;
		}
		this.wrapContent.onInitializeItem = new CustomUIWrapContent.OnInitializeItem(this.OnUpdateItem);
	}
	private void OnEnable()
	{
		Timer.eventUpdateTime += new Action(OnUpdateTime);
		// The tutorial click hook is only added while the tutorial is incomplete; ClickSelect
		// removes it once the tutorial moves past the difficulty select step.
		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick += new Action(OnTutoSongSelectClick);
		}
	}
	private void OnDisable()
	{
		Timer.eventUpdateTime -= new Action(OnUpdateTime);
		if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick -= new Action(OnTutoSongSelectClick);
		}
		// Drops the pending one-second loading-dialog hide that Init scheduled, so it does not
		// fire after the panel is disabled.
		base.CancelInvoke("IvkTempDelay");
	}
	protected override void OnIn(bool isFirstCall)
	{
		// The mode must be stored before the start-popup chain runs, because Init branches on this
		// field.
		this.gameMode = Singleton<GlobalData>.Instance.GameMode;
		this.DailyStartPopup();
		this.OnUpdateTime();
		Singleton<GlobalData>.Instance.IsNeedUpdateSongList = false;
		this.btnRecommendUrl.SetActive(Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode);
		this.labelEventBtn.text = Localization.Get("PanelPopupSongSelect_Event_Button");
		// Score-rank and daily-rank handlers are registered here; the requests that trigger them
		// are sent later from Init.
		ActionHandlerObject.AddEvent_SingleScoreRank(new Action<RCommon.SingleScoreRankNotify>(this.OnSingleScoreRankNotify));
		ActionHandlerObject.AddEvent_DailyChallengeRank(new Action<RCommon.DailyChallengeRankNotify>(this.OnDailyChallengeRank));
	}
	private void IvkTempDelay()
	{
		// Hides the "now loading" dialog that Init shows, one second after Init runs.
		DialogPlugin.instance.Hide();
	}
	/// <summary>
	/// In daily mode, compares the stored league with the current one and shows an up or down
	/// league reward popup first when they differ. Example: stored 3 and current 5 gives DAY_UP;
	/// stored 5 and current 3 gives DAY_DOWN. A stored 0 (written by RankingDailyInitPop after a
	/// day reset) saves the new league without a popup.
	/// </summary>
	private void DailyStartPopup()
	{
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
		{
			// A changed challenge number or missing league info skips the league comparison;
			// RankingStartPopup then handles the day reset itself.
			if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.DailyRankingSeason, -1) != Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeNumber())
			{
				this.RankingStartPopup();
				return;
			}
			AccountDailyChallengeMyLeagueInfo challengeMyLeagueInfo = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();
			if (challengeMyLeagueInfo == null)
			{
				this.RankingStartPopup();
				return;
			}
			if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.DailyRankingCurrentLeague) != challengeMyLeagueInfo.league && Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.DailyRankingCurrentLeague) != 0)
			{
				PanelPopupRankLeagueReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankLeagueReward>("PanelPopupRankLeagueReward");
				// The rest of the start flow runs only when the reward popup closes, through
				// eventOut.
				panel.eventOut = new Action(this.RankingStartPopup);
				if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.DailyRankingCurrentLeague) < challengeMyLeagueInfo.league)
				{
					panel.SetData(CommonDefine.LEAGUE_REWARD_TYPE.DAY_UP, challengeMyLeagueInfo);
				}
				else
				{
					panel.SetData(CommonDefine.LEAGUE_REWARD_TYPE.DAY_DOWN, challengeMyLeagueInfo);
				}
				Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.DailyRankingCurrentLeague, challengeMyLeagueInfo.league);
				UIPopupPanelManager.PlayPopup(panel);
				return;
			}
			Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.DailyRankingCurrentLeague, challengeMyLeagueInfo.league);
			this.RankingStartPopup();
			return;
		}
		else
		{
			this.RankingStartPopup();
		}
	}
	private void RankingStartPopup()
	{
		// While the tutorial is unfinished and the current step is below the fixed threshold,
		// season checks are skipped and the list loads directly.
		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) && (int)MonoSingleton<TutorialManager>.Instance.CurrentMustStep < 80006)
		{
			this.Init();
			return;
		}
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			// A new single-ranking season clears the stored single data and saves the new season
			// number, so the weekly reward popup appears once per season. Init runs when the mode
			// info response succeeds, through OnModeInfoSingleRank.
			if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.SingleRankingSeason, -1) != Singleton<AccountRankingManager>.Instance.GetCurrentSeasonNumber())
			{
				this.ActiveSortBtns(true);
				this.ChangeData(CommonDefine.SongSortType.All);
				Singleton<AccountRankingManager>.Instance.SingleClear();
				Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.SingleRankingSeason, Singleton<AccountRankingManager>.Instance.GetCurrentSeasonNumber());
				PanelPopupRankLeagueReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankLeagueReward>("PanelPopupRankLeagueReward");
				panel.SetData(CommonDefine.LEAGUE_REWARD_TYPE.WEEK, null);
				UIPopupPanelManager.PlayPopup(panel);
				ActionHandlerObject.AddEvent_ModeInfoSingleRank(new Action<RCommon.ModeInfoSingleRankNotify>(this.OnModeInfoSingleRank));
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank(false);
				// Marks a gift as received so UpdateMailBoxState shows the gift icon.
				Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
				return;
			}
			this.Init();
			return;
		}
		else
		{
			// Any mode other than single ranking or daily challenge does nothing here and never
			// reaches Init.
			if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
			{
				if (Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.DailyRankingSeason, -1) != Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeNumber())
				{
					this.ActiveSortBtns(true);
					this.ChangeData(CommonDefine.SongSortType.All);
					AccountDailySeasonResultReward dailyReward = Singleton<AccountRankingManager>.Instance.GetDailyReward();
					this.RankingDailyInitPop();
				}
				else
				{
					this.Init();
				}
			}
			return;
		}
	}
	/// <summary>
	/// Resets the daily state for a new challenge day. The league is saved as 0 so the next
	/// DailyStartPopup saves the league silently instead of showing an up or down popup. Init is
	/// reached from two places: when the reward popup closes (eventOut) and when the mode info
	/// response succeeds.
	/// </summary>
	private void RankingDailyInitPop()
	{
		Singleton<AccountRankingManager>.Instance.ChallengeClear();
		Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.DailyRankingSeason, Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeNumber());
		Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.DailyRankingCurrentLeague, 0);
		PanelPopupRankLeagueReward panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankLeagueReward>("PanelPopupRankLeagueReward");
		panel.eventOut = new Action(this.Init);
		panel.SetData(CommonDefine.LEAGUE_REWARD_TYPE.WEEK, null);
		UIPopupPanelManager.PlayPopup(panel);
		ActionHandlerObject.AddEvent_ModeInfoDailyChallengeRank(new Action<RCommon.ModeInfoDailyChallengeRankNotify>(this.OnModeInfoDailyChallengeRank));
		MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoDailyChallengeRank();
		Singleton<AccountGiftManager>.Instance.IsGiftReceived = true;
	}
	private void Init()
	{
		DialogPlugin.instance.Show(string.Empty, "now loading", true);
		// Only the player's row that matches the current mode is visible.
		this.myChallengeRankingData.gameObject.SetActive(this.gameMode == RCommon.eGameMode.DailyChallengeMode);
		this.mySingleRankingData.gameObject.SetActive(this.gameMode == RCommon.eGameMode.SingleRankingMode);
		ActionHandlerObject.AddEvent_GiftList(new Action<RCommon.GiftListNotify>(this.OnResGiftList));
		this.UpdateMailBoxState();
		this.panelbarTop.Play();

		switch (this.gameMode) {
			case RCommon.eGameMode.SingleRankingMode: {
				MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("SINGLE_RANKING_SONGSELECT");
				// The day key must be set before ChangeData, because LoadSingleRankAlbumData reads
				// it to find the day's free musics.
				this.m_currentDaykey = Singleton<AccountRankingManager>.Instance.SingleRankingDaykey;
				this.ActiveSortBtns(true);
				this.ChangeData(CommonDefine.SongSortType.All);

				MonoSingleton<RWebSocketClientManager>.Instance.Request_SinglePointRank();
				MonoSingleton<RWebSocketClientManager>.Instance.Request_SingleScoreRank();
			}
			break;

			case RCommon.eGameMode.DailyChallengeMode: {
				MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("DAILY_RANKING_SONGSELECT");
				// Daily mode hides the sort tabs and builds one list entry per challenge day
				// instead of using the sortable song list.
				this.ActiveSortBtns(false);
				this.LoadChallengeRankAlbumData(true);
				this.LoadMyChallengeRankData();

				MonoSingleton<RWebSocketClientManager>.Instance.Request_DailyChallengeRank();
				this.m_currentDaykey = Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey();
			}
			break;
		}

		// Schedules the loading-dialog hide, which OnDisable and Clear cancel if the panel closes
		// first.
		base.Invoke("IvkTempDelay", 1f);
	}
	/// <summary>
	/// Each server handler below returns early when IsSuccessNotify reports failure, leaving the
	/// current display unchanged.
	/// </summary>
	private void OnSingleScoreRankNotify(RCommon.SingleScoreRankNotify notify)
	{
		if (!MonoSingleton<RWebSocketClientManager>.Instance_noneCreate.IsSuccessNotify(notify))
		{
			return;
		}
		this.LoadMySingleRankData();
	}
	private void OnResGiftList(RCommon.GiftListNotify notify)
	{
		if (!MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			return;
		}
		// The gift list request comes from the mailbox button; the mailbox popup opens only once
		// the response succeeds.
		PanelPopupMailBox panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMailBox>("PanelPopupMailBox");
		UIPopupPanelManager.PlayPopup(panel, true);
	}
	private void OnModeInfoSingleRank(RCommon.ModeInfoSingleRankNotify notify)
	{
		if (!MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			return;
		}
		this.Init();
	}
	private void OnModeInfoDailyChallengeRank(RCommon.ModeInfoDailyChallengeRankNotify notify)
	{
		if (!MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			return;
		}
		this.Init();
	}
	private void OnDailyChallengeRank(RCommon.DailyChallengeRankNotify notify)
	{
		if (!MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			return;
		}
		this.ScoreRankListSet();
	}
	/// <summary>
	/// Loads the latest daily ranking list into the league panel without showing it, and refreshes
	/// the player's own row. The panel is shown only by the score rank button.
	/// </summary>
	private void ScoreRankListSet()
	{
		if (this.m_panelLeague == null)
		{
			this.m_panelLeague = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankListLeague>("PanelPopupRankListLeague");
		}
		this.m_panelLeague.SetData(Singleton<AccountRankingManager>.Instance.GetDailyChallengeUserRankingList());
		this.LoadMyChallengeRankData();
	}
	protected override void OnOut()
	{
		this.Clear();
	}
	protected override void OnFocus()
	{
		// Returning from another popup allows the select button to open the rank info popup again.
		this.m_isSetNext = false;
		this.UpdateMailBoxState();
		if (Singleton<GlobalData>.Instance.IsNeedUpdateSongList)
		{
			Singleton<GlobalData>.Instance.IsNeedUpdateSongList = false;
			CommonDefine.SongSortType currentTabType = this.m_currentTabType;
			// Resetting the tab to None forces ChangeData to rebuild the list for the same tab,
			// which its same-type check would otherwise skip.
			this.m_currentTabType = CommonDefine.SongSortType.None;
			this.ChangeData(currentTabType);
		}
		// Restarts the song preview for the last selected group when nothing is playing and an
		// entry is still selected.
		if (!MonoSingleton<BGMManager>.Instance.IsPlayPreview && Singleton<GlobalData>.Instance.SelectMusicGroupKey > 0 && this.m_SelectedData != null)
		{
			MonoSingleton<BGMManager>.Instance.PlayMusicPreview(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
		}
	}
	protected override void OnRestoreForceHide()
	{
		base.OnRestoreForceHide();
	}
	/// <summary>
	/// Fills the single-ranking row from the stored score info and the account nickname, or clears
	/// the row when no info is stored yet.
	/// </summary>
	private void LoadMySingleRankData()
	{
		if (this.mySingleRankingData != null)
		{
			AccountSingleScoreRankingInfo accountSingleScoreRankingInfo;
			if (Singleton<AccountRankingManager>.Instance.TryGetSingleScoreRankingInfo(out accountSingleScoreRankingInfo))
			{
				this.mySingleRankingData.SetData(new RankingItemData(accountSingleScoreRankingInfo.ranking, Singleton<AccountManager>.Instance.NickName, accountSingleScoreRankingInfo.score, 0, false, accountSingleScoreRankingInfo.profileImg, accountSingleScoreRankingInfo.profileID, accountSingleScoreRankingInfo.AllowInfo, accountSingleScoreRankingInfo.league), true, false);
				return;
			}
			this.mySingleRankingData.Clear();
		}
	}
	private void LoadMyChallengeRankData()
	{
		if (this.myChallengeRankingData != null)
		{
			AccountDailyChallengeMyLeagueInfo challengeMyLeagueInfo = Singleton<AccountRankingManager>.Instance.GetChallengeMyLeagueInfo();
			if (challengeMyLeagueInfo == null)
			{
				this.myChallengeRankingData.Clear();
				return;
			}
			// The daily row has no profile image or id, and passes 1 where the single row passes
			// AllowInfo; the score is cast to int.
			this.myChallengeRankingData.SetData(new RankingItemData(challengeMyLeagueInfo.ranking, Singleton<AccountManager>.Instance.NickName, (int)challengeMyLeagueInfo.score, 0, false, string.Empty, string.Empty, 1, challengeMyLeagueInfo.league), true, false);
		}
	}
	/// <summary>
	/// Builds one album entry per challenge day. Each group key is resolved at Easy difficulty, and
	/// keys with no music info are left out, so an entry can end up with an empty musicInfo list.
	/// OnUpdateItem skips entries with an empty list. The list is then reset to the new count.
	/// </summary>
	private void LoadChallengeRankAlbumData(bool reset_list)
	{
		this.listAlbums.Clear();
		List<AccountDailyChallengeMusicInfo> dailyChallengeMusicList = Singleton<AccountRankingManager>.Instance.GetDailyChallengeMusicList();
		int i = 0;
		int count = dailyChallengeMusicList.Count;
		while (i < count)
		{
			List<XtsDataManager.MusicInfo> list = new List<XtsDataManager.MusicInfo>();
			int j = 0;
			int count2 = dailyChallengeMusicList[i].musicGroupKeys.Count;
			while (j < count2)
			{
				XtsDataManager.MusicInfo musicInfo;
				if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(dailyChallengeMusicList[i].musicGroupKeys[j], CommonDefine.SongDifficult.Easy, out musicInfo))
				{
					list.Add(musicInfo);
				}
				j++;
			}
			this.listAlbums.Add(AlbumListInfo.Get(list, dailyChallengeMusicList[i].dayKey, dailyChallengeMusicList[i].musicAttr));
			i++;
		}
		this.wrapContent.ResetContents(this.listAlbums.Count);
	}
	/// <summary>
	/// Builds the single-ranking list in two passes. First come the free musics for the current day
	/// key that still have a count above zero, added with the true flag. Then come all musics
	/// filtered by the current tab and by unlock state. The list is not reset here; ChangeData does
	/// that after sorting.
	/// </summary>
	private void LoadSingleRankAlbumData(bool reset_list)
	{
		this.listAlbums.Clear();
		this.m_tempList.Clear();
		List<BaseCommon.BaseFree_Music> freeMusicOfDaykey = MonoSingleton<XtsDataManager>.Instance.GetFreeMusicOfDaykey(this.m_currentDaykey);
		if (freeMusicOfDaykey != null)
		{
			for (int i = 0; i < freeMusicOfDaykey.Count; i++)
			{
				if (Singleton<AccountRankingManager>.Instance.GetSingleRankingFreeMusicCount(freeMusicOfDaykey[i].MusicList) > 0)
				{
					XtsDataManager.MusicInfo infoEx;
					MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(freeMusicOfDaykey[i].MusicList, CommonDefine.SongDifficult.Easy, out infoEx);
					this.listAlbums.Add(AlbumListInfo.Get(infoEx, true));
				}
			}
		}
		List<XtsDataManager.MusicInfo> musics = MonoSingleton<XtsDataManager>.Instance.GetMusics();
		foreach (XtsDataManager.MusicInfo music in musics) {
			// The first music seen for a group key wins; later difficulties or variants of the
			// same group are skipped.
			if (this.m_tempList.Contains(music.iMusicGroupKey)) {
				continue;
			}
			// OriginalSong keeps only original songs, PopSong keeps only non-original songs, and
			// any other tab keeps both.
			if (this.m_currentTabType == CommonDefine.SongSortType.OriginalSong) {
				if (music.eSongOriginalFlag != CommonDefine.SongOriginalFlag.Original) {
					continue;
				}
			} else if (this.m_currentTabType == CommonDefine.SongSortType.PopSong) {
				if (music.eSongOriginalFlag == CommonDefine.SongOriginalFlag.Original) {
					continue;
				}
			}
			// A song is dropped only when it is not unlocked in the store (0) and its unlock flag
			// is also 0.
			if (Singleton<AccountMusicManager>.Instance.GetStoreUnlockSongEnd(music.iMusicGroupKey) == 0) {
				if ((int)music.eSongUnlockFlag == 0) {
					continue;
				}
			}
			this.m_tempList.Add(music.iMusicGroupKey);
			this.listAlbums.Add(AlbumListInfo.Get(music, false));
		}
		this.m_tempList.Clear();
	}

	/// <summary>
	/// Resets selection, tab and list, so the next OnIn starts from a fresh build.
	/// </summary>
	private void Clear()
	{
		this.m_SelectedData = null;
		this.m_prevSelectedItem = null;
		this.m_isSetNext = false;
		this.m_currentTabType = CommonDefine.SongSortType.None;
		this.listAlbums.Clear();
		base.CancelInvoke("IvkTempDelay");
	}
	/// <summary>
	/// Finds the list position of the last selected music group, or returns 0 when no group is
	/// selected (key 0) or no entry matches. Each entry's first music is read, so entries must not
	/// be empty.
	/// </summary>
	private int FindPrePlayIndex()
	{
		if (Singleton<GlobalData>.Instance.SelectMusicGroupKey == 0)
		{
			return 0;
		}
		for (int i = 0; i < this.listAlbums.Count; i++)
		{
			if (this.listAlbums[i].musicInfo[0].iMusicGroupKey == Singleton<GlobalData>.Instance.SelectMusicGroupKey)
			{
				return i;
			}
		}
		return 0;
	}
	private void ActiveSortBtns(bool active)
	{
		for (int i = 0; i < this.scriptTab.Length; i++)
		{
			this.scriptTab[i].SetActive(active);
		}
	}
	/// <summary>
	/// Rebuilds and shows the song list for a sort type; calling it with the current type does
	/// nothing. It stops any preview and drops the selection, because the old item may no longer be
	/// in the list.
	/// </summary>
	private void ChangeData(CommonDefine.SongSortType type)
	{
		if (this.m_currentTabType == type)
		{
			return;
		}
		for (int i = 0; i < this.scriptTab.Length; i++)
		{
			// Highlights the tab whose position equals the sort type's int value and clears the
			// other tabs.
			this.scriptTab[i].SetEnable(i == (int)type);
		}
		this.m_currentTabType = type;
		if (MonoSingleton<BGMManager>.Instance.IsPlayPreview)
		{
			MonoSingleton<BGMManager>.Instance.StopMusicPreview();
		}
		this.m_SelectedData = null;
		this.m_prevSelectedItem = null;
		this.LoadSingleRankAlbumData(true);
		if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
		{
			this.listAlbums.Sort(new Comparison<AlbumListInfo>(this.DefaultSort));
		}
		// During the must tutorial, the wrap content is centred on the first entry whose
		// unlock_state is non-zero instead of starting at the top.
		if (!MonoSingleton<TutorialManager>.Instance.IsMustTourTutoComplete)
		{
			int num = this.listAlbums.FindIndex((AlbumListInfo r) => (int)r.unlock_state != 0);
			if (num >= 0)
			{
				this.wrapContent.SetCenter(this.listAlbums.Count, num, true);
				return;
			}
		}
		this.wrapContent.ResetContents(this.listAlbums.Count);
	}
	/// <summary>
	/// Sorts entries with a non-zero attri first, then entries with a non-zero unlock_state, then
	/// by music name. Example: left attri 2 and right attri 0 gives false.CompareTo(true), which is
	/// -1, so left comes first. Left unlock_state 0 and right 1 gives true.CompareTo(false), which
	/// is 1, so left comes after.
	/// </summary>
	private int DefaultSort(AlbumListInfo left, AlbumListInfo right)
	{
		bool flag = left.attri != 0;
		bool flag2 = right.attri != 0;
		if (flag != flag2)
		{
			return flag2.CompareTo(flag);
		}
		bool flag3 = (int)left.unlock_state == 0;
		bool flag4 = (int)right.unlock_state == 0;
		if (flag3 != flag4)
		{
			return flag3.CompareTo(flag4);
		}
		return left.musicInfo[0].strMusicName.CompareTo(right.musicInfo[0].strMusicName);
	}
	private void UpdateMailBoxState()
	{
		if (Singleton<AccountGiftManager>.Instance.IsGiftReceived)
		{
			this.objGiftReceived.SetActive(true);
			this.objMailBoxClosed.SetActive(false);
		}
		else
		{
			this.objGiftReceived.SetActive(false);
			this.objMailBoxClosed.SetActive(true);
		}
		// The opened mailbox icon is shown exactly when the closed icon is hidden, which is when a
		// gift has been received.
		this.objMailBoxOpened.SetActive(!this.objMailBoxClosed.activeSelf);
	}


	/// <summary>
	/// Maps the wrap content's unbounded index onto listAlbums in both directions. Example with 5
	/// entries: realIndex 7 gives 2, realIndex -7 gives 7 % 5 = 2 and then (5 - 2) % 5 = 3, and
	/// realIndex -5 gives (5 - 0) % 5 = 0.
	/// </summary>
	private void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		if (this.listAlbums.Count == 0)
		{
			return;
		}
		UIObjectAlbumItem component = go.GetComponent<UIObjectAlbumItem>();
		if (component != null)
		{
			int num;
			if (realIndex < 0)
			{
				num = -realIndex % this.listAlbums.Count;
				num = (this.listAlbums.Count - num) % this.listAlbums.Count;
			}
			else
			{
				num = realIndex % this.listAlbums.Count;
			}
			if (this.listAlbums[num].musicInfo.Count > 0)
			{
				component.eventClicked = new Action<UIObjectAlbumItem>(this.OnClickItem);
				component.Activate(this.listAlbums[num]);
				// Item objects are reused, so the highlight is reapplied when the recycled item
				// now shows the selected entry.
				if (this.listAlbums[num] == this.m_SelectedData)
				{
					this.OnClickItem(component);
				}
			}
		}
	}
	/// <summary>
	/// A second click on the already selected item, while it is scaled away from NORMAL_SCALE,
	/// confirms the choice through ClickSelect. Any other click moves the highlight to the clicked
	/// item and stores its data.
	/// </summary>
	private void OnClickItem(UIObjectAlbumItem item)
	{
		if (this.m_prevSelectedItem == item && item.transform.localScale != UIObjectAlbumItem.NORMAL_SCALE)
		{
			this.ClickSelect();
			return;
		}
		if (this.m_prevSelectedItem != null)
		{
			this.m_prevSelectedItem.SetSelected(false);
		}
		this.m_prevSelectedItem = item;
		this.m_SelectedData = item.Data;
		item.SetSelected(true);
	}
	private void OnClickTab(GameObject go)
	{
		for (int i = 0; i < this.scriptTab.Length; i++)
		{
			if (this.scriptTab[i].SelfObj == go)
			{
				// The tab's position in scriptTab is cast directly to the sort type.
				this.ChangeData((CommonDefine.SongSortType)i);
				return;
			}
		}
	}
	private void OnTutoSongSelectClick()
	{
		this.ClickSelect();
	}
	private void OnClickFunction(GameObject go)
	{
		if (go == this.btnBack)
		{
			MonoSingleton<BGMManager>.Instance.StopMusicPreview();
			base.Out();
			return;
		}
		if (go == this.btnMailBox)
		{
			// Requests refreshed info and the gift list; the mailbox itself opens in
			// OnResGiftList.
			MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshInfo();
			MonoSingleton<RWebSocketClientManager>.Instance.Request_GiftList();
			return;
		}
		if (go == this.btnShop)
		{
			PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
			panel.SetStoreType = CommonDefine.StoreMenuType.Event;
			UIPopupPanelManager.PlayPopup(panel, true);
			return;
		}
		if (go == this.btnSelected)
		{
			this.ClickSelect();
			return;
		}
		if (go == this.btnScoreRank)
		{

			// The league panel is fetched once and cached, and the analytics screen is logged only
			// on that first fetch.
			if (m_panelLeague == null) {
				MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("DAILY_RANKING_LIST_SHOW");
				m_panelLeague = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankListLeague>("PanelPopupRankListLeague");
			}

			UIPopupPanelManager.PlayPopup(m_panelLeague);
			return;
		}
		// Remaining buttons: single rank list, reward info (a different popup per mode) and the
		// attribute notice; any other object is ignored.
		if (go != this.btnSingleRank)
		{
			if (go != this.btnRankRewardInfo)
			{
				if (go != this.btnRecommendUrl)
				{
					return;
				}
				PanelPopupNotice panel2 = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNotice>("PanelPopupNotice");
				panel2.SetData(WebNoticeManager.NoticeType.AttribNotice, true);
				UIPopupPanelManager.PlayPopup(panel2);
				return;
			}
			else
			{
				if (this.gameMode == RCommon.eGameMode.DailyChallengeMode)
				{
					PanelPopupRankLeagueRewardInfo panel3 = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankLeagueRewardInfo>("PanelPopupRankLeagueRewardInfo");
					panel3.SetData();
					UIPopupPanelManager.PlayPopup(panel3, true);
					return;
				}
				if (this.gameMode == RCommon.eGameMode.SingleRankingMode)
				{
					PanelPopupSingleRankRewardInfo panel4 = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSingleRankRewardInfo>("PanelPopupSingleRankRewardInfo");
					panel4.SetData();
					UIPopupPanelManager.PlayPopup(panel4, true);
					return;
				}
			}
			return;
		}
		else
		{

			MonoSingleton<GoogleAnalyticsV3>.Instance.LogScreen("SINGLE_RANKING_LIST_SHOW");
			PanelPopupRankListSingle panel5 = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankListSingle>("PanelPopupRankListSingle");
			UIPopupPanelManager.PlayPopup(panel5);
			return;
		}
	}
	/// <summary>
	/// Confirms the selected entry and opens the rank info popup, after checks that depend on the
	/// mode. flag is true only while the tutorial is at the ranking difficulty select step.
	/// </summary>
	private void ClickSelect()
	{
		bool flag = false;
		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
		{
			flag = (MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.RANKING_DIFFICULT_SELECT);
		}
		if (this.gameMode == RCommon.eGameMode.SingleRankingMode)
		{
			if (this.m_SelectedData != null)
			{
				CommonDefine.SongUnlockFlag eSongUnlockFlag = this.m_SelectedData.musicInfo[0].eSongUnlockFlag;
				// Locked songs, and campaign-only songs whose group is not yet unlocked, show
				// their unlock description instead of opening the popup.
				if (eSongUnlockFlag == CommonDefine.SongUnlockFlag.Lock || (eSongUnlockFlag == CommonDefine.SongUnlockFlag.UnlockOnlyCampaign && !Singleton<AccountMusicManager>.Instance.IsUnlockMusicGroup(this.m_SelectedData.musicInfo[0].iMusicGroupKey)))
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(this.m_SelectedData.musicInfo[0].strUnlockDesc);
					return;
				}
				if (!this.m_isSetNext)
				{
					// At that tutorial step, entries whose unlock_state is 0 are refused with a
					// tutorial hint.
					if ((int)this.m_SelectedData.unlock_state == 0 && flag)
					{
						MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("Tutorial_Unlock_Song_Select"));
						return;
					}
					this.m_isSetNext = true;
					PanelPopupRankInfo panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankInfo>("PanelPopupRankInfo");
					panel.SetData(this.m_SelectedData);
					UIPopupPanelManager.PlayPopup(panel);
					if (flag)
					{
						// The tutorial hook is removed before advancing the step, so later
						// tutorial clicks no longer confirm a selection here.
						MonoSingleton<TutorialManager>.Instance.eventTutoClick -= new Action(this.OnTutoSongSelectClick);
						MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.RANKING_DIFFICULT_SELECT);
						return;
					}
				}
			}
			else
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_Text_SingleRanking_Not_Selected"));
				return;
			}
		}
		else
		{
			if (this.gameMode == RCommon.eGameMode.DailyChallengeMode)
			{
				if (this.m_SelectedData != null)
				{
					// Days up to and including the current challenge day can be played, and the
					// chosen day is stored in GlobalData first; a later day shows the locked
					// message.
					if (this.m_SelectedData.dayKey <= Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey())
					{
						if (!this.m_isSetNext)
						{
							Singleton<GlobalData>.Instance.SelectDay(this.m_SelectedData.dayKey);
							this.m_isSetNext = true;
							PanelPopupRankInfo panel2 = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRankInfo>("PanelPopupRankInfo");
							panel2.SetData(this.m_SelectedData);
							UIPopupPanelManager.PlayPopup(panel2);
							return;
						}
					}
					else
					{
						MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_Text_ScoreRanking_Locked"));
					}
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_Text_SingleRanking_Not_Selected"));
					return;
				}
			}
			return;
		}
	}
	/// <summary>
	/// Runs on every timer update and once from OnIn, and shows the countdown to the reset for the
	/// current mode. It does nothing when the label is not assigned.
	/// </summary>
	private void OnUpdateTime()
	{
		if (this.labelRemaintime == null)
		{
			return;
		}
		if (this.gameMode == RCommon.eGameMode.SingleRankingMode)
		{
			this.labelRemaintime.text = Localization.Get("TIME_LEFT", new object[]
			{
				MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN)
			});
			return;
		}
		if (this.gameMode == RCommon.eGameMode.DailyChallengeMode)
		{
			this.labelRemaintime.text = Localization.Get("TIME_LEFT", new object[]
			{
				MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.CHALLENGE_RANK_RESET_REMAIN)
			});
		}
	}
}
