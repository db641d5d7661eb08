/*
 * Drives the campaign stage song selection popup, where a stage's song comes from a server roll
 * shown as a slot machine spin. On entry, a stage that already has a song shows that song at once.
 * Otherwise the popup asks the server for a roll; the server's CampaignMusic notification starts
 * the spin, and the slot machine's eventMusicRandomSelect callback reveals the chosen song and
 * plays its preview. A retry requests a new roll if the player can afford the slot machine cost.
 * The chosen key is also written to GlobalData, and the Enter button and the tutorial click read
 * it from there when opening the stage info popup.
 */
using UnityEngine;

[System.Serializable]
public class info
{
    public UITexture textureImage;
    public UILabel labelSongName;
    public UILabel labelSingerName;
    public UILabel labelHighScore;

    public void Clear()
    {
        textureImage.mainTexture = null;
        labelSongName.text = string.Empty;
        labelSingerName.text = string.Empty;
        labelHighScore.text = string.Empty;            
    }

    /// <summary>
    /// Looks the song up by group key at the difficulty currently held in GlobalData. When no match
    /// exists, nothing changes, so the widgets keep their earlier values.
    /// </summary>
    public void SetInfoData(int musicGroupKey, CommonDefine.CampaignActType campaignActType)
    {
        XtsDataManager.MusicInfo info;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out info))
        {
            textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(info.strMusicCoverAsset);
            labelSongName.text = info.strMusicName;
            labelSingerName.text = info.strMusicSinger;
            // The high score is kept per group key and campaign act type, and is formatted through
            // the "Number" localization key.
            int highScore = Singleton<AccountMusicManager>.Instance.GetHighScore(musicGroupKey, campaignActType);
            labelHighScore.text = Localization.Get("Number", highScore);
        }
    }
}

public class PanelPopupCampaignStageSelect : UIPopupPanel
{
    public GameObject btnClose;
    public GameObject btnEnter;
    public GameObject btnRetry;
    public GameObject btnGold;
    public UILabel labelRetryCost;
    public UISprite sprRetryCostType;
    public UISprite sprRestryCostTypeMyValue;
    public UILabel labelGold;
    public UILabel labelStageName;

	public System.Action<int> eventEnterStage;
	
	public info cInfo;

    public PanelCampaignStageSelectSlotMachineAlbum slotMachine;
    public GameObject objInfo;
    public GameObject objMusicChoice;
    public AudioClip spinAudioClip;

	private int m_MusicGroupKey;
	/// <summary>
	/// Write-only. Besides storing the key, it records the selection in GlobalData, where Enter and
	/// the tutorial handler read it back.
	/// </summary>
	public int SetMusicGroupKey { 
		set 
		{
			m_MusicGroupKey = value;
			Singleton<GlobalData>.Instance.SelectMusicGroup(value);
		}
	}
    private int m_StageKey;
    public int SetStageKey { set { m_StageKey = value; } }
    private CommonDefine.CampaignActType m_CampaignActType;
    public CommonDefine.CampaignActType SetCampaignActType { set { m_CampaignActType = value; } }

    private BaseCommon.BaseStage m_baseStage;

