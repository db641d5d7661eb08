/*
 * Lists the play-condition hints for a hidden stage. Callers set the condition group key, the act
 * star count and the act key. OnIn hides every hint object, then activates one per condition in
 * the group, giving each its progress value and the star count that decides whether it shows open
 * or locked.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupHiddenStage : UIPopupPanel
{
    public GameObject btnOk;
    public PanelPopupHiddenStageHint[] objHint;

    int m_playCondionGroupKey;
    int m_actStarCount;
    int m_ActKey;

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        Init();

        SetData();
    }

    void SetData()
    {
        List<BaseCommon.BaseStage_Play_Condition_Group> listCondition = MonoSingleton<XtsDataManager>.Instance.GetPlayCondition(m_playCondionGroupKey);

        if (listCondition.Count > 0)
        {
            for (int i = 0; i < listCondition.Count; i++)
            {
                int max, min;

                // Only max is passed on, as the hint's progress count; min is discarded.
                Singleton<AccountCampaignManager>.Instance.GetPlayCoditionValue(m_ActKey, listCondition[i], out max, out min);

                // Hint object i matches condition i, so the array needs at least as many entries
                // as the group has conditions.
                objHint[i].gameObject.SetActive(true);
                objHint[i].SetPlayConditionCount = max;
                objHint[i].SetData(listCondition[i], m_actStarCount);
            }
        }
        else return;
    }

    void Init()
    {
        for (int i = 0; i < objHint.Length; i++)
        {
            objHint[i].gameObject.SetActive(false);
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
    }

    public int SetPlayCondionGroupKey
    {
        set
        {
            m_playCondionGroupKey = value;
        }
    }

    public int SetStarCount
    {
        set
        {
            m_actStarCount = value;
        }
    }

    public int SetActKey
    {
        set
        {
            m_ActKey = value;
        }
    }
}
