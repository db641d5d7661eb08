/*
 * Sets the campaign gauge's maximum score from the selected song's view score scaled by the
 * stage's star modulus, then empties every gauge sprite. If no music info is found, m_maxScore
 * keeps its previous value.
 */
using UnityEngine;
using static CommonDefine;

public class PanelCampaignGauge : PanelGaugeController
{
    /// <summary>
    /// 데이터 셋팅
    /// </summary>
    public override void SetData()
    {
        XtsDataManager.MusicInfo	MusicInfo;

        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out MusicInfo))
        {
            float fStarModulus = MonoSingleton<XtsDataManager>.Instance.GetStarScoreModulus(Singleton<GlobalData>.Instance.SelectStageKey, MusicInfo.eSongDifficult);

            // For example, 1,000,000 times 0.8 gives 800,000; the product is truncated to int.
            m_maxScore = (int)((int)MusicInfo.iMaxViewScore * fStarModulus);
        }

        for(int i = 0; i < sprGauges.Length; i++)
        {
            sprGauges[i].fillAmount = 0f;
        }
    }
}
