/*
 * Drives the row of difficulty buttons for a campaign act. Play stores the act id and the current
 * act type, then SetData asks AccountCampaignManager whether each of the four types can be played,
 * sets up the matching slot, wires its click to EventDifficultStage and highlights the current
 * type. A click on a playable slot stores the chosen type, clears the local alert flag for Hard or
 * Pro, and raises eventDifficulty with the type as an int. btnChange resets every slot and
 * highlights the stored type again.
 */
using UnityEngine;
using System;

public class PanelCampaignDifficulty : MonoBehaviour
{
    public PanelCampaignDifficultybtnSlot[] btnDifficulty;

    int m_Actid;

    CommonDefine.CampaignActType m_CampaignActType;

    public Action<int> eventDifficulty;

    public void Play(int actId, CommonDefine.CampaignActType ActType)
    {
        m_Actid = actId;
        m_CampaignActType = ActType;
        SetData();
    }

    public void SetData()
    {
        // Runs exactly four times and casts the index to CampaignActType, so btnDifficulty needs
        // at least four slots whose positions match enum values 0 to 3.
        for (int i = 0; i < 4; i++)
        {
            CommonDefine.CampaignActType type = (CommonDefine.CampaignActType)i;

            bool isPlay = Singleton<AccountCampaignManager>.Instance.IsPlayActPossible(1, type);

            // Both branches wire the same handler; only the playable flag differs, and the slot
            // itself ignores clicks when that flag is false.
            if (isPlay)
            {
                btnDifficulty[i].SetData(true);
                btnDifficulty[i].eventSelect = EventDifficultStage;
            }
            
            else
            {
                btnDifficulty[i].SetData(false);
                btnDifficulty[i].eventSelect = EventDifficultStage;
            }
        }

        // Indexing by the stored type means Play must have set a type below the array length.
        btnDifficulty[(int)m_CampaignActType].SetSelect(true);
    }

    void EventDifficultStage(int actType)
    {
        // The int comes from the slot's difficultyType, so those enum values must line up with
        // CampaignActType.
        m_CampaignActType = (CommonDefine.CampaignActType)actType;

        //난이도 강조 알림 체크
        switch (m_CampaignActType)
        {
            case CommonDefine.CampaignActType.Hard:     // 고급
                Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.ActAlramAdvanced, false);
                break;
            case CommonDefine.CampaignActType.Pro:      // 전문
                Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.ActAlramExpert, false);
                break;
        }

        Utility.SafeInvoke<int>(eventDifficulty, (int)m_CampaignActType);
    }

    public void btnChange()
    {
        for (int i = 0; i < btnDifficulty.Length; i++)
        {
            btnDifficulty[i].SetClear();
        }
        btnDifficulty[(int)m_CampaignActType].SetSelect(true);
    }
}