    private void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnEnter).onClick = OnClickFunction;
        UIEventListener.Get(btnRetry).onClick = OnClickFunction;
        UIEventListener.Get(btnGold).onClick = OnClickFunction;
    }

    private void Start()
    {       
        // The slot machine reports the song it lands on through this callback.
        slotMachine.eventMusicRandomSelect = EventMusicSelect;
    }
    
    private void OnEnable()
    {
        Singleton<AccountManager>.Instance.eventChangeGold += RefreshGold;
        // Tutorial clicks are listened to only while LocalData does not mark all tutorials
        // complete.
        if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) == false)
        {
            MonoSingleton<TutorialManager>.Instance.eventTutoClick += OnTutoClickFunction;
        }        
    }    

    private void OnDisable()
    {
        Singleton<AccountManager>.Instance.eventChangeGold -= RefreshGold;
        if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
        {
            MonoSingleton<TutorialManager>.Instance.eventTutoClick -= OnTutoClickFunction;
        }        
    }    

    protected override void OnIn(bool isFirstCall)
    {
        // Registers the handler for the server's campaign music notification, which starts the
        // spin.
        ActionHandlerObject.AddEvent_CampaignMusic(OnCampaignMusic);

        RefreshGold();
        SetData();
    }

    protected override void OnFocus()
    {
        RefreshGold();
    }

    protected override void OnOut()
    {
        slotMachine.Clear();
    }

    private void SetData()
    {
        int money;
        int moneyType;
        MonoSingleton<XtsDataManager>.Instance.GetCampaignSlotMachineMoney(out moneyType, out money);
        // The retry cost and its currency icon come from the slot machine money setting; moneyType
        // indexes STORE_MONEY directly.
        labelRetryCost.text = string.Format("{0}", money);
        sprRetryCostType.spriteName = CommonDefine.STORE_MONEY[moneyType];

        if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_StageKey, out m_baseStage))
        {
            labelStageName.text = m_baseStage.StageDescDetail;
        }
        else
        {
            labelStageName.text = string.Empty;
        }
        
        // A key above 0 means a song is already chosen, so it is shown without a new roll; 0 or
        // less starts a roll. A tutorial at TOUR_SONG_SELECT is re-set to that step when the song
        // is shown, or moved to TOUR_SONG_SELECT_WAIT while a roll is pending.
        if (m_MusicGroupKey > 0)
        {
            SlotMachineStop();


            if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) == false &&
                MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.TOUR_SONG_SELECT)
            {
                MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_SONG_SELECT);
            }
        }
        else
        {
            OnSlotMachinePlay();
            if (Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete) == false &&
                MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.TOUR_SONG_SELECT)
            {
                MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_SONG_SELECT_WAIT);
            }
        }
    }

    private void SlotMachineStop()
    {
        btnClose.SetActive(true);
        objInfo.SetActive(true);
        objMusicChoice.SetActive(false);
        MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_StageKey, out m_baseStage);
        // Passes the stage's song group and the already chosen key to the slot machine, so it
        // shows the result without a spin request.
        slotMachine.StopSelectMusic(m_baseStage.StageMusicGroupKey, m_MusicGroupKey);
        
        cInfo.SetInfoData(m_MusicGroupKey, m_CampaignActType);        
        MonoSingleton<BGMManager>.Instance.PlayMusicPreview(m_MusicGroupKey);
    }

    private void OnSlotMachinePlay()
    {
        btnClose.SetActive(false);
        objInfo.SetActive(false);
        objMusicChoice.SetActive(true);

        // false marks a first roll; OnMusicRetry sends true. The server reply arrives in
        // OnCampaignMusic.
        MonoSingleton<RWebSocketClientManager>.Instance.CampaignMusic(m_StageKey, false);
    }

    private void OnMusicRetry()
    {
        int money;
        int moneyType;
        MonoSingleton<XtsDataManager>.Instance.GetCampaignSlotMachineMoney(out moneyType, out money);
        // Checks the balance against the same cost shown in labelRetryCost. Close stays hidden
        // until EventMusicSelect shows it again after the spin.
        if (Singleton<AccountManager>.Instance.IsBuyPossible((CommonDefine.MoneyType)moneyType, money))
        {
            btnClose.SetActive(false);
            MonoSingleton<RWebSocketClientManager>.Instance.CampaignMusic(m_StageKey, true);
        }
        else
        {
            // Not enough currency: opens a message box with GoShop as its action.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel,GoShop, null);
        }
    }

    private void RefreshGold()
    {        
        int money;
        int moneyType;
        MonoSingleton<XtsDataManager>.Instance.GetCampaignSlotMachineMoney(out moneyType, out money);
        // Only the currency type from the slot machine setting is used; the amount is overwritten
        // with the player's balance in that currency. This runs on entry, on focus and on every
        // gold change while enabled.
        money = Singleton<AccountManager>.Instance.GetMoneyValue((CommonDefine.UseType)moneyType);
        labelGold.text = Localization.Get("Number", money);
    }

    private void EventMusicSelect(int musicKey)
    {
        btnClose.SetActive(true);
        objInfo.SetActive(true);
        objMusicChoice.SetActive(false);

        // The setter also records the key in GlobalData for the stage info popup.
        SetMusicGroupKey = musicKey;
        cInfo.SetInfoData(m_MusicGroupKey, m_CampaignActType);

        MonoSingleton<BGMManager>.Instance.PlayMusicPreview(m_MusicGroupKey);
    }

    private void OnCampaignMusic(RCommon.CampaignMusicNotify notify)
    {
        // Only a successful notification has an effect. The running preview stops, the new key is
        // stored, the info panel is hidden, and PlayLoop gets the stage's song group and the
        // chosen key, with the spin sound.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            
            MonoSingleton<BGMManager>.Instance.StopMusicPreview();

            SetMusicGroupKey = notify.RefreshStage.MusicGroupKey;

            objInfo.SetActive(false);
            objMusicChoice.SetActive(true);
            if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(m_StageKey, out m_baseStage))
            {
                slotMachine.PlayLoop(m_baseStage.StageMusicGroupKey, m_MusicGroupKey);
                MonoSingleton<AudioManager>.Instance.PlayAudioClip(spinAudioClip);
            }
        }
    }

    private void GoShop()
    {
        PanelPopupStore storePanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        storePanel.SetStoreType = CommonDefine.StoreMenuType.GameMoney;

        UIPopupPanelManager.PlayPopup(storePanel, true);
    }

    private void OpenShop(CommonDefine.StoreMenuType storeType)
    {
        PanelPopupStore storePanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        storePanel.SetStoreType = storeType;
        // Unlike GoShop, this calls OutNow on the store panel before playing it.
        storePanel.OutNow();
        UIPopupPanelManager.PlayPopup(storePanel, true);
    }

    private void OpenCampaignStageInfo(int musicGroupKey)
    {
        var toScene = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStageInfo>("PanelPopupCampaignStageInfo");
        toScene.SetMusicGroupKey = musicGroupKey;
        toScene.SetStageKey = m_StageKey;
        toScene.SetCampaignActType = m_CampaignActType;
        UIPopupPanelManager.PlayPopup(toScene, true);
    }

    #region Tutorial
    private void OnTutoClickFunction()
    {
		// Same steps as Enter, then the handler unsubscribes itself, so the tutorial click acts
		// only once.
		Out();
        OpenCampaignStageInfo(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
        MonoSingleton<TutorialManager>.Instance.eventTutoClick -= OnTutoClickFunction;
    }
    #endregion

    private void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            // Close stops the preview; Enter leaves it playing.
            MonoSingleton<BGMManager>.Instance.StopMusicPreview();
            Out();
        }
		else if(go == btnEnter)
        {
			// This popup goes out before stage info opens; the key passed on is the one GlobalData
			// holds from the last SetMusicGroupKey assignment.
			Out();
            OpenCampaignStageInfo(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
        }
        else if (go == btnRetry)
        {
            OnMusicRetry();
        }
        else if (go == btnGold)
        {
            OpenShop(CommonDefine.StoreMenuType.GameMoney);
        }
    }
}
