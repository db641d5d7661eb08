/*
 * Handles the in-game pause popup: continue resumes play, main menu leaves the game unless a
 * tutorial is running, and a help button opens the in-game tutorial panel.
 */
using UnityEngine;

public class PanelPopupPause : UIPopupPanel
{
    public GameObject btnContinue;
    public GameObject btnMainmenu;
    public GameObject btnTuto;

    private bool isTuto;

    protected override void OnIn(bool isFirstCall)
    {
        // Caches the tutorial flag each time the popup opens, so the main-menu check uses the
        // value from when the pause began.
        isTuto = Singleton<GlobalData>.Instance.IsTutoPlay;
    }


    void Awake()
    {

        UIEventListener.Get(btnContinue).onClick = OnClickFunction;
        UIEventListener.Get(btnMainmenu).onClick = OnClickFunction;
        UIEventListener.Get(btnTuto).onClick = OnClickFunction;

    }



    void OnClickFunction(GameObject go)
	{
        if(go == btnContinue)
        {
            Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Continue);
            Out();
        }
        else if (go == btnMainmenu)
        {
            // During a tutorial the game is not left and the popup stays open; a two-second notice
            // is shown instead.
            if (!isTuto)
            {
                Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Leave);
                Out();
            }
            else
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("Tutorial_Pause_DontOut"), 2f);
        }
        else if (go == btnTuto)
        {
            PanelPopupIngameTutorial panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupIngameTutorial>("PanelPopupIngameTutorial");
            // This branch does not call Out, so the pause popup stays as it is while the tutorial
            // panel is played.
            panel.SetData(false);
            UIPopupPanelManager.PlayPopup(panel);
        }
    }
}
