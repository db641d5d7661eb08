/*
 * Sets the gauge maximum for single-ranking play and empties every gauge sprite. A single song
 * uses its iMaxSingleRankViewScore; a course adds up the values of each course song that is found,
 * so songs of 1000 and 1500 give 2500.
 */
using UnityEngine;

public class PanelSingleRankingGauge : PanelGaugeController
{    
    public override void SetData()
    {
        if (!Singleton<GlobalData>.Instance.IsCourse)
        {
            XtsDataManager.MusicInfo info;
            if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out info))
            {
                m_maxScore = (int)info.iMaxSingleRankViewScore;
            }
        }
        else
        {
            for (int i = 0; i < Singleton<GlobalData>.Instance.SelectCourseMusicKey.Count; i++)
            {
                XtsDataManager.MusicInfo info;
                if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectCourseMusicKey[i], out info))
                {
                    // Course songs without music info are skipped and add nothing.
                    m_maxScore += (int)info.iMaxSingleRankViewScore;
                }
            }
        }

        for (int i = 0; i < sprGauges.Length; i++)
        {
            sprGauges[i].fillAmount = 0f;
        }
    }
}
