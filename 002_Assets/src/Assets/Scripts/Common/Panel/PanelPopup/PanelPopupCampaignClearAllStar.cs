/*
 * Popup summing up a campaign all-star result. SetData picks a title and a text by whether the
 * reward was cleared, then hands the reward record to the embedded reward view, and OK closes the
 * popup.
 */
using UnityEngine;

public class PanelPopupCampaignClearAllStar : UIPopupPanel
{
	public UILabel							labelTitle;
	public UILabel							labelData;
	public GameObject						btnOk;
	public PanelPopupCampaignClearAllStarReward		rewardData;


	void Awake()
	{
		UIEventListener.Get(this.btnOk).onClick		= OnClickFunction;

	}

	public void SetData(int actKey, bool IsRewardClear, BaseCommon.BaseAct_Star_Reward starReward)
	{
		// Only the cleared text shows the reward count, while the reward view below is filled in
		// both branches.
		if(IsRewardClear)
		{
			this.labelTitle.text					= Localization.Get("PanelPopupCampaignClearAllStar_Reward_Title");
			this.labelData.text						= Localization.Get("PanelPopupCampaignClearAllStar_Reward_Data", starReward.RewardCount);
	
		}
		else
		{
			this.labelTitle.text					= Localization.Get("PanelPopupCampaignClearAllStar_NotReward_Title");
			this.labelData.text						= Localization.Get("PanelPopupCampaignClearAllStar_NotReward_Data");

		}
		this.rewardData.SetData(starReward);

	}

	public System.Action<int, int> eventClearAllStar;


	void OnClickFunction(GameObject go)
	{
		if(go == this.btnOk)
		{
			this.Out();
		}
	}
}
