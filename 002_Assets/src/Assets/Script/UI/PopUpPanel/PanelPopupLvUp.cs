/*
 * Announces a level-up. It shows the new level, that level's reward if there is one, and a
 * localized message, then informs AccountManager through OpenedLevelUpPopup. OK only closes the
 * panel.
 */
using UnityEngine;
using RCommon;

public class PanelPopupLvUp : UIPopupPanel
{
    public UILabel labelLavel;
    public UILabel labelLevelUpText;
    public UIObjectLevelReward scriptlevelReward;
    public GameObject btnOk;


    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        int type, value, count = 0;
        MonoSingleton<XtsDataManager>.Instance.GetBaseLevelReward(Singleton<AccountManager>.Instance.Level, out type, out value, out count);
        BaseCommon.BaseGift baseGift = MonoSingleton<XtsDataManager>.Instance.GetGiftInfo(type, value);

        // The reward view is filled only when the current level has a gift entry; otherwise it is
        // hidden.
        if (baseGift != null)
            scriptlevelReward.SetData(baseGift, count);
        else
            scriptlevelReward.gameObject.SetActive(false);

        labelLavel.text = Singleton<AccountManager>.Instance.Level.ToString();
        labelLevelUpText.text = Localization.Get("PanelPopupLvUp_Text");

        Singleton<AccountManager>.Instance.OpenedLevelUpPopup();
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
    }
}
