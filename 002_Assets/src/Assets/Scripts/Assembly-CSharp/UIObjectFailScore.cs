/*
 * Fills the fail-result panel that covers the score. LoadData works out the target score for the
 * game mode and shows how far the player's score is from it, then shows the recommended and
 * current star counts and the music attribute icon. It resets the gauge to empty. StartGaugeAni
 * then computes how much of the mode's display maximum the score fills, and the UpdateGauge
 * coroutine eases the gauge up to that fraction. Clear stops the coroutine when the panel is
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class UIObjectFailScore : UIObjectFailType 
{
	public UILabel labelResult;
	public UILabel labelRecommendStar;
	public UILabel labelCurrentStar;
	public UILabel labelTargetScore;
	public UILabel labelCurrentScore;
	public UISprite sprAttribute;
	public GameObject objAttribRoot;
	public UIObjectCharIconAttrib[] charSlots;
	
	public UISprite sprGauge;

	public float TargetCampaignRate = 0.81f;
	public float TargetSingleRate = 0.755f;
	
	private float m_fTargetRate;
	private const float GAUGE_TIME = 1f;

	protected override void LoadData()
	{
		XtsDataManager.MusicInfo music_info;
		MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out music_info);
		
		int recommand_score = 0;
		// Campaign scales the song's first star score by the stage modulus, for example 100000 ×
		// 0.8 = 80000. Ranking and daily modes use the B-grade score, and showcase uses the
		// stage's first star score. Any other mode keeps 0.
		switch(Singleton<GlobalData>.Instance.GameMode)
		{
		case RCommon.eGameMode.CampaignMode:
			float modul = MonoSingleton<XtsDataManager>.Instance.GetStarScoreModulus(Singleton<GlobalData>.Instance.SelectStageKey, music_info.eSongDifficult);
			recommand_score = (int)((int)music_info.iStarScore1 * modul);
			break;
		case RCommon.eGameMode.SingleRankingMode:
		case RCommon.eGameMode.DailyChallengeMode:
			recommand_score = (int)music_info.iBGradeScore;
			break;
		case RCommon.eGameMode.ShowCaseMode:
			recommand_score = (int)Singleton<GlobalData>.Instance.SelectedStageInfo.star1Score;

			// Only showcase mode writes the target and current score labels; other modes leave
			// their earlier text.
			labelTargetScore.text = Localization.Get("Number", recommand_score);
			labelCurrentScore.text = Localization.Get("Number", MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int);
			break;
		}

		// The difference is absolute, so the label shows a positive gap even when the score
		// exceeds the target.
		int result = Mathf.Abs(MonoSingleton<InGamePlayer>.Instance.Gamedata.score.Int - recommand_score);
		labelResult.text = Localization.Get("Number", result);

		// The gauge starts empty and only fills when StartGaugeAni runs.
		sprGauge.fillAmount = 0f;
		
		int recommedStar = 0;
		switch(Singleton<GlobalData>.Instance.GameMode)
		{
		case RCommon.eGameMode.CampaignMode:
			BaseCommon.BaseStage stageData;
			if(MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(
				Singleton<GlobalData>.Instance.SelectStageKey, out stageData))
			{
				recommedStar = stageData.RecomendedStar; 
			}
			break;
		case RCommon.eGameMode.SingleRankingMode:
		case RCommon.eGameMode.DailyChallengeMode:
			if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(
				Singleton<GlobalData>.Instance.SelectMusicKey, out music_info))
			{
				recommedStar = (int)music_info.iRecommandStar;
			}
			break;
		case RCommon.eGameMode.ShowCaseMode:
			recommedStar = 0;
			break;
		}
		
		if(MonoSingleton<InGamePlayer>.Instance.Gamedata.musicAttr.ToEnum<CommonDefine.AddEquipType>()
		   != CommonDefine.AddEquipType.NONE)
		{
			objAttribRoot.SetActive(true);

			sprAttribute.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(
				MonoSingleton<InGamePlayer>.Instance.Gamedata.musicAttr.ToEnum<CommonDefine.AddEquipType>())];
		}
		else
		{
			objAttribRoot.SetActive(false);
		}
		
		if(recommedStar > 0)
		{
			labelRecommendStar.text = Localization.Get("Number", recommedStar);
		}
		else
		{
			labelRecommendStar.text = string.Empty;
		}

		int currentStar = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharactersStar(Singleton<GlobalData>.Instance.TeamIndex);
		labelCurrentStar.text = Localization.Get("Number", currentStar);

		labelCurrentStar.color = CommonDefine.GetStarColor(currentStar, recommedStar);
	}
	
	protected override void Clear()
	{
		// The coroutine is started by name, and Unity's StopCoroutine with a string only stops
		// coroutines started that way, so the names must match.
		StopCoroutine("UpdateGauge");
	}
	
	public void StartGaugeAni()
	{
		// The rate defaults to 1, a full gauge, and stays there when the mode gives no positive
		// maximum.
		m_fTargetRate = 1f;
		
		XtsDataManager.MusicInfo music_info;
		MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out music_info);

		int max_score = 0;

		switch(Singleton<GlobalData>.Instance.GameMode )
		{			
		case RCommon.eGameMode.CampaignMode:
			float modul = MonoSingleton<XtsDataManager>.Instance.GetStarScoreModulus(Singleton<GlobalData>.Instance.SelectStageKey, music_info.eSongDifficult);
			// Campaign and the ranking modes scale their view maximum by the same stage modulus;
			// showcase takes the stage's view maximum unscaled.
			max_score = (int)((int)music_info.iMaxViewScore * modul);
			break;
		case RCommon.eGameMode.SingleRankingMode:
		case RCommon.eGameMode.DailyChallengeMode:
			float mod = MonoSingleton<XtsDataManager>.Instance.GetStarScoreModulus(Singleton<GlobalData>.Instance.SelectStageKey, music_info.eSongDifficult);
			max_score = (int)((int)music_info.iMaxSingleRankViewScore * mod);
			break;
		case RCommon.eGameMode.ShowCaseMode:
			max_score = (int)Singleton<GlobalData>.Instance.SelectedStageInfo.viewMaxScore;
			break;
		}

		if(max_score > 0)
		{
			// Example: a score of 60000 against a maximum of 80000 gives 0.75. The rate is not
			// capped here, so a score above the maximum gives more than 1.
			m_fTargetRate = (float)MonoSingleton<InGamePlayer>.Instance.Score / (float)max_score;
		}
		
		StartCoroutine("UpdateGauge");
	}

	IEnumerator UpdateGauge()
	{
		float start_time = Time.time;
		
		GetComponent<UIPlaySound>().Play();
		
		while(true)
		{
			float diff_time = Time.time - start_time;

			// The fill eases out from 0 to the target rate over 1.2 seconds, measured from the
			// coroutine's start.
			float rate = Equations.ChangeFloat(diff_time, 0f, m_fTargetRate, 1.2f, Ease.EaseOutExpo);

			// Once 1.2 seconds have passed the exact target is written, so the eased value's last
			// step never leaves the gauge short.
			if( diff_time >= 1.2f )
			{
				sprGauge.fillAmount = m_fTargetRate;
				break;
			}
			else
			{
				sprGauge.fillAmount = rate;
			}

			// Unity resumes this wait at most once per frame, so the gauge updates about every
			// frame.
			yield return  new WaitForSeconds(0.01f);
		}
	}
}
