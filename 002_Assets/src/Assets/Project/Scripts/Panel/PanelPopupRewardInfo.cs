/*
 * Lists a stage's reward items. The caller hands over the stage through SetBaseStage; each open
 * then looks up the rewards by its RewardItemKey and fills the slots in order, stopping any slot
 * past the reward count. The OK button closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelPopupRewardInfo : UIPopupPanel {

    public PanelPopupCampaignStageReward[] slotreward;

    public GameObject btnOk;

    #region Private Value
    /// <summary>
    /// Must be set before the popup opens, because SetData reads its RewardItemKey unconditionally.
    /// </summary>
    private BaseCommon.BaseStage m_baseStage;
    #endregion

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
        List<XtsDataManager.StageRewardInfo> stageRewardList;
        MonoSingleton<XtsDataManager>.Instance.TryGetStageRewardInfo(m_baseStage.RewardItemKey, out stageRewardList);

        int max = slotreward.Length;
        for (int i = 0; i < max; ++i)
        {
            // For example, three rewards and five slots fill slots 0 to 2 and stop slots 3 and 4.
            if (stageRewardList.Count > i)
            {
                slotreward[i].SetData(stageRewardList[i]);
            }
            else
            {
                slotreward[i].Stop();
            }
        }
       
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
    }


    #region Setter Getter
    public BaseCommon.BaseStage SetBaseStage
    {
        set { m_baseStage = value; }
    }
    #endregion
}
