using UnityEngine;

/// <summary>
/// 게임 시작 전, 팀의 추천 캐릭터가 더해 주는 가창력과 HP 를 잠깐 보여주고 스스로 닫힌다.
/// </summary>
public class PanelIngameRecommendedMember : UIPopupPanel
{
	public UILabel labelSing;
	public UILabel labelHp;
	public float showTime = 2f;

	public void SetData(int sing, int hp)
	{
		labelSing.text = Localization.Get("NumberPlus", sing);
		labelHp.text = Localization.Get("NumberPlus", hp);
	}

	protected override void OnIn(bool isFirstCall)
	{
		CancelInvoke("AutoOut");
		Invoke("AutoOut", showTime);
	}

	void AutoOut()
	{
		Out();
	}
}
