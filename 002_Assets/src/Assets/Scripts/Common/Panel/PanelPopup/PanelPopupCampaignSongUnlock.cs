/*
 * Popup shown when a campaign song becomes usable in single ranking mode. SetData must run before
 * the popup opens to supply the song group and the yes and no callbacks. OnIn shows the song and,
 * depending on the account level, offers either the OK and Move buttons or only Close. Move
 * requests single-ranking mode info, and on a successful reply the handler switches the game mode
 * if the tutorial is done, runs the yes callback and closes. OK and Close both run the no
 * callback.
 */
using UnityEngine;

public class PanelPopupCampaignSongUnlock : UIPopupPanel
{
	public GameObject					btnOk;
	public GameObject					btnMove;
	public GameObject					btnClose;

	public UITexture					texAlbum;
	public UILabel						labelSongName;
	public UILabel						labelSingerName;

	public UILabel						labelText;
	private	int							m_targetMusicGroupKey;

	private System.Action				m_eventBtnOk;
	private System.Action				m_eventBtnNo;
	

	void Start()
	{
		UIEventListener.Get(this.btnOk).onClick 						= this.OnClickFunction;
		UIEventListener.Get(this.btnMove).onClick 						= this.OnClickFunction;
		UIEventListener.Get(this.btnClose).onClick 						= this.OnClickFunction;
	}
	
	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		this.LoadData();
		
		// The listener for the server reply is registered each time the popup opens.
		ActionHandlerObject.AddEvent_ModeInfoSingleRank(this.OnModeInfoSingleRank);
	}

	protected override void OnOut()
	{
	}

	void LoadData()
	{
		XtsDataManager.MusicInfo				pMusicInfo;
		if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(this.m_targetMusicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out pMusicInfo))
		{
			this.labelSongName.text				= pMusicInfo.strMusicName;
			this.labelSingerName.text			= pMusicInfo.strMusicSinger;
			this.texAlbum.mainTexture			= MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(pMusicInfo.strMusicCoverAsset);
		}

		// Accounts at or above the configured level can move to the ranking mode. Below it, the
		// required level is shown and only Close is offered.
		int										unlockUserLevel				= MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("SingleModeUnlockUserLevel");
		if(unlockUserLevel <= Singleton<AccountManager>.Instance.Level)
		{
			this.labelText.text					= Localization.Get("UnlockSingleRankMusic_Usable");

			this.btnClose.SetActive(false);
			this.btnOk.SetActive(true);
			this.btnMove.SetActive(true);
		}
		else
		{
			this.labelText.text					= Localization.Get("UnlockSingleRankMusic_Unusable", unlockUserLevel);

			this.btnClose.SetActive(true);
			this.btnOk.SetActive(false);
			this.btnMove.SetActive(false);
		}
	}

	public void SetData(int[] target_group_key, System.Action action_yes, System.Action action_no)
	{
		this.m_eventBtnOk					= action_yes;
		this.m_eventBtnNo					= action_no;

		// Only the first key of the array is used, so the array must hold at least one element.
		this.m_targetMusicGroupKey			= target_group_key[0];
	}
		
	void OnClickFunction(GameObject obj)
	{
		if(obj == this.btnOk || obj == this.btnClose)
		{
			// The popup closes before the callback runs.
			this.Out();

			Utility.SafeInvoke(this.m_eventBtnNo);
		}
		else if(obj == this.btnMove)
		{
			// Whether ranking data is already initialised is passed on to the request.
			if(Singleton<AccountRankingManager>.Instance.IsInitSingleRankingInit)
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank(true);
			}
			else
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_ModeInfoSingleRank(false);
			}
		}
	}

	void OnModeInfoSingleRank(RCommon.ModeInfoSingleRankNotify notify)
	{
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			// The game mode switches only when the tutorial is marked complete, but the yes
			// callback runs either way.
			if(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
			{
				Singleton<GlobalData>.Instance.SetGameMode(RCommon.eGameMode.SingleRankingMode);
			}

			Utility.SafeInvoke(this.m_eventBtnOk);
			this.OutNow();
		}
	}
}
