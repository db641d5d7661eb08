/*
 * Shows the tutorial score and a fill gauge that eases toward score/10000, and lights one of three
 * stars whenever the gauge passes a fixed threshold. On enable it empties the gauge, places the
 * stars along the line between two anchor transforms and pushes a zero score. Each later
 * UpdateScore restarts the gauge coroutine, which calls CheckStar every frame.
 */
using UnityEngine;
using System.Collections;

public class InitTutoPanelInGameTop : MonoBehaviour
{
	private const float secondHpAnimationTime = 0.2f;
	private const float goalGaugePercent = 0.7f;
	
	[SerializeField]
	UILabel labelScore;

	[SerializeField]
	UILabel labelStageInfo;

	[SerializeField]
	UISprite sprGauge;
	
	[SerializeField]
	Transform startTrans;
	
	[SerializeField]
	Transform endTrans;
	
	[SerializeField]
	GameObject[] goStarOn;
	
	[SerializeField]
	Transform[] tStarTrans;
	
	[SerializeField]
	GameObject goStarEffect;

	int[] targetScore = new int[3]{ 5000, 7000, 8000 };
	
	void OnEnable()
	{
		sprGauge.fillAmount = 0;
		
		InitStarPosition();
		UpdateScore(CommonDefine.Judgment.Perfect, 0, 0);
	}
	
	public void UpdateScore(CommonDefine.Judgment judgment, int score, int combo)
	{
		labelScore.text = Localization.Get("Number", score);

		chargeGauge(score);
	}
	
	void chargeGauge(int score)
	{
		// Stopping the coroutine by name first keeps only one gauge animation running, and the new
		// one starts from whatever fill the old one had reached.
		StopCoroutine("playGauge");
		StartCoroutine("playGauge", (float)score / 10000f);
	}
	
	IEnumerator playGauge(float _value)
	{
		float time = 0f;
		
		while(time < 1f)
		{
			// Four times deltaTime ends the loop after about a quarter second, and lerping from
			// the current fill each frame makes the motion ease out.
			time += Time.deltaTime * 4f;
			sprGauge.fillAmount = Mathf.Lerp(sprGauge.fillAmount, _value, time);
			CheckStar(sprGauge.fillAmount);
			
			yield return null;
		}
	}
	
	
	void InitStarPosition()
	{
		for(int i=0; i<tStarTrans.Length; i++)
		{
			// A target of 7000 puts its star 70% of the way from startTrans to endTrans. This
			// array is indexed into targetScore, so it holds at most three entries.
			tStarTrans[i].position = (endTrans.position-startTrans.position) * ((float)targetScore[i] / 10000f) + startTrans.position;
		}
	}
	
	void CheckStar(float _value)
	{
		for(int i = 0; i < goStarOn.Length; i++)
		{
			// The comparison is strict, so a fill of exactly 0.7 leaves the 7000 star off.
			bool bOn = _value > ((float)targetScore[i] / 10000f);

			if(bOn && !goStarOn[i].activeSelf) {
				goStarEffect.transform.position = tStarTrans[i].position;
				// Turning the effect off and then on restarts it, and this only happens when a
				// star switches from off to on.
				goStarEffect.SetActive(false);
				goStarEffect.SetActive(true);
			}

			goStarOn[i].SetActive(bOn);
		}
	}
}
