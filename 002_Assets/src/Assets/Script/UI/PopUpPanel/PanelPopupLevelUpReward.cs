/*
 * Shows the next unclaimed level reward and claims it on OK. SetData scans the levels above the
 * recorded reward step, up to the current level, for the first one that has a reward. It then
 * fills the title, text, gift slot and gift label for that level. OK sends the claim request and
 * closes.
 */
using UnityEngine;
using RCommon;

public class PanelPopupLevelUpReward : UIPopupPanel
{
    public UILabel labelTitle, labelData, labelGiftText;
    public UIObjectLevelReward scriptlevelReward;
    public GameObject btnOk;


    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        SetData();
    }

    public void SetData()
    {
        int level = Singleton<AccountManager>.Instance.Level;

        int curStep = Singleton<AccountManager>.Instance.LevelRewardStep;

        int step = 0;

        // For example, with reward step 3 and level 7, levels 4 to 7 are checked in order and the
        // first with a reward is chosen. If none qualifies, or the step is not below the level,
        // step stays 0.
        if (Singleton<AccountManager>.Instance.LevelRewardStep < Singleton<AccountManager>.Instance.Level)
        {
            for (int i = curStep + 1; i <= level; i++)
            {
                if (MonoSingleton<XtsDataManager>.Instance.IsLevelRewardCheck(i))
                {
                    step = i;
                    break;
                }
            }
        }

        labelTitle.text = Localization.Get("PanelPopupLevelUpReward_Title", step);
        labelData.text = Localization.Get("PanelPopupLevelUpReward_Data", step);

        int type, value, count = 0;
        MonoSingleton<XtsDataManager>.Instance.GetBaseLevelReward(step, out type, out value, out count);

        BaseCommon.BaseGift baseGift = MonoSingleton<XtsDataManager>.Instance.GetGiftInfo(type, value);

        if (baseGift != null)
        {
            // The label is reactivated when a gift exists, because the else branch may have hidden
            // it on an earlier opening.
            if (!labelGiftText.gameObject.activeSelf)
                labelGiftText.gameObject.SetActive(true);
            scriptlevelReward.SetData(baseGift, count);
            labelGiftText.text = baseGift.GiftText;
        }
        else
        {
            labelGiftText.gameObject.SetActive(false);
            scriptlevelReward.gameObject.SetActive(false);
        }

    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            MonoSingleton<RWebSocketClientManager>.Instance.Request_LevelReward();

            Out();
        }
    }
}
