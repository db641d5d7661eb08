/*
 * Shows the info popup for one campaign stage and starts play at a chosen difficulty. Callers
 * store the music group, stage and act type in GlobalData through the write-only setters, and OnIn
 * then builds the view from those selections: the stage details, an optional soul reward slot, and
 * the play buttons that match the act type. A play button resolves the song for that difficulty,
 * records it and the campaign game mode in GlobalData, closes this popup and opens the stage-play
 * popup. While the tutorial is unfinished, the tutorial's difficulty event drives the same click
 * path.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupCampaignStageInfo : UIPopupPanel
{
    public PanelPopupCampaignStageInfoInfo stageinfo;
    public UIObjectSlotSoulReward uiobjectSlotSoulReward;

    public GameObject btnClose;
    public GameObject btnPlayEasy;
    public GameObject btnPlayNormal;
    public GameObject btnPlayPro;
    public GameObject btnPlayHard;

    /// <summary>
    /// Filled by SetData from the selected stage key, and used only to find the stage's reward item
    /// group.
    /// </summary>
    private BaseCommon.BaseStage m_baseStage;

    /// <summary>
    /// Write-only setters that forward to GlobalData. SetData reads these selections back, so they
    /// must be set before the popup is shown.
    /// </summary>
    public int SetMusicGroupKey
    {
        set
        {
            Singleton<GlobalData>.Instance.SelectMusicGroup(value);
        }
    }
    public int SetStageKey
    {
        set
        {
            Singleton<GlobalData>.Instance.SelectStage(value);
        }
    }
    public CommonDefine.CampaignActType SetCampaignActType
    {
        set
        {
            Singleton<GlobalData>.Instance.SelectActType(value);
        }
    }


    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnPlayEasy).onClick = OnClickFunction;
        UIEventListener.Get(btnPlayNormal).onClick = OnClickFunction;
        UIEventListener.Get(btnPlayPro).onClick = OnClickFunction;
        UIEventListener.Get(btnPlayHard).onClick = OnClickFunction;
    }

    /// <summary>
    /// The handler is subscribed only while the tutorial is incomplete, so the tutorial event
    /// reaches this popup only during that phase.
    /// </summary>
    void OnEnable()
    {
        if(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
        {
            MonoSingleton<TutorialManager>.Instance.eventDifficultClick += OnTutoDifficultClickFunction;
        }
    }

    /// <summary>
    /// The handler is removed whenever Instance_noneCreate is not null. If it was never added,
    /// removing it from the event has no effect.
    /// </summary>
    void OnDisable()
    {
        if(MonoSingleton<TutorialManager>.Instance_noneCreate != null)
        {
            MonoSingleton<TutorialManager>.Instance.eventDifficultClick -= OnTutoDifficultClickFunction;
        }
    }

    protected override void OnIn(bool isFirstCall)
    {
        SetData();

        if(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
        {
            // The tutorial is re-applied only if it is already waiting at the difficulty-select
            // step.
            if(MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.TOUR_DIFFICULT_SELECT)
            {
                MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_DIFFICULT_SELECT);
            }
        }
    }

    protected override void OnOut()
    {
        // Closing the popup stops any music preview that is playing.
        MonoSingleton<BGMManager>.Instance.StopMusicPreview();
    }

    void SetData()
    {
        stageinfo.SetData(Singleton<GlobalData>.Instance.SelectMusicGroupKey, Singleton<GlobalData>.Instance.SelectStageKey, Singleton<GlobalData>.Instance.SelectCampaignActType);
        MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out m_baseStage);

        List<XtsDataManager.StageRewardInfo> rewardList;
        MonoSingleton<XtsDataManager>.Instance.TryGetStageRewardInfo(m_baseStage.RewardItemKey, out rewardList);
        // Only the first reward of type GameCharacterSoul is shown. If the stage has none, the
        // reward slot is hidden.
        XtsDataManager.StageRewardInfo data = rewardList.Find(p => p.rewardType == CommonDefine.RewardType.GameCharacterSoul);
        if(data != null)
        {
            uiobjectSlotSoulReward.SetData(data.rewardTypeValue);
        }
        else
        {
            uiobjectSlotSoulReward.gameObject.SetActive(false);
        }

        // Normal shows the Easy and Normal buttons, Hard shows only Hard, and Pro shows only Pro.
        // Any other act type leaves the buttons as they were.
        switch(Singleton<GlobalData>.Instance.SelectCampaignActType)
        {
            case CommonDefine.CampaignActType.Normal:
                btnPlayEasy.gameObject.SetActive(true);
                btnPlayNormal.gameObject.SetActive(true);
                btnPlayHard.gameObject.SetActive(false);
                btnPlayPro.gameObject.SetActive(false);
                break;
            case CommonDefine.CampaignActType.Hard:
                btnPlayEasy.gameObject.SetActive(false);
                btnPlayNormal.gameObject.SetActive(false);
                btnPlayPro.gameObject.SetActive(false);
                btnPlayHard.gameObject.SetActive(true);
                break;
            case CommonDefine.CampaignActType.Pro:
                btnPlayPro.gameObject.SetActive(true);
                btnPlayEasy.gameObject.SetActive(false);
                btnPlayNormal.gameObject.SetActive(false);
                btnPlayHard.gameObject.SetActive(false);
                break;
        }
    }

    void OpenStagePlayPopup(int musickey)
    {
        // The chosen song and the game mode are written to GlobalData before this popup closes and
        // the stage-play popup is played.
        Singleton<GlobalData>.Instance.SelectMusic(musickey);
        Singleton<GlobalData>.Instance.SetGameMode(RCommon.eGameMode.CampaignMode);

        this.Out();

        PanelPopupCampaignStagePlay popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStagePlay>("PanelPopupCampaignStagePlay");
        UIPopupPanelManager.PlayPopup(popup);
    }

    /// <summary>
    /// Routes the tutorial's choice through the same handler as a real button press. Easy maps to
    /// the Easy button and anything else to Normal, and both paths then advance the tutorial to
    /// TOUR_PLAY.
    /// </summary>
    void OnTutoDifficultClickFunction(bool isEasy)
    {
        if(isEasy)
        {
            this.OnClickFunction(this.btnPlayEasy);
            MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_PLAY);
        }
        else
        {
            this.OnClickFunction(this.btnPlayNormal);
            MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.TOUR_PLAY);
        }
    }

    /// <summary>
    /// Identifies the sender by comparing it with the button references. Each play button looks up
    /// the music key for the selected group at its own difficulty.
    /// </summary>
    void OnClickFunction(GameObject go)
    {
        if(go == btnClose)
        {
            Out();
        }
        else if(go == btnPlayEasy)
        {
            int musicKey = MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(Singleton<GlobalData>.Instance.SelectMusicGroupKey, CommonDefine.SongDifficult.Easy);
            OpenStagePlayPopup(musicKey);
        }
        else if(go == btnPlayNormal)
        {
            int musicKey = MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(Singleton<GlobalData>.Instance.SelectMusicGroupKey, CommonDefine.SongDifficult.Normal);
            OpenStagePlayPopup(musicKey);
        }
        else if(go == btnPlayHard)
        {
            int musicKey = MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(Singleton<GlobalData>.Instance.SelectMusicGroupKey, CommonDefine.SongDifficult.Hard);
            OpenStagePlayPopup(musicKey);
        }
        else if(go == btnPlayPro)
        {
            int musicKey = MonoSingleton<XtsDataManager>.Instance.TryGetMusicKeyForGroupKey(Singleton<GlobalData>.Instance.SelectMusicGroupKey, CommonDefine.SongDifficult.Pro);
            OpenStagePlayPopup(musicKey);
        }
    }
}
