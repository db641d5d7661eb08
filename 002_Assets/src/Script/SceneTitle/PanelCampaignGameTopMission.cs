/*
 * Shows the stage's clear mission during play and keeps InGamePlayer's mission-complete flag in
 * step with it. SetData stores the condition, marks the mission done when there is none, then
 * calls UpdateClear and shows the panel. UpdateClear builds the localized label from the condition
 * type and the player's live numbers, asks InGamePlayer.IsClear, and writes the result to the flag
 * and the clear marker. While enabled, the panel listens to SkillManager.eventSkillOn so that
 * skills which reduce a mission target refresh it at once.
 */
using UnityEngine;
using static CommonDefine;

public class PanelCampaignGameTopMission : MonoBehaviour
{
    public UILabel labelMission;
    public GameObject goClearObject;

    private BaseCommon.BaseStage_Clear_Condition m_clearCondition;

    #region Observer
    private void OnEnable()
    {
        // Subscribes only if the SkillManager singleton already exists, checked without creating
        // one; the event is static, so OnDisable removes the handler to stop calls into a disabled
        // panel.
        if (Singleton<SkillManager>.Instance_noneCreate != null)
            SkillManager.eventSkillOn += SkillOn;
    }

    private void OnDisable()
    {
        if (Singleton<SkillManager>.Instance_noneCreate != null)
            SkillManager.eventSkillOn -= SkillOn;
    }

    private void SkillOn(int _idx, AccountGameCharacterSkill _skill)
    {
        // Only these three effects change a mission target, so any other skill skips the refresh.
        if( _skill.SkillEffect == SkillType.ComboMissionReduce ||
            _skill.SkillEffect == SkillType.MissMissionReduce ||
            _skill.SkillEffect == SkillType.PerfectMissionReduce)
        {
            UpdateClear();
        }
    }
    #endregion

    // 미션 목표 확인.
    public void SetData(BaseCommon.BaseStage_Clear_Condition clearCondition)
    {        
        m_clearCondition = clearCondition;

        // 미션 없다면 미션 항상 성공으로 처리.
        if(m_clearCondition == null)
        {
            // With no condition the flag is set to 1 here; UpdateClear then returns early, so the
            // flag stays 1.
            MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.Int = 1;
        }

        UpdateClear();
        gameObject.SetActive(true);
    }

    public void Stop()
    {
        gameObject.SetActive(false);
    }

    public void UpdateClear()
    {
        if (m_clearCondition == null)
            return;

        // The condition is stored as a number and cast to the enum; a type the switch does not
        // list leaves the label empty but still runs the clear check with the raw
        // ClearConditionNum.
        CommonDefine.ClearConditionType conditionType = (CommonDefine.ClearConditionType)m_clearCondition.ClearCondition;

        string missionMsg = string.Empty;
        int targetCount = m_clearCondition.ClearConditionNum;

        switch (conditionType)
        {
            case CommonDefine.ClearConditionType.AllCombo:
            case CommonDefine.ClearConditionType.AllSurvive:
                missionMsg = Localization.Get("PanelPVPGameTopMission_Mission", m_clearCondition.ClearConditionDesc);
                break;

            case CommonDefine.ClearConditionType.Score:
                missionMsg = Localization.Get("PanelPVPGameTopMission_MissionCount", m_clearCondition.ClearConditionDesc, MonoSingleton<InGamePlayer>.Instance.Score, targetCount);
                break;

            case CommonDefine.ClearConditionType.Combo:
                // The combo target shrinks by the skill reduction: 100 required with a reduction
                // of 20 is shown and checked as 80.
                targetCount = m_clearCondition.ClearConditionNum - Singleton<SkillManager>.Instance.skillComboMissionReduce;
                missionMsg = Localization.Get("PanelPVPGameTopMission_MissionCount", string.Format(m_clearCondition.ClearConditionDesc, targetCount), MonoSingleton<InGamePlayer>.Instance.MaxCombo, targetCount);
                break;

            case CommonDefine.ClearConditionType.Miss:
                // The miss count is an upper limit, so the reduction is added instead: an
                // allowance of 5 with a reduction of 2 becomes 7.
                targetCount = m_clearCondition.ClearConditionNum + Singleton<SkillManager>.Instance.skillMissMissionReduce;
                missionMsg = Localization.Get("PanelPVPGameTopMission_MissionCount", string.Format(m_clearCondition.ClearConditionDesc, targetCount), MonoSingleton<InGamePlayer>.Instance.GetJudgmentCount(Judgment.Miss), targetCount);
                break;

            case CommonDefine.ClearConditionType.StarCount:
                missionMsg = Localization.Get("PanelPVPGameTopMission_MissionCount", string.Format(m_clearCondition.ClearConditionDesc, targetCount), MonoSingleton<InGamePlayer>.Instance.StarCount, targetCount);
                break;

            case CommonDefine.ClearConditionType.PerfectCount:
                targetCount = m_clearCondition.ClearConditionNum - Singleton<SkillManager>.Instance.skillPerfectMissionReduce;
                missionMsg = Localization.Get("PanelPVPGameTopMission_MissionCount", string.Format(m_clearCondition.ClearConditionDesc, targetCount), MonoSingleton<InGamePlayer>.Instance.GetJudgmentCount(Judgment.Perfect), targetCount);
                break;
        }

        int ? param1 = null;

        bool clear = MonoSingleton<InGamePlayer>.Instance.IsClear(conditionType, targetCount, ref param1);

        // The bool result is turned into the int form stored by the anti-cheat flag.
        MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.Int = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt.ToInt(clear);

        goClearObject.SetActive(clear);

        labelMission.text = missionMsg;
    }
}
