using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RCommon;

/// <summary>
/// 인게임 상단: 점수, 콤보, 일시정지 버튼, 노래하는 캐릭터 표시, 재개 카운트다운.
/// 모드별 상단(캠페인: 별, 게이지, 미션 / 싱글랭킹, 데일리챌린지 / 쇼케이스)은 모드에 맞는 것만 켠다.
/// </summary>
public class PanelInGameTop : UIPopupPanel
{
	private const int countDownSecond = 3;

	[SerializeField]
	UILabel labelScore;

	[SerializeField]
	UILabel labelCombo;

	[SerializeField]
	GameObject btnPause;

	[SerializeField]
	GameObject goCountDown;

	[SerializeField]
	UILabel labelCountDown;

	// 팀 자리별 노래중 표시
	[SerializeField]
	GameObject[] goCharacterTurns;

	// 캠페인
	[SerializeField]
	GameObject goCampaignTop;

	[SerializeField]
	PanelGameTopStar panelStar;

	[SerializeField]
	PanelCampaignGauge panelGauge;

	[SerializeField]
	PanelCampaignGameTopMission panelMission;

	[SerializeField]
	PanelAlbumView panelAlbumPop;

	// 싱글랭킹, 데일리챌린지
	[SerializeField]
	PanelSingleRankingTopController panelSingleRankingTop;

	// 쇼케이스
	[SerializeField]
	PanelShowCaseTopController panelShowCaseTop;

	void Awake()
	{
		UIEventListener.Get(btnPause).onClick = OnClickFunction;
	}

	void OnEnable()
	{
		GameStateManager.eventAlbumView += OnAlbumView;
	}

	void OnDisable()
	{
		GameStateManager.eventAlbumView -= OnAlbumView;
	}

	protected override void OnIn(bool isFirstCall)
	{
		eGameMode mode = Singleton<GlobalData>.Instance.GameMode;

		goCampaignTop.SetActive(mode == eGameMode.CampaignMode);
		panelSingleRankingTop.gameObject.SetActive(mode == eGameMode.SingleRankingMode || mode == eGameMode.DailyChallengeMode);
		panelShowCaseTop.gameObject.SetActive(mode == eGameMode.ShowCaseMode);

		goCountDown.SetActive(false);

		for (int i = 0; i < goCharacterTurns.Length; i++)
		{
			goCharacterTurns[i].SetActive(false);
		}

		switch (mode)
		{
			case eGameMode.CampaignMode:
				panelStar.SetData();
				panelGauge.SetData();
				panelMission.SetData(GetMission());
				break;

			case eGameMode.SingleRankingMode:
			case eGameMode.DailyChallengeMode:
				panelSingleRankingTop.SetData();
				// 미션이 없는 모드는 미션 성공으로 처리.
				MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.Int = 1;
				break;

			case eGameMode.ShowCaseMode:
				panelShowCaseTop.SetData();
				MonoSingleton<InGamePlayer>.Instance.Gamedata.isMissionComplete.Int = 1;
				break;
		}

		UpdateScore(CommonDefine.Judgment.Perfect, MonoSingleton<InGamePlayer>.Instance.Score, 0);
	}

	protected override void OnOut()
	{
		StopCountDown();
	}

	// 캠페인 스테이지의 미션: 별/점수 조건이 아닌 첫 서브 클리어 조건 (없으면 null)
	BaseCommon.BaseStage_Clear_Condition GetMission()
	{
		BaseCommon.BaseStage stage;
		if (MonoSingleton<XtsDataManager>.Instance.TryGetStageInfo(Singleton<GlobalData>.Instance.SelectStageKey, out stage))
		{
			List<BaseCommon.BaseStage_Clear_Condition> conditions = MonoSingleton<XtsDataManager>.Instance.GetStageClearCondition(stage.SubClearConditionGroupKey);
			for (int i = 0; i < conditions.Count; ++i)
			{
				CommonDefine.ClearConditionType condition = (CommonDefine.ClearConditionType)conditions[i].ClearCondition;
				if (condition == CommonDefine.ClearConditionType.Score || condition == CommonDefine.ClearConditionType.StarCount)
					continue;

				return conditions[i];
			}
		}
		return null;
	}

	public void UpdateScore(CommonDefine.Judgment judgment, int score, int combo)
	{
		labelScore.text = Localization.Get("Number", score);
		labelCombo.text = combo > 0 ? Localization.Get("Number", combo) : string.Empty;

		switch (Singleton<GlobalData>.Instance.GameMode)
		{
			case eGameMode.CampaignMode:
				panelStar.UpdateScore();
				panelGauge.UpdateScore(judgment);
				break;

			case eGameMode.SingleRankingMode:
			case eGameMode.DailyChallengeMode:
				panelSingleRankingTop.UpdateScore(judgment);
				break;

			case eGameMode.ShowCaseMode:
				panelShowCaseTop.UpdateScore(judgment);
				break;
		}
	}

	public void UpdateMission()
	{
		if (Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode)
		{
			panelMission.UpdateClear();
		}
	}

	public void GameCharacterStart(int idx)
	{
		if (idx >= goCharacterTurns.Length) return;

		goCharacterTurns[idx].SetActive(true);
	}

	public void GameCharacterStop(int idx)
	{
		if (idx >= goCharacterTurns.Length) return;

		goCharacterTurns[idx].SetActive(false);
	}

	#region 카운트다운
	public void StartCountDown(Action eventEnd)
	{
		StopCountDown();
		StartCoroutine("CountDown", eventEnd);
	}

	public void StopCountDown()
	{
		StopCoroutine("CountDown");
		goCountDown.SetActive(false);
	}

	IEnumerator CountDown(Action eventEnd)
	{
		goCountDown.SetActive(true);

		for (int i = countDownSecond; i > 0; --i)
		{
			labelCountDown.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}

		goCountDown.SetActive(false);

		Utility.SafeInvoke(eventEnd);
	}
	#endregion

	#region 캠페인 앨범 보기
	// 싱글랭킹과 쇼케이스는 각자의 상단이 앨범을 보여준다.
	void OnAlbumView()
	{
		if (Singleton<GlobalData>.Instance.GameMode != eGameMode.CampaignMode)
			return;

		if (MonoSingleton<XtsDataManager>.Instance.IsViewModeBG((int)MonoSingleton<InGamePlayer>.Instance.GetCurrBGMode()))
		{
			panelAlbumPop.SetData();
			StartCoroutine("WaitAlbumPop", panelAlbumPop.animation[panelAlbumPop.animation.clip.name].length);
		}
		else
		{
			panelAlbumPop.Off();
			Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.PassiveSkillOn);
		}
	}

	IEnumerator WaitAlbumPop(float time)
	{
		yield return new WaitForSeconds(time);
		Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.PassiveSkillOn);
	}
	#endregion

	void OnClickFunction(GameObject go)
	{
		if (go == btnPause)
		{
			if (Singleton<GameStateManager>.Instance.CurrentInGameState == INGAMESTATE.Play)
			{
				Singleton<GameStateManager>.Instance.ChangeState(INGAMESTATE.Pause);
			}
		}
	}
}
