/*
 * Popup announcing a league result. SetData picks the daily layout for DAY_UP or DAY_DOWN or the
 * weekly layout for WEEK, then fills the title and text; daily results with league info also show
 * the league's name, icon and joined buff texts. The two-button layout appears only for weekly
 * rewards in single ranking mode. Either OK button closes the popup, and the recommend button
 * opens an attribute notice.
 */
using UnityEngine;

public class PanelPopupRankLeagueReward : UIPopupPanel
{
	public UILabel labelTitle;

	public UILabel labelBtnOK;

	public GameObject btnOK;

	public GameObject btnOK2;

	public GameObject btnRecommend2;

	public GameObject goDayReward;

	public GameObject goWeekReward;

	public GameObject goOneButton;

	public GameObject goTwoButton;

	public UILabel labelBtnEvent;

	public UILabel labelDayLeague;

	public UILabel labelDayText;

	public UISprite sprDayLeague;

	public UILabel labelDayLeagueBuff;

	public UILabel labelWeekText;

	public UILabel labelWeekSubText;

	private void Awake()
	{
		// Uses += so these handlers are added to any onClick already set rather than replacing it.
		UIEventListener.Get(btnOK).onClick += OnClickFunction;
		UIEventListener.Get(btnOK2).onClick += OnClickFunction;
		UIEventListener.Get(btnRecommend2).onClick += OnClickFunction;
	}

	/// <summary>
	/// _info matters only for daily types; without it the league labels are emptied and the icon is
	/// set to "blank". Any other type sets only visibility and button labels.
	/// </summary>
	public virtual void SetData(CommonDefine.LEAGUE_REWARD_TYPE _type, AccountDailyChallengeMyLeagueInfo _info = null)
	{
		goDayReward.SetActive(_type == CommonDefine.LEAGUE_REWARD_TYPE.DAY_UP || _type == CommonDefine.LEAGUE_REWARD_TYPE.DAY_DOWN);
		goWeekReward.SetActive(_type == CommonDefine.LEAGUE_REWARD_TYPE.WEEK);
		// Exactly one of the two button layouts ends up visible, because the one-button layout
		// mirrors this one.
		goTwoButton.SetActive(_type == CommonDefine.LEAGUE_REWARD_TYPE.WEEK && Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode);
		goOneButton.SetActive(!goTwoButton.activeSelf);
		labelBtnEvent.text = Localization.Get("PanelPopupRankLeagueReward_Event_Button");
		switch (_type)
		{
		case CommonDefine.LEAGUE_REWARD_TYPE.DAY_UP:
			labelTitle.text = Localization.Get("PanelPopupRankLeagueReward_Day_Title_Up");
			labelDayText.text = Localization.Get("PanelPopupRankLeagueReward_Day_Text_Up");
			if (_info != null)
			{
				System.Collections.Generic.List<string> dailyBuffTexts = MonoSingleton<XtsDataManager>.Instance.GetDailyBuffTexts(_info.league);
				string text = string.Empty;
				// Buff texts are joined with " / ": ["A","B","C"] gives "A / B / C", and an empty
				// list gives an empty string.
				if (dailyBuffTexts.Count > 0)
				{
					text = dailyBuffTexts[0];
					for (int i = 1; i < dailyBuffTexts.Count; i++)
					{
						text = text + " / " + dailyBuffTexts[i];
					}
				}
				labelDayLeague.text = CommonDefine.LEAGUE_STRING_NAMES[_info.league];
				sprDayLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[_info.league];
				labelDayLeagueBuff.text = text;
			}
			else
			{
				labelDayLeague.text = string.Empty;
				labelDayLeagueBuff.text = string.Empty;
				sprDayLeague.spriteName = "blank";
			}
			break;
		case CommonDefine.LEAGUE_REWARD_TYPE.DAY_DOWN:
			labelTitle.text = Localization.Get("PanelPopupRankLeagueReward_Day_Title_Down");
			labelDayText.text = Localization.Get("PanelPopupRankLeagueReward_Day_Text_Down");
			if (_info != null)
			{
				System.Collections.Generic.List<string> dailyBuffTexts = MonoSingleton<XtsDataManager>.Instance.GetDailyBuffTexts(_info.league);
				string text = string.Empty;
				if (dailyBuffTexts.Count > 0)
				{
					text = dailyBuffTexts[0];
					for (int i = 1; i < dailyBuffTexts.Count; i++)
					{
						text = text + " / " + dailyBuffTexts[i];
					}
				}
				labelDayLeague.text = CommonDefine.LEAGUE_STRING_NAMES[_info.league];
				sprDayLeague.spriteName = CommonDefine.LEAGUE_ICON_NAMES[_info.league];
				labelDayLeagueBuff.text = text;
			}
			else
			{
				labelDayLeague.text = string.Empty;
				labelDayLeagueBuff.text = string.Empty;
				sprDayLeague.spriteName = "blank";
			}
			break;
		case CommonDefine.LEAGUE_REWARD_TYPE.WEEK:
			labelTitle.text = Localization.Get("PanelPopupRankLeagueReward_Week_Title");
			// In modes other than these two, the weekly texts keep whatever they held before.
			if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.SingleRankingMode)
			{
				labelWeekText.text = Localization.Get("PanelPopupRankLeagueReward_Week_Text");
				labelWeekSubText.text = Localization.Get("PanelPopupRankLeagueReward_Week_TextSub");
			}
			else if (Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.DailyChallengeMode)
			{
				labelWeekText.text = Localization.Get("PanelPopupDailyChallengeReward_Week_Text");
				labelWeekSubText.text = Localization.Get("PanelPopupDailyChallengeReward_Week_TextSub");
			}
			break;
		}
		labelBtnOK.text = Localization.Get("PanelPopup_btnOK");
	}

	private void OnClickFunction(GameObject obj)
	{
		// Close and recommend are checked separately, so the recommend button opens the notice
		// without closing this popup.
		if (obj == btnOK || obj == btnOK2)
		{
			Out();
		}
		if (obj == btnRecommend2)
		{
			PanelPopupNotice panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNotice>("PanelPopupNotice");
			panel.SetData(WebNoticeManager.NoticeType.AttribNotice, true);
			UIPopupPanelManager.PlayPopup(panel);
		}
	}
}
