/*
 * Shows one stage entry in a list: its bracketed prefix and description, its difficulty icon, and
 * a lock or unlock state from whether the stage can be played. Clicking a playable entry raises
 * eventStageID with the stage.
 */
using System;
using UnityEngine;

public class PanelPopupEquipCraftPanelListCraftSlot : MonoBehaviour
{
    public UILabel labelStageName;
    public GameObject objStageLock;
    public GameObject objStageUnLock;


    public UISprite spriteStageIcon;
    /// <summary>
    /// Indexed by the playable flag: 0 (locked) gives "IconStagePoint2" and 1 gives
    /// "IconStagePoint1".
    /// </summary>
    public string[] spriteStageIconName = new string[] { "IconStagePoint2", "IconStagePoint1" };
    public UISprite spriteDifficult;
    public string[] spriteDifficultName = new string[]
    {
        string.Empty, 
        "IconStageBeginner", 
        "IconStageAdvanced", 
        "IconStageExpert"
    };



    public Action<BaseCommon.BaseStage> eventStageID = null;



    BaseCommon.BaseStage m_baseStage;
    bool m_IsStageClear;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickFunction;
    }

    public void SetData(BaseCommon.BaseStage baseStage)
    {
        m_baseStage = baseStage;

        objStageUnLock.SetActive(false);

        var StageName = baseStage.StageDescDetail;
        // The prefix runs up to and including the first ']', e.g. "[1-3] Forest" gives "[1-3]".
        // With no ']' IndexOf returns −1 and the prefix is empty.
        var StageSubIndex = StageName.IndexOf(']');
        var StageSub = StageName.Substring(0, StageSubIndex + 1);

        labelStageName.text = Localization.Get("PanelPopupEquipCraftItemCraftSlot_StageList", StageSub, baseStage.StageDesc);

        // ActKey % 10 must fall in 0–3, e.g. ActKey 23 gives index 3, "IconStageExpert", and 0
        // gives an empty sprite name.
        spriteDifficult.spriteName = spriteDifficultName[baseStage.ActKey % 10];

        m_IsStageClear = Singleton<AccountCampaignManager>.Instance.IsPlayStagePossible(baseStage.ID);
        objStageLock.SetActive(!m_IsStageClear);
        objStageUnLock.SetActive(m_IsStageClear);
        spriteStageIcon.spriteName = spriteStageIconName[Convert.ToInt32(m_IsStageClear)];
    }

    void OnClickFunction(GameObject go)
    {
        // Clicks on stages that cannot be played yet are ignored.
        if ( go == gameObject && m_IsStageClear)
        {
            Utility.SafeInvoke(eventStageID, m_baseStage);
        }
    }

}
