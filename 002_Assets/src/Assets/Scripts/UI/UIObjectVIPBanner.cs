/*
 * Fills a VIP status banner from the account's current VIP grade and points. It looks up the point
 * threshold of the next grade and shows progress toward it as a gauge and as text. It switches to
 * the "max" layout when the top grade is reached or the threshold is met, and previews the rewards
 * of the next grade. SetData must run before the banner shows real values, and its call order
 * matters because later steps read m_GradeUpvipPoint, which VipPointSet sets. The single button
 * either asks to claim the grade-up reward or opens the VIP info popup.
 */
using UnityEngine;
using BaseCommon;
using System.Collections.Generic;

public class UIObjectVIPBanner : MonoBehaviour 
{
	public UILabel labelCurrentVip;
	public UILabel labelNext;
	public UILabel labelReward;
	public UILabel labelNextPoint;
	public UILabel labelachieve;
	public UILabel labelPointGuage;
	public UISprite spriteGuage;
	public UISprite spriteVipCurrent;
	public UISprite spriteVipNextReward;
	public UISprite spriteVipNext;

	public UILabel labelVipNone;
	public GameObject objVipMax;
	public GameObject objVipNormal;
	public UISprite spriteVipMaxPointGuage;
	public UILabel labelVipMaxPoint;
	public UILabel labelBtn;

	public GameObject btnVipInof;
	/// <summary>
	/// VipPoint of the next grade, or of the top grade itself once m_vipMaxGrade is reached; it is
	/// the denominator of the gauge.
	/// </summary>
	private float m_GradeUpvipPoint;
	private float m_beforeGraeUpVipPoint;

	private float m_CurrentVipPoint;
	private int m_vipMaxGrade;
	private int m_CurrentvipGrade;

    /// <summary>
    /// Reward count at which the banner shows four rewards with the Value2 text instead of three
    /// with Value1.
    /// </summary>
    private int m_vipUpGradeRewardViewCount = 4;
	void Awake(){
		// Assigning onClick replaces any handler already registered on the button.
		UIEventListener.Get(btnVipInof).onClick= OnClickFunction;
	}
	public void SetData()
	{
		Init ();

		VipPointSet ();
		VipBannerSet ();
		VipGuageMaxCheck ();
		FirstVipReward ();

		VipNoneCheck ();


	}

	private void Init()
	{
        m_CurrentvipGrade = Singleton<AccountManager>.Instance.GetVipGrade;
        m_CurrentVipPoint = Singleton<AccountManager>.Instance.GetVipPoint;
        // The top grade is fixed at 15, and OnClickFunction tests the same literal, so both must
        // change together.
        m_vipMaxGrade = 15;
	}
	private void VipNoneCheck()
	{
		if(m_CurrentvipGrade>0)
		{
			labelVipNone.gameObject.SetActive(false);
			spriteVipCurrent.gameObject.SetActive(true);
			// The sprite table is indexed by grade, so CommonDefine.VIP_GRADE_TYPE needs entries
			// from 1 up to m_vipMaxGrade.
			spriteVipCurrent.spriteName = CommonDefine.VIP_GRADE_TYPE[m_CurrentvipGrade];
		}
		else
		{
			labelVipNone.text = Localization.Get("GameCharacterAttribute_None");
			spriteVipCurrent.gameObject.SetActive(false);
		}
	}
	private void VipBannerSet()
	{
		labelNext.text = Localization.Get("UIObjectVIPBanner_achieve_reward");
		labelachieve.text = Localization.Get("UIObjectVIPBanner_achieve");
		labelCurrentVip.text = Localization.Get("UIObjectVIPBanner_CurrentVip");
		// Points still needed, e.g. a threshold of 1000 with 750 points shows 250.
		labelNextPoint.text = Localization.Get("UIObjectVIPBanner_NextAddPoint", m_GradeUpvipPoint-m_CurrentVipPoint);
		labelPointGuage.text =  Localization.Get("NumberCurMax", m_CurrentVipPoint, m_GradeUpvipPoint);
		// Progress ratio, e.g. 750 / 1000 fills the gauge to 0.75.
		spriteGuage.fillAmount = m_CurrentVipPoint/m_GradeUpvipPoint;
		labelBtn.text = Localization.Get("UIObjectVIPBanner_btn_vipCharge_reward");
	}
	private void VipPointSet()
	{
		// Below the top grade, the rows of both the current grade and the next grade are read, and
		// the next grade's sprite is shown as the target.
		if(m_CurrentvipGrade != m_vipMaxGrade)
		{
			BaseVip beforeVipid = MonoSingleton<XtsDataManager>.Instance.GetVipID(m_CurrentvipGrade);
			m_beforeGraeUpVipPoint = beforeVipid.VipPoint;
			BaseVip vipid = MonoSingleton<XtsDataManager>.Instance.GetVipID(m_CurrentvipGrade+1);
			m_GradeUpvipPoint = vipid.VipPoint;

			objVipNormal.gameObject.SetActive(true);
			objVipMax.gameObject.SetActive(false);
			spriteVipNextReward.spriteName= CommonDefine.VIP_GRADE_TYPE[m_CurrentvipGrade+1];
			
			spriteVipNext.spriteName= CommonDefine.VIP_GRADE_TYPE[m_CurrentvipGrade+1];
		}
		else
		{
			// At the top grade there is no next row, so the top grade's own threshold is used and
			// both sprites show the top grade.
			BaseVip vipid = MonoSingleton<XtsDataManager>.Instance.GetVipID(m_vipMaxGrade);
			m_GradeUpvipPoint = vipid.VipPoint;
			
			objVipNormal.gameObject.SetActive(false);
			objVipMax.gameObject.SetActive(true);
			spriteVipMaxPointGuage.fillAmount = 1;
			labelVipMaxPoint.text = Localization.Get("MaxStamina");
			spriteVipNextReward.spriteName= CommonDefine.VIP_GRADE_TYPE[m_vipMaxGrade];
			
			spriteVipNext.spriteName= CommonDefine.VIP_GRADE_TYPE[m_vipMaxGrade];

		}
	}

