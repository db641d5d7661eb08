/*
 * VIP information popup with two tabs, reward info and all reward info. On each opening it fills
 * the default VIP section and selects the reward-info tab. Tapping a tab hides the other tab's
 * panel, swaps which selection marker is lit, and refills the chosen panel.
 */
using UnityEngine;

public class PanelPopupVIPInfo : UIPopupPanel
{
 #region Components
    public UnityEngine.GameObject btnClose;

    public UnityEngine.GameObject tapRewardInfoAll;
    public UnityEngine.GameObject btnSelectRewardInfoAll;
    public UnityEngine.GameObject tapRewardInfo;
    public UnityEngine.GameObject btnSelectRewardInfo;

    public PanelPopupVIPInfoDefault panelVipDefault;
    public PanelPopupVIPRewardInfo panelRewardInfo;
    public PanelPopupVIPRewardInfoAll panelRewardAllInfo;
    #endregion

    #region Variables
    /// <summary>
    /// Colors assigned in the inspector.
    /// </summary>
    public UnityEngine.Color Gold;
    public UnityEngine.Color Platinum;
    public UnityEngine.Color Club;
    public UnityEngine.Color ClubRed;
    public UnityEngine.Color ClubBlack;
    #endregion

    #region Unity Functions 
    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(tapRewardInfoAll).onClick = OnClickFunction;
        UIEventListener.Get(tapRewardInfo).onClick = OnClickFunction;
    }
    #endregion

    #region Init
    protected override void OnIn(bool isFirstCall)
    {
        //기본 default 표기.
        panelRewardAllInfo.gameObject.SetActive(false);
        // Together with the hide above, this makes the popup open on the reward-info tab every
        // time.
        panelVipDefault.SetData();
        RewardInfo();
    }
    #endregion

    void RewardInfoAll()
    {
        // Hides the other tab's panel and swaps the markers before filling this one; RewardInfo
        // mirrors these steps.
        panelRewardInfo.gameObject.SetActive(false);

        btnSelectRewardInfo.SetActive(false);
        btnSelectRewardInfoAll.SetActive(true);

        // VIP RewardInfo All
        panelRewardAllInfo.SetData();
    }

    void RewardInfo()
    {
        panelRewardAllInfo.gameObject.SetActive(false);

        btnSelectRewardInfoAll.SetActive(false);
        btnSelectRewardInfo.SetActive(true);

        // VIP RewardInfo
        panelRewardInfo.SetData();
    }


    // UIEventLisiner Functions --------------------------------------------------
    void OnClickFunction(GameObject go)
    {
        // Tapping the tab that is already selected still calls SetData on its panel again.
        if(go == btnClose)
        {
            Out();
        }
        else if(go == tapRewardInfoAll)
        {
            RewardInfoAll();
        }
        else if(go == tapRewardInfo)
        {
            RewardInfo();
        }
    }
}
