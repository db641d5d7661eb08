using System;
using UnityEngine;
using RCommon;

/// <summary>
/// 실패 결과창의 기본 (캠페인, 싱글랭킹, 쇼케이스).
/// 실패 이유에 맞는 안내를 켠다: 팀 전멸이면 캐릭터(팀) 안내, 미션 실패면 미션, 아니면 점수 부족.
/// 버튼은 팀 편성, 메인, 다시하기, 다음 스테이지, 상점으로 보낸다.
/// </summary>
public class PanelPopupResultFailed : UIPopupPanel
{
	public GameObject btnTeam;
	public GameObject btnMainmenu;
	public GameObject btnRestart;
	public GameObject btnNextStage;
	public GameObject btnShop;

	public UIObjectFailScore scrFailScore;
	public UIObjectFailMission scrFailMission;

	public Action<eGameMode> eventTeam;
	public Action eventMainmenu;
	public Action<eGameMode> eventRestart;
	public Action<eGameMode> eventNextStage;
	public Action eventShopGacha;
	public Action eventCharacterInfo;

	protected bool m_isAllDie;

	private void Awake()
	{
		UIEventListener.Get(btnTeam).onClick = OnClickFunction;
		UIEventListener.Get(btnMainmenu).onClick = OnClickFunction;
		UIEventListener.Get(btnRestart).onClick = OnClickFunction;
		UIEventListener.Get(btnNextStage).onClick = OnClickFunction;
		UIEventListener.Get(btnShop).onClick = OnClickFunction;
	}

	public void SetData(bool is_all_die)
	{
		m_isAllDie = is_all_die;
	}

	protected override void OnIn(bool isFirstCall)
	{
		bool isMissionFailed = !MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.ToBoolean();

		// 팀(캐릭터) 안내는 모드별 패널이 가진다.
		foreach (UIObjectFailCharacter failCharacter in GetComponentsInChildren<UIObjectFailCharacter>(true))
		{
			failCharacter.SetEnable(m_isAllDie);
		}
		scrFailMission.SetEnable(!m_isAllDie && isMissionFailed);
		scrFailScore.SetEnable(!m_isAllDie && !isMissionFailed);

		if (scrFailScore.IsActivated())
		{
			scrFailScore.StartGaugeAni();
		}
	}

	private void OnClickFunction(GameObject go)
	{
		eGameMode mode = Singleton<GlobalData>.Instance.GameMode;

		if (go == btnTeam)
		{
			Utility.SafeInvoke(eventTeam, mode);
		}
		else if (go == btnMainmenu)
		{
			Utility.SafeInvoke(eventMainmenu);
		}
		else if (go == btnRestart)
		{
			Utility.SafeInvoke(eventRestart, mode);
		}
		else if (go == btnNextStage)
		{
			Utility.SafeInvoke(eventNextStage, mode);
		}
		else if (go == btnShop)
		{
			Utility.SafeInvoke(eventShopGacha);
		}

		OutNow();
	}
}
