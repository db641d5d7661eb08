using UnityEngine;

/// <summary>
/// 획득한 별(0~3) 표시. 인게임 상단과 실패 결과창에서 쓴다.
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
		int starCount = MonoSingleton<InGamePlayer>.Instance.StarCount;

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
}
