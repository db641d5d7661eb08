using UnityEngine;

/// <summary>
/// 인게임 상단 점수 게이지. 모드별 하위 클래스가 SetData 에서 m_maxScore 를 정하고,
/// UpdateScore 는 현재 점수 / m_maxScore 만큼 게이지를 채운다.
/// </summary>
public class PanelGaugeController : MonoBehaviour
{
	public UISprite[] sprGauges;

	protected int m_maxScore;

	public virtual void SetData()
	{
	}

	public void UpdateScore(CommonDefine.Judgment judgment)
	{
		if (m_maxScore <= 0)
			return;

		float fill = Mathf.Clamp01((float)MonoSingleton<InGamePlayer>.Instance.Score / (float)m_maxScore);

		for (int i = 0; i < sprGauges.Length; i++)
		{
			sprGauges[i].fillAmount = fill;
		}
	}
}
