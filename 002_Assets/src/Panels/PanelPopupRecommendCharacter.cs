using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 곡의 추천 캐릭터 중 팀에 넣지 않은 보유 캐릭터를 보여준다.
/// PlayCheckRecommend: 플레이 전에 확인 (그대로 플레이하면 eventResultPlay).
/// SelectRecommendBtn: 추천 버튼으로 열어서 보기만 한다.
/// </summary>
public class PanelPopupRecommendCharacter : UIPopupPanel
{
	public enum RecommendPlayState
	{
		PlayCheckRecommend,
		SelectRecommendBtn,
	}

	public GameObject btnClose;
	public GameObject btnPlay;
	public UILabel labelMusicName;
	public UIObjectSlotTeamJoinCharacter[] slotCharacters;

	public Action eventResultPlay;

	private byte m_teamIndex;
	public byte SetTeamIndex { set { m_teamIndex = value; } }

	private int m_musicKey;
	public int SetMusicKey { set { m_musicKey = value; } }

	private RecommendPlayState m_recommendPlayState;
	public RecommendPlayState SetRecommondType { set { m_recommendPlayState = value; } }

	void Awake()
	{
		UIEventListener.Get(btnClose).onClick = OnClickFunction;
		UIEventListener.Get(btnPlay).onClick = OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		btnPlay.SetActive(m_recommendPlayState == RecommendPlayState.PlayCheckRecommend);

		XtsDataManager.MusicInfo musicInfo;
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(m_musicKey, out musicInfo))
		{
			labelMusicName.text = musicInfo.strMusicName;
		}
		else
		{
			labelMusicName.text = string.Empty;
		}

		List<AccountGameCharacter> recommends = Singleton<AccountGameCharacterManager>.Instance.GetRecommendCharacterEquipActive(m_teamIndex);
		for (int i = 0; i < slotCharacters.Length; i++)
		{
			slotCharacters[i].gameObject.SetActive(i < recommends.Count);
			if (i < recommends.Count)
			{
				slotCharacters[i].SetData(recommends[i]);
			}
		}
	}

	void OnClickFunction(GameObject go)
	{
		if (go == btnPlay)
		{
			Out();
			Utility.SafeInvoke(eventResultPlay);
		}
		else if (go == btnClose)
		{
			Out();
		}
	}
}
