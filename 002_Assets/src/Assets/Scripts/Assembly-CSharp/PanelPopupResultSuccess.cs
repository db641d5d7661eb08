/*
 * Shows the stage-clear result, including music info, stars, each character's experience gain and
 * a stage report that the player can toggle to. SetData stores the game data and the before and
 * after character arrays, and OnIn reads them to fill the child panels, so SetData must come
 * first. The buttons lead to main menu, next stage or shop through the public Action fields, and
 * each route closes the panel with OutNow. Main menu and next stage first pass through
 * CheckUnlockData, which can show a song-unlock popup. Subclasses can replace the hooks marked
 * virtual.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using ZenvoNia.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PanelPopupResultSuccess : UIPopupPanel
{
    public PanelPopupResultSuccessMusicInfo panelPopupResultSuccessMusicInfo;
    public PanelPopupResultSuccessStar panelPopupResultSuccessStar;
    public PanelPopupResultSuccessCharacter[] panelPopupResultSuccessCharacter;
    public PanelPopupResultSuccessStageReport panelPopupResultSuccessStageReport;
    public GameObject goSRankEffect;
    public AudioClip expUpAudioClip;
    public GameObject objcharacterData;
    public GameObject btnMainmenu;
    public GameObject btnShop;
    public GameObject btnNextStage;
    public GameObject btnCharacterData;
    public GameObject btnStageReport;
    /// <summary>
    /// Each Action is raised through SafeInvoke just before OutNow; eventNextStage carries the mode
    /// to play next.
    /// </summary>
    public Action eventMainmenu;
    public Action eventReward;
    public Action<RCommon.eGameMode> eventNextStage;
    public Action eventShopGacha;
    /// <summary>
    /// Seconds OnIn waits before playing the exp-up sound.
    /// </summary>
    public float levelUpAudioDelay = 2f;
    protected GameData gameData;
    protected AccountGameCharacter[] m_curGameCharacters;
    protected AccountGameCharacter[] m_beforeGameCharacters;
    private void Awake()
    {
        this.OnAwake();
    }
    protected virtual void OnAwake()
    {
        if (this.btnMainmenu != null)
        {
            UIEventListener.Get(this.btnMainmenu).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        }
        if (this.btnNextStage != null)
        {
            UIEventListener.Get(this.btnNextStage).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        }
        if (this.btnCharacterData != null)
        {
            UIEventListener.Get(this.btnCharacterData).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        }
        if (this.btnStageReport != null)
        {
            UIEventListener.Get(this.btnStageReport).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        }
        if (this.btnShop != null)
        {
            UIEventListener.Get(this.btnShop).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        }
    }
    protected override void OnIn(bool isFirstCall)
    {
        if (this.panelPopupResultSuccessMusicInfo != null)
        {
            this.panelPopupResultSuccessMusicInfo.SetData(this.gameData);
        }
        if (this.btnCharacterData != null)
        {
            // Because btnStageReport is a Unity object, the negation is true only when it is
            // missing, so the character-data button is hidden whenever a stage report button
            // exists.
            this.btnCharacterData.SetActive(!this.btnStageReport);
        }
        if (this.btnStageReport != null)
        {
            this.btnStageReport.SetActive(true);
        }
        if (this.panelPopupResultSuccessStageReport != null)
        {
            this.panelPopupResultSuccessStageReport.SetData(this.gameData);
        }
        if (this.panelPopupResultSuccessStageReport != null)
        {
            // The report is filled in but kept hidden until the player asks for it.
            this.panelPopupResultSuccessStageReport.ShowOut();
        }
        if (this.panelPopupResultSuccessStar != null)
        {
            this.panelPopupResultSuccessStar.SetData(this.gameData.starCount.Int);
        }
        int num = this.panelPopupResultSuccessCharacter.Length;
        int num2 = 0;
        // Finds the largest experience gain among the characters, e.g. gains 0, 120 and 80 give
        // 120. Both account arrays are indexed by the panel count, so they must be at least that
        // long.
        for (int i = 0; i < this.panelPopupResultSuccessCharacter.Length; i++)
        {
            if (num2 < this.m_curGameCharacters[i].TotalExp - this.m_beforeGameCharacters[i].TotalExp)
            {
                num2 = this.m_curGameCharacters[i].TotalExp - this.m_beforeGameCharacters[i].TotalExp;
            }
        }
        for (int j = 0; j < num; j++)
        {
            // characterDie holds the indexes of characters that died, and their panels use the
            // gray shader.
            bool isDie = this.gameData.characterDie.Contains((ObscuredInt)j);
            if (this.gameData.characterScore.ContainsKey(j))
            {
                // A character with no score entry is shown with a score of 0; the largest gain is
                // passed along for characters whose own gain is zero.
                this.panelPopupResultSuccessCharacter[j].SetData(this.m_beforeGameCharacters[j], this.m_curGameCharacters[j], this.gameData.characterScore[j].Int, isDie, num2);
            }
            else
            {
                this.panelPopupResultSuccessCharacter[j].SetData(this.m_beforeGameCharacters[j], this.m_curGameCharacters[j], 0, isDie, num2);
            }
        }
        base.StartCoroutine(this.PlayExpUpAudio());
    }
    public virtual void SetData(GameData data, AccountGameCharacter[] curGameCharacters, AccountGameCharacter[] beforeGameCharacters, BaseNotify notify = null)
    {
        this.gameData = data;
        this.m_curGameCharacters = curGameCharacters;
        this.m_beforeGameCharacters = beforeGameCharacters;
    }
    protected virtual void OnClickFunction(GameObject go)
    {
        if (go == this.btnMainmenu)
        {
            this.CheckUnlockData(delegate
            {
                this.OnEventJumpSingleRanking();
            }, delegate
            {
                this.OnEventMainMenu();
            });
        }
        else if (go == this.btnNextStage)
        {
            this.CheckUnlockData(delegate
            {
                this.OnEventJumpSingleRanking();
            }, delegate
            {
                this.OnEventNextStage();
            });
        }
        else if (go == this.btnStageReport)
        {
            // The report opens only after the first character's exp animation has finished.
            if (this.panelPopupResultSuccessCharacter[0].IsGetExpAni)
            {
                this.StageReport();
            }
        }
        else if (go == this.btnCharacterData)
        {
            this.CharacterReport();
        }
        else if (go == this.btnShop)
        {
            Utility.SafeInvoke(this.eventShopGacha);
            base.OutNow();
        }
    }
    protected void StageReport()
    {
        // Swaps the two toggle buttons, hides the character block and plays the report.
        this.btnStageReport.SetActive(!this.btnCharacterData);
        this.btnCharacterData.SetActive(true);
        this.objcharacterData.SetActive(false);
        this.panelPopupResultSuccessStageReport.Play();
    }
    protected void CharacterReport()
    {
        // Reverse of StageReport: shows the character block again and hides the report.
        this.btnCharacterData.SetActive(!this.btnStageReport);
        this.btnStageReport.SetActive(true);
        this.objcharacterData.SetActive(true);
        this.panelPopupResultSuccessStageReport.ShowOut();
    }
    protected virtual void CheckUnlockData(Action yes, Action no)
    {
        int[] newUnlockedMusics = Singleton<AccountMusicManager>.Instance.GetNewUnlockedMusics();
        if (newUnlockedMusics != null && newUnlockedMusics.Length > 0)
        {
            PanelPopupCampaignSongUnlock panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignSongUnlock>("PanelPopupCampaignSongUnlock");
            // The unlock popup receives both callbacks, so it decides whether yes or no runs.
            // Without new unlocks, no runs immediately.
            panel.SetData(newUnlockedMusics, yes, no);
            UIPopupPanelManager.PlayPopup(panel);
            int i = 0;
            int num = newUnlockedMusics.Length;
            while (i < num)
            {
                BaseCommon.BaseMusic_Group musicGroup = MonoSingleton<XtsDataManager>.Instance.GetMusicGroup(newUnlockedMusics[i]);
                if (musicGroup != null)
                {
                    // Songs whose group SongFlagInfo is 2 are not saved with a new-song flag.
                    if (musicGroup.SongFlagInfo != 2)
                    {
                        Singleton<LocalData>.Instance.SaveNewSongFlag(newUnlockedMusics[i]);
                    }
                }
                i++;
            }
        }
        else
        {
            Utility.SafeInvoke(no);
        }
    }
    protected virtual void OnEventJumpSingleRanking()
    {
        // Reuses eventNextStage to send the player into single ranking mode instead of the current
        // mode.
        Utility.SafeInvoke<RCommon.eGameMode>(this.eventNextStage, RCommon.eGameMode.SingleRankingMode);
        base.OutNow();
    }
    protected virtual void OnEventMainMenu()
    {
        Utility.SafeInvoke(this.eventMainmenu);
        base.OutNow();
    }
    protected virtual void OnEventNextStage()
    {
        // Continues in whatever game mode is currently set globally.
        Utility.SafeInvoke<RCommon.eGameMode>(this.eventNextStage, Singleton<GlobalData>.Instance.GameMode);
        base.OutNow();
    }
    private IEnumerator PlayExpUpAudio()
    {
        yield return new WaitForSeconds(this.levelUpAudioDelay);
        MonoSingleton<AudioManager>.Instance.PlayAudioClip(this.expUpAudioClip);
    }
}
