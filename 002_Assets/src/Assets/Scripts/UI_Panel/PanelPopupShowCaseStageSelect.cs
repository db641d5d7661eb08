/*
 * Stage picker for the showcase mode. A wrapping scroll list shows the stage infos from
 * AccountShowCaseManager, and the item at the centre becomes the selected stage whose song,
 * conditions, rewards, play count and lock state fill the detail area. m_beforeSelectStageInfo
 * keeps the same stage from being redrawn, and the selection is updated both when items are
 * recycled and after scrolling settles. Ready stores the stage as the music and showcase selection
 * and opens the campaign stage-play popup, while a timer hook refills the play count when the
 * reset time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelPopupShowCaseStageSelect : UIPopupPanel
{
	[SerializeField]
	private UIScrollView scrStageList;
	[SerializeField]
	private CustomUIWrapContent wrapContent;
	[SerializeField]
	private GameObject btnReady;
	[SerializeField]
	private GameObject btnClose;

	[SerializeField]
	private PanelBarTop topInfo;

	[SerializeField]
	private UITexture textureAlbum;
	[SerializeField]
	private UILabel labelSinger;
	[SerializeField]
	private UILabel labelSong;
	[SerializeField]
	private UIObjectShowCaseLockInfo lockState;

	[SerializeField]
	private UISprite sprDifficult;
	[SerializeField]
	private UISprite sprAttri;

	[SerializeField]
	private UILabel labelEnterConditionHead;
	[SerializeField]
	private UILabel labelEnterConditionBody;
	[SerializeField]
	private UILabel labelClearConditionHead;
	[SerializeField]
	private UILabel labelClearConditionBody;
	[SerializeField]
	private GameObject goFirstRewardComplete;

	[SerializeField]
	private UILabel labelFirstRewardHead;
	[SerializeField]
	private UILabel labelFirstRewardBody;

	[SerializeField]
	private UILabel labelRepeatRewardHead;
	[SerializeField]
	private UILabel labelRepeatRewardBody;

	[SerializeField]
	private UILabel labelCountHead;
	[SerializeField]
	private UILabel labelCountBody;
	[SerializeField]
	private UILabel labelResetAlarm;

	private List<StageInfo> m_listStageInfos;
	private StageInfo m_selectStageInfo;
	private StageInfo m_beforeSelectStageInfo;

	private void Awake()
	{
		UIEventListener.Get(btnReady).onClick = OnClickFunction;
		UIEventListener.Get(btnClose).onClick = OnClickFunction;

		wrapContent.onInitializeItem	= OnUpdateItem;
	}


	void OnEnable()
	{
		// The subscription follows enable and disable, so the timer updates this panel only while
		// it is shown.
		Timer.eventUpdateTime += UpdateTime;
	}

	void OnDisable()
	{
		Timer.eventUpdateTime -= UpdateTime;
	}

	void UpdateTime()
	{
		int remainSec;

		MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.SHOWCASE_RESET_REMAIN, out remainSec);

		// Once the showcase reset time reaches zero, the current play count is set back to
		// MaxPlayCount and the count label is redrawn.
		if (remainSec == 0)
		{
			Singleton<AccountShowCaseManager>.Instance.RefreshShowCasePlayCount(Singleton<AccountShowCaseManager>.Instance.MaxPlayCount);
			labelCountBody.text = Localization.Get("NumberCurMax",
				Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount,
				Singleton<AccountShowCaseManager>.Instance.MaxPlayCount);
		}
	}

	void OnClickFunction(GameObject _obj)
	{
		if (_obj == btnReady)
		{
			// Needs a selected stage. The music group is looked up from the stage's music key
			// before the stage itself is stored.
			Singleton<GlobalData>.Instance.SelectMusic((int)m_selectStageInfo.musicKey);
			Singleton<GlobalData>.Instance.SelectMusicGroup(MonoSingleton<XtsDataManager>.Instance.GetMusicGroupKeyForMusicKey((int)m_selectStageInfo.musicKey));
			Singleton<GlobalData>.Instance.SetShowcaseStage(m_selectStageInfo);

			PanelPopupCampaignStagePlay panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignStagePlay>("PanelPopupCampaignStagePlay");
			UIPopupPanelManager.PlayPopup(panel, true);
		}
		else if (_obj == btnClose)
		{
			Out();
		}
	}

	void SetSelectItemData()
	{
		XtsDataManager.MusicInfo selectInfo;
		// Nothing in the detail area changes when the music key has no music info.
		if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo((int)m_selectStageInfo.musicKey, out selectInfo))
		{
			textureAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(selectInfo.strMusicCoverAsset);
			labelSinger.text = selectInfo.strMusicSinger;
			labelSong.text = selectInfo.strMusicName;

			labelEnterConditionHead.text = Localization.Get("PanelPopupShowCaseStageSelect_Enter_Condition");
			labelEnterConditionBody.text = m_selectStageInfo.enterConditionDesc;

			labelClearConditionHead.text = Localization.Get("PanelPopupShowCaseStageSelect_Clear_Condition");
			labelClearConditionBody.text = m_selectStageInfo.clearConditionDesc;

			labelFirstRewardHead.text = Localization.Get("PanelPopupShowCaseStageSelect_FirstClear_Reward");
			labelFirstRewardBody.text = m_selectStageInfo.firstClearReward;

			labelRepeatRewardHead.text = Localization.Get("PanelPopupShowCaseStageSelect_RepeatClear_Reward");
			labelRepeatRewardBody.text = m_selectStageInfo.repeatClearReward;

			labelCountHead.text = Localization.Get("PanelPopupShowCaseStageSelect_Play_Count");
			labelCountBody.text = Localization.Get("NumberCurMax",
				Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount,
				Singleton<AccountShowCaseManager>.Instance.MaxPlayCount);

			sprDifficult.spriteName = CommonDefine.MODE_ICON_BIG_NAMES[(int)selectInfo.eSongDifficult];
			// Re-snaps the sprite size only when the difficulty sprite actually changed.
			if (sprDifficult.isChanged) sprDifficult.MakePixelPerfect();
			sprAttri.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)(int)m_selectStageInfo.attrib)];

			goFirstRewardComplete.SetActive(false);
			// Lock state compares the stage number with the best floor. With CurrentBestFloor 3,
			// stage 5 is Lock, stage 4 is New, and stages up to 3 are Clear and show the
			// first-reward-complete mark.
			if (lockState != null)
			{
				if (m_selectStageInfo.stageNum > Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1)
				{
					lockState.SetData(CommonDefine.ShowCaseStageState.Lock);
				}
				else if (m_selectStageInfo.stageNum == Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1)
				{
					lockState.SetData(CommonDefine.ShowCaseStageState.New);
				}
				else
				{
					goFirstRewardComplete.SetActive(true);
					lockState.SetData(CommonDefine.ShowCaseStageState.Clear);
				}
			}
		}
	}



	protected override void OnIn(bool isFirstCall)
	{
		topInfo.Play();
		// Clearing both selections makes the next centred item always redraw the detail area.
		m_beforeSelectStageInfo = null;
		m_selectStageInfo = null;


		// The stage list is fetched only on the first opening and kept afterwards.
		if(m_listStageInfos == null)
		{
			SetData();
		}

		// NextStageFloor minus one is passed as the item to centre, so floor 4 centres item 3.
		wrapContent.SetCenter(m_listStageInfos.Count, Singleton<AccountShowCaseManager>.Instance.NextStageFloor -1, true);

	}



	void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		if (m_listStageInfos == null)
		{
			return;
		}
		// realIndex keeps growing as the list wraps. Its absolute value modulo the stage count
		// maps it back, so with 5 stages a realIndex of -7 gives 7 % 5 = 2.
		int overByCountCount = Singleton<AccountShowCaseManager>.Instance.GetStageInfos().Count;

		UIObjectShowCaseStageInfo stageInfo = go.GetComponent<UIObjectShowCaseStageInfo>();
		if (stageInfo != null)
		{
			int setDataCount = Mathf.Abs(realIndex) % overByCountCount;
			stageInfo.SetData(m_listStageInfos[setDataCount]);
		}

		// After any item refresh the centre item is read again. The detail area is redrawn only
		// when its stage number differs from the previous selection; otherwise the method returns
		// before restarting the settle check.
		GameObject centerItem = wrapContent.GetCenterItem();
		UIObjectShowCaseStageInfo centerStageInfo = centerItem.GetComponent<UIObjectShowCaseStageInfo>();

		if (centerStageInfo != null)
		{
			m_selectStageInfo = centerStageInfo.GetStageInfo();

			if (m_selectStageInfo != null)
			{
				if (m_beforeSelectStageInfo == null)
				{
					m_beforeSelectStageInfo = m_selectStageInfo;
				}
				else if (m_beforeSelectStageInfo.stageNum == m_selectStageInfo.stageNum)
				{ 
					//Set select item same as before select item
					return;
				}
				m_beforeSelectStageInfo = m_selectStageInfo;
				SetSelectItemData();
			}
		}

		// Restarting by name keeps a single settle check running after each refresh.
		StopCoroutine("checkCenterItem");
		StartCoroutine("checkCenterItem");
		
	}

	/// <summary>
	/// Samples the centre item's position every 0.2 seconds until two samples match, meaning
	/// scrolling has stopped, then applies the same selection rule as OnUpdateItem. beforePos
	/// starts at zero, so at least one wait happens unless the centre item sits at the origin.
	/// </summary>
	IEnumerator checkCenterItem()
	{

		Vector3 beforePos = Vector3.zero;
		Vector3 currentPos = wrapContent.GetCenterItem().transform.position;

		while (beforePos != currentPos)
		{
			yield return new WaitForSeconds(0.2f);
			GameObject _item = wrapContent.GetCenterItem();
			beforePos = currentPos;
			currentPos = _item.transform.position;
		}

		GameObject item = wrapContent.GetCenterItem();
		UIObjectShowCaseStageInfo info = item.GetComponent<UIObjectShowCaseStageInfo>();

		if (info != null)
		{
			m_selectStageInfo = info.GetStageInfo();

			if (m_selectStageInfo != null)
			{
				if (m_beforeSelectStageInfo == null)
				{
					m_beforeSelectStageInfo = m_selectStageInfo;
				}
				else if (m_beforeSelectStageInfo.stageNum == m_selectStageInfo.stageNum)
				{
					//Set select item same as before select item
					yield break;
				}
				m_beforeSelectStageInfo = m_selectStageInfo;
				SetSelectItemData();
			}
		}

	}


	/// <summary>
	/// Caches the stage list reference and sets the reset notice text when that label exists.
	/// </summary>
	public void SetData()
	{
		m_listStageInfos = Singleton<AccountShowCaseManager>.Instance.GetStageInfos();
		if (labelResetAlarm != null)
		{
			labelResetAlarm.text = Localization.Get("PanelPopupShowCaseStageSelect_Reset_Alarm");
		}
	}
}
