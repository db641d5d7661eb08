/*
 * Boss-stage popup for a campaign stage. It plays an intro animation chosen by stage type and
 * shows the stage song's album, names and high score while playing its preview. When no music
 * group key is known, it asks the server for the stage music and fills the view from the reply.
 * Enter closes the popup and opens the stage-info popup with the selected group, the stage key and
 * the act type. The setters must be called before the popup opens, because OnIn reads their
 * values.
 */
using UnityEngine;

/// <summary>
/// Serializable, so its UI references can be set in the inspector when it is a field of a
/// component. SetInfoData fills them from a music group, and Clear empties them.
/// </summary>
[System.Serializable]
public class Bossinfo
{
	public UITexture					textureImage;
	public UILabel						labelSongName;
	public UILabel						labelSingerName;
	public UILabel						labelHighScore;

	public void SetInfoData(int musicGroupKey, CommonDefine.CampaignActType campaignActType)
	{
		XtsDataManager.MusicInfo				pMusicInfo;
		if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out pMusicInfo))
		{
			this.textureImage.mainTexture		= MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(pMusicInfo.strMusicCoverAsset);
			this.labelSongName.text				= pMusicInfo.strMusicName;
			this.labelSingerName.text			= pMusicInfo.strMusicSinger;

			// The high score is looked up per music group and campaign act type.
			int									highScore			= Singleton<AccountMusicManager>.Instance.GetHighScore(musicGroupKey, campaignActType);
			this.labelHighScore.text			= Localization.Get("Number", highScore);
		}
	}

	public void Clear()
	{
		this.labelSongName.text					= string.Empty;
		this.labelSingerName.text				= string.Empty;
		this.labelHighScore.text				= string.Empty;
		this.textureImage.mainTexture			= null;
	}
}

public class PanelPopupCampaignStageBoss : UIPopupPanel
{
	public GameObject					btnClose;
	public GameObject					btnEnter;

	public UISprite						spriteType;
	public info							cInfo;
	public Animation					aniplay;
	public AudioClip					BossAudioClip;

	public System.Action<int>			eventEnterStage;

	private	int							m_MusicGroupKey;
	private	int							m_StageKey;
	private CommonDefine.StageType			m_StageType;
	private CommonDefine.CampaignActType	m_CampaignActType;


	//애니메이션 파일 이름 리스트
	private static string[] aniActClipName = new string[]{string.Empty
		,string.Empty
		,"CampaignStageSpecial"
		,"CampaignStageShowcace"
		,"CampaignStageFinal"};

	
	void Awake()
	{
		UIEventListener.Get(this.btnClose).onClick					= OnClickFunction;
		UIEventListener.Get(this.btnEnter).onClick					= OnClickFunction;

	}

	protected override void OnIn(bool isFirstCall)
	{
		// The stage type indexes the clip-name table directly, so its int value must be below the
		// table length of five.
		this.aniplay.Play(aniActClipName[((int)this.m_StageType)]);
		// The listener is added on every open so the server reply can fill the view.
		ActionHandlerObject.AddEvent_CampaignMusic(this.OnCampaignMusic);
		this.SetData();
	}
	protected override void OnOut()
	{
		// Closing stops the preview started by SetData or by the server reply.
		MonoSingleton<BGMManager>.Instance.StopMusicPreview();
	}
	void Clear()
	{
		this.cInfo.Clear();
	}


	void SetData()
	{
		// A positive key means the song is already known. Otherwise the stage key is sent to the
		// server and OnCampaignMusic completes the view.
		if(this.m_MusicGroupKey > 0)
		{
			this.cInfo.SetInfoData(this.m_MusicGroupKey, this.m_CampaignActType);
			MonoSingleton<BGMManager>.Instance.PlayMusicPreview(this.m_MusicGroupKey);
		}
		else
		{
			this.cInfo.Clear();
			MonoSingleton<RWebSocketClientManager>.Instance.CampaignMusic(m_StageKey, false);
		}
	}

	void OnCampaignMusic(RCommon.CampaignMusicNotify notify)
	{
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
		{
			// The reply's key is also selected globally, and the Enter button reads it from there
			// later.
			this.m_MusicGroupKey						= notify.RefreshStage.MusicGroupKey;
			Singleton<GlobalData>.Instance.SelectMusicGroup(this.m_MusicGroupKey);
			this.cInfo.SetInfoData(this.m_MusicGroupKey, this.m_CampaignActType);
			// pv 음악을 재생한다.
			MonoSingleton<BGMManager>.Instance.PlayMusicPreview(this.m_MusicGroupKey);
		}
	}
			
	void OpenCampaignStageInfo(int musicGroupKey)
	{
		PanelPopupCampaignStageInfo					panelpopupCampaignStageInfo						= MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStageInfo>("PanelPopupCampaignStageInfo");
		// The stage-info popup receives the group, stage and act type before it is played.
		panelpopupCampaignStageInfo.SetMusicGroupKey								= musicGroupKey;
		panelpopupCampaignStageInfo.SetStageKey										= this.m_StageKey;
		panelpopupCampaignStageInfo.SetCampaignActType								= this.m_CampaignActType;
		UIPopupPanelManager.PlayPopup((UIPopupPanel)panelpopupCampaignStageInfo);
	}
	void OnClickFunction(GameObject go)
	{
		if(go == this.btnClose)
		{
			this.Out();
		}
		else if(go == this.btnEnter)
		{
			this.Out();
			// Out runs before the stage-info popup opens. The key comes from GlobalData, which
			// both SetMusicGroupKey and OnCampaignMusic update.
			this.OpenCampaignStageInfo(Singleton<GlobalData>.Instance.SelectMusicGroupKey);

		}
	}

	/// <summary>
	/// Besides storing the key, this setter also selects the group globally.
	/// </summary>
	public int SetMusicGroupKey
	{
		set
		{
			this.m_MusicGroupKey					= value;
			Singleton<GlobalData>.Instance.SelectMusicGroup(value);
		}
	}

	public int SetStageKey
	{
		set
		{
			this.m_StageKey							= value;
		}
	}

	public CommonDefine.CampaignActType SetCampaignActType
	{
		set
		{
			this.m_CampaignActType					= value;
		}
	}

	public CommonDefine.StageType SetCampaignStageType
	{
		set
		{
			this.m_StageType						= value;
		}
	}
}
