/*
 * Resets the gauge for showcase play: the maximum comes from the selected stage's viewMaxScore,
 * and every gauge sprite starts empty.
 */
using UnityEngine;

public class PanelShowCaseGauge : PanelGaugeController
{       
    public override void SetData()
    {
       m_maxScore = (int)Singleton<GlobalData>.Instance.SelectedStageInfo.viewMaxScore;
        for (int i = 0; i < sprGauges.Length; i++)
        {
            sprGauges[i].fillAmount = 0f;
        }
    }
}
