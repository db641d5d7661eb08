/*
 * Success result popup for ranking and daily challenge play. SetData stores the game data, the
 * challenge notify and both character snapshots, shows the song's recommended star, turns on the
 * S-rank effect, and fills the stage report before hiding it. OnClickFunction routes the buttons.
 * After a rank-up without all-die, the navigation buttons open the new-record viewer and move
 * their action into its eventOut; otherwise the actions run directly.
 */
using UnityEngine;
using RCommon;

public class PanelPopupScoreRankingResultSuccess : PanelPopupResultSuccess {

    public UILabel labelMusicRecommendScore;
    public GameObject btnEncore;

    public System.Action<eGameMode> eventEcore = null;

    protected DailyChallengeLeaveNotify m_challengeNotify;


    protected override void OnAwake()
    {
        base.OnAwake();
        if (btnEncore != null)
        {
            UIEventListener.Get(btnEncore).onClick = OnClickFunction;
        }
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);

    }

    public override void SetData(GameData data, AccountGameCharacter[] curGameCharacters, AccountGameCharacter[] beforeGameCharacters, ZenvoNia.Common.BaseNotify notify = null)
    {
        gameData = data;
        // A direct cast, so a notify of another BaseNotify type throws, while null stays null.
        m_challengeNotify = (DailyChallengeLeaveNotify)notify;
        m_curGameCharacters = curGameCharacters;
        m_beforeGameCharacters = beforeGameCharacters;


        //추천곡 레벨셋팅
        int Recomendstar = 0;
        XtsDataManager.MusicInfo tmp;
        // If the music key is not found, the label keeps its previous text.
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out tmp))
        {
            Recomendstar = (int)tmp.iRecommandStar;
            labelMusicRecommendScore.text = Recomendstar.ToString();
        }

        
        goSRankEffect.SetActive(true);

        // The report is filled and then hidden, so it already holds this game's counts when it is
        // activated later.
        if (panelPopupResultSuccessStageReport != null)
        {
            panelPopupResultSuccessStageReport.SetData(gameData);
        }
        if (panelPopupResultSuccessStageReport != null)
        {
            panelPopupResultSuccessStageReport.ShowOut();
        }
    }

    protected override void OnClickFunction( GameObject obj)
    {
        // In the new-record case, main menu, next stage and encore hand their action to the
        // viewer's eventOut, play the viewer and close this popup at once. The report and
        // character buttons return early, so the viewer is fetched and filled but not shown.
        // Encore always reports DailyChallengeMode.
        if (gameData.isRankUp.ToBoolean() && !gameData.isAllDie.ToBoolean())
        {
            //새로운 기록입니다.
            UIPopupPanel newRecord = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNewRecordRankViewer>("PanelPopupNewRecordDaily");
            newRecord.GetComponent<PanelPopupNewRecordRankViewer>().SetData(m_challengeNotify);

            if (obj == btnMainmenu)
            {
                newRecord.eventOut = ()=>{OnEventMainMenu();};
            }
            else if (obj == btnNextStage)
            {
                newRecord.eventOut = () => { OnEventNextStage(); };
            }
            else if (obj == btnEncore)
            {
                newRecord.eventOut = () => { Utility.SafeInvoke(eventEcore, eGameMode.DailyChallengeMode); };
            }
            else if(obj == btnStageReport)
            {
                StageReport();
                return ;
            }

            else if (obj == btnCharacterData)
            {
                CharacterReport();
                return ;

            }

            UIPopupPanelManager.PlayPopup(newRecord);
            OutNow();
        }
        else if (obj == btnMainmenu)
        {
            // Outside the new-record case, the navigation buttons act and then close this popup
            // with OutNow, while the report and character buttons keep it open.
            OnEventMainMenu();
            OutNow();

        }
        else if (obj == btnNextStage)
        {
            OnEventNextStage();
            OutNow();
        }
        else if (obj == btnEncore)
        {
            Utility.SafeInvoke(eventEcore, eGameMode.DailyChallengeMode);
            OutNow();
        }
        else if (obj == btnStageReport)
        {
            StageReport();
        }
        else if (obj == btnCharacterData)
        {
            CharacterReport();

        }
    }


}
