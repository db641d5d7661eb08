/*
 * Shows one campaign stage button: a state sprite for locked, cleared or open, the stage name and
 * stars once cleared, an album cover for its music group, a point marker and a soul reward icon.
 * SetData gates normal stages on IsBeforeStageOk, and SetDataHidden gates hidden stages on
 * IsAllConditionOk and also shows a notice when a hidden stage has opened. Clicks raise
 * eventStage. While the tutorial is not marked complete, an enabled slot listens to the tutorial
 * click event, and only stage key 1 turns that into its own click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIObjectSlotStageIcon : UIPopupPanel
{
	public UISprite spriteStageState;
	/// <summary>
	/// Index 0 is used when locked and index 1 when cleared and for any open hidden stage. Index 2
	/// is used only for an open, not-cleared normal stage.
	/// </summary>
	public string[] spriteStageStateNames;
	public UILabel labelStageName;

	public GameObject objAlbumThumbnail;
	public UITexture textAlbumImage;
	// 3별까지 지원
	public GameObject[] starCounts;

	public GameObject objSoulIcon;
	public UITexture spriteSoul;
	public UISprite spriteGrade;
	public UISprite spriteGradeShadow;

	public GameObject  objStagePoint;

	public Action eventStage;

	/// <summary>
	/// Set from the stage ID in both SetData methods. It can also be overwritten by the
	/// hidden-stage lookup, and OnTutoClickFunction compares it with 1.
	/// </summary>
	int m_stageKey = 0;
	int m_musicGroupKey = 0;

	void Awake()
	{
		UIEventListener.Get(this.gameObject).onClick = OnClickFunction;
	}

	/// <summary>
	/// Clears the name and every star first, so each branch only turns on what it needs.
	/// </summary>
	public void SetData(BaseCommon.BaseStage baseStage, int musicKey, bool IsClear, int startCount, bool IsStageSearch)
	{
		m_stageKey = baseStage.ID;
		m_musicGroupKey = musicKey;
		labelStageName.text = string.Empty;
		for (int i = 0; i < starCounts.Length; i++)
		{
			starCounts[i].SetActive(false);
		}
		
		//일반 전투는 이전 스테이지에 대한 해금 조건만 있음.
		if (Singleton<AccountCampaignManager>.Instance.IsBeforeStageOk(m_stageKey))
		{
			if (IsClear)
			{
				//말풍선 사라짐.
				objStagePoint.gameObject.SetActive(false);

				spriteStageState.spriteName = spriteStageStateNames[1];

                labelStageName.text = baseStage.StageDesc;

                // For example, startCount 2 turns on starCounts[0] and [1], and the rest stay off
                // from the reset above.
                for (int i = 0; i < startCount; i++)
				{
					starCounts[i].SetActive(true);
				}

				if (m_musicGroupKey > 0)
				{
					objAlbumThumbnail.SetActive(true);
					XtsDataManager.MusicInfo music_info;
					// The cover is looked up by music group key and the global song difficulty. On
					// failure this cleared branch keeps whatever texture was there, while the
					// not-cleared branch sets it to null.
					if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(m_musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out music_info))
					{
						textAlbumImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(music_info.strMusicCoverAsset);
					}
				}
				else
				{
					objAlbumThumbnail.SetActive(false);
				}
			}
			//Not Clear
			else
			{
				spriteStageState.spriteName = spriteStageStateNames[2];
				// The point marker shows only when all unlock conditions pass and the slot is not
				// in stage-search mode.
				if (Singleton<AccountCampaignManager>.Instance.IsAllConditionOk(m_stageKey))
				{
					objStagePoint.gameObject.SetActive(!IsStageSearch);
				}
				else
				{
					objStagePoint.gameObject.SetActive(false);
				}


				for (int i = 0; i < starCounts.Length; i++)
				{
					starCounts[i].SetActive(false);
				}


				if (m_musicGroupKey > 0)
				{
					objAlbumThumbnail.SetActive(true);
					XtsDataManager.MusicInfo music_info;
					if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(m_musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out music_info))
					{
						textAlbumImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(music_info.strMusicCoverAsset);
					}
					else
					{
						textAlbumImage.mainTexture = null;
					}
				}
				else
				{
					objAlbumThumbnail.SetActive(false);
				}
			}
		}
		//Lock
		else
		{
			// Locked stages hide the marker and album. The stars were already hidden at the start.
			objStagePoint.gameObject.SetActive(false);
			objAlbumThumbnail.SetActive(false);

			spriteStageState.spriteName = spriteStageStateNames[0];
		}
	}

	/// <summary>
	/// Same layout as SetData, but unlocked by all conditions, and a not-cleared hidden stage still
	/// uses state index 1 and shows the marker unless in search mode.
	/// </summary>
	public void SetDataHidden(BaseCommon.BaseStage baseStage, int musicKey, bool IsClear, int startCount, bool IsStageSearch)
	{
		m_stageKey = baseStage.ID;
		m_musicGroupKey = musicKey;
		labelStageName.text = string.Empty;
		for (int i = 0; i < starCounts.Length; i++)
		{
			starCounts[i].SetActive(false);
		}

		//히든 라인은 해금 조건 전체를 봄.
		if (Singleton<AccountCampaignManager>.Instance.IsAllConditionOk(m_stageKey))
		{
			//알림
			if (Singleton<AccountCampaignManager>.Instance.TryGetLastOpenHiddenStage(out m_stageKey))
			{
				// Shows a short notice for 2 seconds, then reports it through
				// OpenedHiddenStageInfo.
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_HiddenStage"), 2f);
				Singleton<AccountCampaignManager>.Instance.OpenedHiddenStageInfo();
			}

			
			if (IsClear)
			{
				//말풍선 사라짐.
				objStagePoint.gameObject.SetActive(false);

                spriteStageState.spriteName = spriteStageStateNames[1];

                labelStageName.text = baseStage.StageDesc;
				for (int i = 0; i < startCount; i++)
				{
					starCounts[i].SetActive(true);
				}

				if (m_musicGroupKey > 0)
				{
					objAlbumThumbnail.SetActive(true);
					XtsDataManager.MusicInfo music_info;
					if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(m_musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out music_info))
					{
						textAlbumImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(music_info.strMusicCoverAsset);
					}
				}
				else
				{
					objAlbumThumbnail.SetActive(false);
				}
			}
			//Not Clear
			else
			{
				spriteStageState.spriteName = spriteStageStateNames[1];
				objStagePoint.gameObject.SetActive(!IsStageSearch);

                if (m_musicGroupKey > 0)
                {
                    objAlbumThumbnail.SetActive(true);
                    XtsDataManager.MusicInfo music_info;
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(m_musicGroupKey, Singleton<GlobalData>.Instance.SongDifficult, out music_info))
                    {
                        textAlbumImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(music_info.strMusicCoverAsset);
                    }
                }
                else
                {
                    objAlbumThumbnail.SetActive(false);
                }
			}
		}
		//Lock
		else
		{
			objStagePoint.gameObject.SetActive(false);
			objAlbumThumbnail.SetActive(false);

			spriteStageState.spriteName = spriteStageStateNames[0];
		}
	}

	/// <summary>
	/// Uses the first GameCharacter reward whose base character resolves. The grade icon comes from
	/// GradeMin and the shadow from GradeMax. If no reward qualifies, the soul icon is hidden and
	/// its texture cleared.
	/// </summary>
	public void SetSoulIcon(List<XtsDataManager.StageRewardInfo> liststageRewardInf)
	{
		string imagename = null;
		for (int i = 0; i < liststageRewardInf.Count; ++i)
		{
			if (liststageRewardInf[i].rewardType != CommonDefine.RewardType.GameCharacter)
				continue;

			BaseCommon.BaseCharacter basechar_data;
			if (!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(liststageRewardInf[i].rewardTypeValue, out basechar_data))
				continue;

			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[basechar_data.GradeMin];
			spriteGradeShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[basechar_data.GradeMax];
			imagename = basechar_data.Icon;
			break;
		}

		if (!string.IsNullOrEmpty(imagename))
		{
			objSoulIcon.SetActive(true);
			spriteSoul.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(imagename);
			spriteGrade.MakePixelPerfect();
			spriteGradeShadow.MakePixelPerfect();
		}
		else
		{
			objSoulIcon.SetActive(false);
			spriteSoul.mainTexture = null;

		}
	}


	/// <summary>
	/// One-shot handler that unsubscribes after its first call whatever the stage key. Only the
	/// stage with key 1 forwards it as a click.
	/// </summary>
	void OnTutoClickFunction()
	{
		if (m_stageKey == 1)
		{
			OnClickFunction(this.gameObject);
		}
		MonoSingleton<TutorialManager>.Instance.eventTutoClick -= OnTutoClickFunction;
	}
	private void OnEnable()
	{
		// Subscribes only while LocalData does not flag the whole tutorial as complete.
		if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.TutoAllComplete))
		{
			MonoSingleton<TutorialManager>.Instance.eventTutoClick += OnTutoClickFunction;
		}
	}
	private void OnDisable()
	{
		// Unsubscribes only after Instance_noneCreate is found non-null.
		if (MonoSingleton<TutorialManager>.Instance_noneCreate != null)
			MonoSingleton<TutorialManager>.Instance.eventTutoClick -= OnTutoClickFunction;
	}

	void OnClickFunction(GameObject go)
	{
		if (go == this.gameObject)
		{
			Utility.SafeInvoke(eventStage);
		}
	}
}
