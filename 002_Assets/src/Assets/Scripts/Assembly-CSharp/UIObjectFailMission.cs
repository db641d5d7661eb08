/*
 * Fills the fail-result panel that covers stage missions. In campaign mode LoadData finds the
 * first clear condition of the stage that is not Score or StarCount, shows its name and the
 * player's matching count, and adjusts the required number by the player's skill bonuses. It then
 * asks InGamePlayer whether that condition is met and passes the formatted description, the
 * outcome, the target and the result to the popup. Other modes leave the panel unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseCommon;

public class UIObjectFailMission : UIObjectFailType 
{
	public PanelPopupResultFailedMission panelPopupResultFailedMission;

	public UILabel labelMissionHead;
	public UILabel labelMissionData;

	protected override void LoadData()
	{
		switch(Singleton<GlobalData>.Instance.GameMode)
		{
		case RCommon.eGameMode.CampaignMode:
			BaseStage stage;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, 
				out stage))
			{
				List<BaseStage_Clear_Condition> stageClearCondition = MonoSingleton<XtsDataManager>.Instance.GetStageClearCondition(stage.SubClearConditionGroupKey);

				// Only one condition is shown: the loop breaks after the first condition that gets
				// past the Score and StarCount filter.
				for(int i=0;i<stageClearCondition.Count;++i)
				{
					CommonDefine.ClearConditionType condition = (CommonDefine.ClearConditionType)(stageClearCondition[i].ClearCondition);
					
					// skipping stargrade 1, score
					if(condition == CommonDefine.ClearConditionType.Score 
					   || condition == CommonDefine.ClearConditionType.StarCount) continue;

					int conditionNum = stageClearCondition[i].ClearConditionNum;

					labelMissionHead.text = condition.ToString();
					
					// Combo and PerfectCount targets are lowered by skill bonuses and the Miss
					// limit is raised. Example: a 100-combo mission with a skill reduction of 10
					// becomes 90, and 90 is what IsClear checks and the description shows.
					if(condition == CommonDefine.ClearConditionType.Combo)
					{
						conditionNum -= Singleton<SkillManager>.Instance.skillComboMissionReduce;

						labelMissionData.text = MonoSingleton<InGamePlayer>.Instance.Gamedata.maxCombo.Int.ToString();
					}
					else if(condition == CommonDefine.ClearConditionType.Miss)
					{
						conditionNum += Singleton<SkillManager>.Instance.skillMissMissionReduce;
						
						// Miss reads the judgment count at index 2 and PerfectCount reads index 0;
						// other conditions keep the previous data label text.
						labelMissionData.text = MonoSingleton<InGamePlayer>.Instance.Gamedata.judgmentCount[2].Int.ToString();
					}
					else if(condition == CommonDefine.ClearConditionType.PerfectCount)
					{
						conditionNum -= Singleton<SkillManager>.Instance.skillPerfectMissionReduce;
						
						labelMissionData.text = MonoSingleton<InGamePlayer>.Instance.Gamedata.judgmentCount[0].Int.ToString();
					}

					// IsClear can fill result by reference; it stays null if the call does not set
					// it, and the popup receives it either way.
					int? result = null;
					bool bSuccess = MonoSingleton<InGamePlayer>.Instance.IsClear((CommonDefine.ClearConditionType)(stageClearCondition[i].ClearCondition), 
					                                                             conditionNum, ref result);

					panelPopupResultFailedMission.SetData(string.Format(stageClearCondition[i].ClearConditionDesc, conditionNum), 
					                                      bSuccess, conditionNum, result);
					break;
				}
			}
			
			break;
		case RCommon.eGameMode.SingleRankingMode:
		case RCommon.eGameMode.DailyChallengeMode:

			break;
		}
	}
}
