using UnityEngine;

/// <summary>
/// 획득한 별(0~3) 표시. 인게임 상단과 실패 결과창에서 쓴다. 쇼케이스는 스테이지의 별 점수로 센다.
/// </summary>
public class PanelGameTopStar : MonoBehaviour
{
	public GameObject[] goStarOn;
	public GameObject goStarEffect;

	private int m_starCount;

	public void SetData()
	{
		m_starCount = 0;
		goStarEffect.SetActive(false);

		UpdateScore();
	}

	public void UpdateScore()
	{
		int starCount = GetStarCount();

		for (int i = 0; i < goStarOn.Length; i++)
		{
			goStarOn[i].SetActive(i < starCount);
		}

		// 별이 새로 켜지면 이펙트
		if (starCount > m_starCount && starCount <= goStarOn.Length)
		{
			goStarEffect.transform.position = goStarOn[starCount - 1].transform.position;
			goStarEffect.SetActive(false);
			goStarEffect.SetActive(true);
		}

		m_starCount = starCount;
	}

	int GetStarCount()
	{
		if (Singleton<GlobalData>.Instance.GameMode != RCommon.eGameMode.ShowCaseMode)
			return MonoSingleton<InGamePlayer>.Instance.StarCount;

		// 쇼케이스는 스테이지의 별 점수로 센다.
		StageInfo stage = Singleton<GlobalData>.Instance.SelectedStageInfo;
		int score = MonoSingleton<InGamePlayer>.Instance.Score;
		if (score >= (int)stage.star3Score)
			return 3;
		if (score >= (int)stage.star2Score)
			return 2;
		if (score >= (int)stage.star1Score)
			return 1;
		return 0;
	}
}
