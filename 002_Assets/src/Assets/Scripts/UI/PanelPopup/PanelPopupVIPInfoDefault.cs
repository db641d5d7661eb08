/*
 * Fills the current-VIP view: the current and next VIP badges, the points still needed, a progress
 * gauge toward the next grade, and a reward prompt once enough points are held. SetData rebuilds
 * all of it from AccountManager and runs again on every eventVipUp while the component is enabled.
 */
using UnityEngine;

public class PanelPopupVIPInfoDefault : MonoBehaviour
{
    public UILabel labelCurrentVIP;
    public UISprite spriteVipCurrent;
    public UILabel labelachieve;
    public UILabel labelNextPoint;
    public UISprite spriteVipNext;
    public UISlider sliderPointGuage;
    public UILabel labelPointGuage;
    public UILabel labelPointRule;
    public UILabel labelNone;

    int m_CurrentvipGrade;
    int m_maxVipGrade;

    private void OnEnable()
    {
        // Subscribed only while enabled, so a hidden panel is not rebuilt on VIP changes.
        Singleton<AccountManager>.Instance.eventVipUp += SetData;
    }

    private void OnDisable()
    {
        Singleton<AccountManager>.Instance.eventVipUp -= SetData;
    }

    public void SetData()
    {
        Init();
        m_CurrentvipGrade = Singleton<AccountManager>.Instance.GetVipGrade;
        // Grade 0 shows the none label and hides the current badge.
        labelNone.gameObject.SetActive(m_CurrentvipGrade == 0);

        int currentPoint = Singleton<AccountManager>.Instance.GetVipPoint;
        // Grades go up to 15; at that grade the next badge repeats the current one and the gauge
        // shows full.
        m_maxVipGrade = 15;

        spriteVipCurrent.gameObject.SetActive(!(m_CurrentvipGrade == 0));
        spriteVipCurrent.spriteName = CommonDefine.VIP_GRADE_TYPE[m_CurrentvipGrade];

        BaseCommon.BaseVip baseVip;
        if (m_CurrentvipGrade != m_maxVipGrade)
        {
            spriteVipNext.spriteName = CommonDefine.VIP_GRADE_TYPE[m_CurrentvipGrade + 1];
           
            baseVip = MonoSingleton<XtsDataManager>.Instance.GetVipID(m_CurrentvipGrade + 1);

            // Example: 250 points toward a next grade needing 300 gives 50 still needed, a 250/300
            // label and a gauge value of about 0.83.
            labelNextPoint.text = Localization.Get("UIObjectVIPBanner_NextAddPoint", baseVip.VipPoint - currentPoint);
            labelPointGuage.text = Localization.Get("NumberCurMax",currentPoint, baseVip.VipPoint);

            sliderPointGuage.value = (float)currentPoint / (float)baseVip.VipPoint;
        }
        else
        {
            spriteVipNext.spriteName = CommonDefine.VIP_GRADE_TYPE[m_CurrentvipGrade];
           
            baseVip = MonoSingleton<XtsDataManager>.Instance.GetVipID(m_CurrentvipGrade);
            labelNextPoint.text = Localization.Get("MaxStamina");
            labelPointGuage.text = Localization.Get("MaxStamina");
            sliderPointGuage.value = 1;
        }

        // Below the top grade, baseVip holds the next grade's data, so reaching its points offers
        // the reward for grade + 1; confirming the box sends Request_VipReward.
        if (currentPoint >= baseVip.VipPoint && m_CurrentvipGrade < m_maxVipGrade)
        {
            int grade = m_CurrentvipGrade + 1;
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_VIP_Reward_Success_Data", grade), RequsetVipReward, null);
        }
    }

    void RequsetVipReward()
    {
        MonoSingleton<RWebSocketClientManager>.Instance.Request_VipReward();
    }

    private void Init()
    {
        labelCurrentVIP.text = Localization.Get("UIObjectVIPBanner_CurrentVip");
        labelachieve.text = Localization.Get("UIObjectVIPBanner_achieve");
        labelPointRule.text = Localization.Get("PanelPopupVIPInfo_Defalut_PointRule");
        labelNone.text = Localization.Get("GameCharacterAttribute_None");
    }
}
