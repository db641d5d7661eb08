/*
 * Shows the single-ranking success result on top of the shared success popup. SetData keeps the
 * game data, the leave notify and the character arrays, and turns on the S-rank effect. When the
 * rank rose and not every character died, a navigation click opens a new-record viewer with the
 * notify, stores the chosen action in the viewer's eventOut and closes this panel at once.
 * Otherwise the action runs directly. In that case next stage or encore fall back to the main menu
 * once the reset timer has run out.
 */
using RCommon;
using UnityEngine;

public class PanelPopupSingleRankingResultSuccess : PanelPopupResultSuccess
{
    public GameObject btnEncore;

    public GameObject objRecommandApplied;

    /// <summary>
    /// Raised through Utility.SafeInvoke with SingleRankingMode when encore is chosen, either
    /// directly or after the viewer closes.
    /// </summary>
    public System.Action<RCommon.eGameMode> eventEcore;

    protected SingleLeaveNotify m_singleNotify;

    protected override void OnAwake()
    {
        base.OnAwake();

        if (btnEncore != null)
            UIEventListener.Get(btnEncore).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
    }

    public override void SetData(GameData data, AccountGameCharacter[] curGameCharacters, AccountGameCharacter[] beforeGameCharacters, ZenvoNia.Common.BaseNotify notify = null)
    {
        gameData = data;
        // This is a direct cast. A null notify stays null, but any BaseNotify that is not a
        // SingleLeaveNotify throws InvalidCastException here.
        m_singleNotify = (SingleLeaveNotify)notify;

        m_curGameCharacters    = curGameCharacters;
        m_beforeGameCharacters = beforeGameCharacters;

	    goSRankEffect.SetActive( true );
    }

    protected override void OnClickFunction(GameObject obj)
	{
        if (gameData.isRankUp.ToBoolean() && !gameData.isAllDie.ToBoolean())
        {
            UIPopupPanel panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNewRecordRankViewer>("PanelPopupNewRecordRanker");
            panel.GetComponent<PanelPopupNewRecordRankViewer>().SetData(m_singleNotify);

            if (obj == btnMainmenu)
            {
                // The action is stored, not run, so it fires only when the viewer closes.
                panel.eventOut = () =>
                {
                    OnEventMainMenu();
                };
            }

            else if (obj == btnNextStage)
            {
                panel.eventOut = () =>
                {
                    OnEventNextStage();
                };
            }

            else if (obj == btnEncore)
            {
                panel.eventOut = () =>
                {
                    Utility.SafeInvoke(eventEcore, RCommon.eGameMode.SingleRankingMode);
                };
            }

            //リザルトレポートボタンが押された場合
            else if (obj == btnStageReport)
            {
                // Reports wait until the first character's exp animation flag is set. Until then
                // the click does nothing, and the viewer fetched above is never played.
                if (!panelPopupResultSuccessCharacter[0].IsGetExpAni)
                {
                    return;
                }
                StageReport();
                return;
            }

            //キャラクター成長報告書
            else if (obj == btnCharacterData)
            {
                CharacterReport();
                return;
            }

            UIPopupPanelManager.PlayPopup(panel);
            OutNow();
            return;
        }

        // 通常クリア時処理
        if (obj == btnMainmenu)
        {
            OnEventMainMenu();
            OutNow();
        }

        else if (obj == btnNextStage)
        {
            // This is the remaining time on the single-ranking reset timer. For example, 0 sends
            // the player to the main menu, while 30 continues to the next stage.
            int time = MonoSingleton<Timer>.Instance.GetTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);
            if (time <= 0)
            {
                OnEventMainMenu();
                OutNow();
            }
            else
            {
                OnEventNextStage();
                OutNow();
            }
        }

        else if (obj == btnEncore)
        {
            int time = MonoSingleton<Timer>.Instance.GetTime(Timer.TIME_TYPE.SINGLERANK_RESET_REMAIN);
            if (time <= 0)
            {
                OnEventMainMenu();
                OutNow();
            }
            else
            {
                Utility.SafeInvoke(eventEcore, RCommon.eGameMode.SingleRankingMode);
                OutNow();
            }
        }

        //リザルトレポートボタンが押された場合
        else if (obj == btnStageReport)
        {
            if (!panelPopupResultSuccessCharacter[0].IsGetExpAni)
            {
                return;
            }
            // Report paths never call OutNow, so this panel stays open.
            StageReport();
        }

        //キャラクター成長報告書
        else if (obj == btnCharacterData)
        {
            CharacterReport();
        }
    }
}