	private void VipGuageMaxCheck()
	{
		// Runs after VipBannerSet, so when points reach the threshold it overrides the layout and
		// the button label that VipBannerSet chose. E.g. 1200 points against 1000 shows the max
		// layout, and below grade 15 the button reads as an upgrade.
		if( m_CurrentVipPoint >= m_GradeUpvipPoint )
		{
            objVipNormal.gameObject.SetActive(false);
            objVipMax.gameObject.SetActive(true);	
			labelVipMaxPoint.text = Localization.Get("MaxStamina");
            if (m_CurrentvipGrade != m_vipMaxGrade)              
            {
                labelBtn.text = Localization.Get("LabelVIPBtn_UpGrade");
            }
            spriteVipMaxPointGuage.fillAmount = 1;
		}
	}
    

	private void FirstVipReward()
	{
		List<XtsDataManager.VipRewardInfo> aList;
        // Looks up the rewards of the next grade; at the top grade this asks for grade 16, and if
        // no entry is found the reward label is hidden.
        if (false == MonoSingleton<XtsDataManager>.Instance.TryGetVipRewardInfo(m_CurrentvipGrade+1, out aList))
		{
			labelReward.gameObject.SetActive(false);
			return;
		}
        int getNextVIPRewardCount = aList.Count;        
		labelReward.gameObject.SetActive(true);
        // Four or more rewards show the first four; otherwise the first three are shown, so a list
        // found here is expected to hold at least three entries.
        if (m_vipUpGradeRewardViewCount <= getNextVIPRewardCount)
        {
      
            labelReward.text = Localization.Get("PanelPopupVIPGradeUpReward_Value2"
                , aList[0].viprewardDesc, aList[1].viprewardDesc, aList[2].viprewardDesc, aList[3].viprewardDesc);
        }
        else
        {
            labelReward.text = Localization.Get("PanelPopupVIPGradeUpReward_Value1"
                , aList[0].viprewardDesc, aList[1].viprewardDesc, aList[2].viprewardDesc);
        }
	}

	private void RequsetVipReward()
	{
        MonoSingleton<RWebSocketClientManager>.Instance.Request_VipReward();
	}
	private void OpenVipInfo()
	{
		PanelPopupVIPInfo panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupVIPInfo>("PanelPopupVIPInfo");
		UIPopupPanelManager.PlayPopup(panel);
	}
	private void OnClickFunction(GameObject go)
	{
		
		if(go== btnVipInof)
		{
			// Below the top grade, the same condition that VipGuageMaxCheck used to switch to the
			// upgrade label decides between claiming and showing info.
			if(m_CurrentVipPoint >= m_GradeUpvipPoint && m_CurrentvipGrade < 15)
			{
                int nextVipGrade = m_CurrentvipGrade + 1;
                // The confirm callback sends the reward request; no action is given for cancel.
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(
                    Localization.Get("MessageBox_VIP_Reward_Success_Data", nextVipGrade),
                    () => RequsetVipReward(), null);
			}
			else
			{
				OpenVipInfo();
			}
		}
	}
}
