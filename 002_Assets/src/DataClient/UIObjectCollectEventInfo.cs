/*
 * Shows or hides the collect-event entry according to a game config value, and opens the event
 * notice popup when its button is clicked.
 */
using RCommon;
using UnityEngine;

public class UIObjectCollectEventInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel labelCount;

	[SerializeField]
	private GameObject btnEvent;

	private void Awake()
	{
		UIEventListener uIEventListener = UIEventListener.Get(this.btnEvent);
		uIEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
	}

	public void UpdateData()
	{
		// A config value above 0 enables the entry. Otherwise the button is hidden and the count
		// text is emptied.
		int gameConfigValueInt = MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("Use815Event");
		if (gameConfigValueInt > 0)
		{
			this.btnEvent.SetActive(true);
			EventInfo eventInfo = Singleton<AccountManager>.Instance.GetEventInfo();
			// The count falls back to 0 when the account has no event info.
			int count = 0;
			if (eventInfo != null)
			{
				count = eventInfo.Count;
			}
			this.labelCount.text = Localization.Get("CollectEventNoti", new object[]
			{
				count
			});
		}
		else
		{
			this.btnEvent.SetActive(false);
			this.labelCount.text = string.Empty;
		}
	}

	private void OnClickFunction(GameObject obj)
	{
		if (obj == this.btnEvent)
		{
			// The exit callback is cleared before the popup is played, so no earlier handler runs
			// when this popup closes.
			PanelPopupNotice panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNotice>("PanelPopupNotice");
			panel.SetData(WebNoticeManager.NoticeType.Event_815, true);
			panel.eventOut = null;
			UIPopupPanelManager.PlayPopup(panel);
		}
	}
}
