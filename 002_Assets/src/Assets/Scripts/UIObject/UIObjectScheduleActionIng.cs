/*
 * Progress window for a running schedule. SetData derives an end time and a per-second gauge rate
 * from the character's grade. Activate subscribes OnUpdateTime to the shared Timer tick. Each tick
 * redraws the remaining time and the gauge, and raises eventActionEnd once when the gauge fills.
 * Clear must run to unsubscribe from Timer.
 */
using UnityEngine;

// 일정 완료 화면의 '진행중인 일정' 창 처리 컨트롤러입니다.
public class UIObjectScheduleActionIng : UIObjectScheduleAction
{
    [SerializeField]
    private UISprite sprGauge;
    [SerializeField]
    private UILabel labelTime;
    [SerializeField]
    private UILabel labelTitle;

    /// <summary>
    /// Gauge fraction gained per elapsed second.
    /// </summary>
    private float m_fTimeRate;
    /// <summary>
    /// True while subscribed and before the end has been reported; it stops Activate from
    /// subscribing twice and stops the end event from firing twice.
    /// </summary>
    private bool  m_isStateEnd;
    private System.DateTime m_endTime; 

	// 정보 표시
    public override void SetData(AccountScheduleData data)
    {
        base.SetData(data);

        AccountGameCharacter characterData;
        Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(
            data.schedule_data.CharacterSrl, out characterData);

        // 타임 정보 설정
        int scheudleTime = MonoSingleton<XtsDataManager>.Instance.GetScheduleTime(characterData.GradeLevel);
        // A 600-second schedule gives 1/600, so the gauge reads 0.5 after 300 s. A non-positive
        // time falls back to 0.01, which fills the gauge in 100 s.
        m_fTimeRate = scheudleTime > 0 ? 1f / scheudleTime : 0.01f;
        m_endTime = m_scheduleData.startTime.AddSeconds(scheudleTime);

        // 타이틀 설정
        BaseCommon.BaseSchedule_Type_List sceduleInfo;
        MonoSingleton<XtsDataManager>.Instance.TryGetScheduleInfo(data.schedule_data.ScheduleKey, out sceduleInfo);

        labelTitle.text = sceduleInfo.ScheduleTypeTitleDesc;
    }

    public override void SetFocus(bool focus)
    {
        base.SetFocus(focus);

        labelTitle.gameObject.SetActive(focus);
        labelTime.gameObject.SetActive(focus);
    }

	// 활성화
    public override void Activate()
    {
        // 부모 클래스 함수 호출
        base.Activate();

        // 업데이트 이벤트 연결
        if (m_isStateEnd == false)
        {
            m_isStateEnd = true;
            Timer.eventUpdateTime += OnUpdateTime;
        }

        // UI 강제 갱신
        OnUpdateTime();
    }

    // 초기화
    public override void Clear()
    {
        base.Clear();

        m_isStateEnd   = false;
        m_fTimeRate    = 0f;
        Timer.eventUpdateTime -= OnUpdateTime;
    }

    // 업데이트
    private void OnUpdateTime()
    {
        // m_scheduleData is inherited from the base class; without it there is nothing to time, so
        // the window unsubscribes.
        if (m_scheduleData == null)
        {
            Clear();
            return;
        }

        System.TimeSpan spanTarget = m_endTime - System.DateTime.Now;
        // Minutes and seconds are printed without padding: 125 s left shows "2:5".
        labelTime.text = string.Format("{0}:{1}",
            (int)spanTarget.TotalMinutes,
            spanTarget.Seconds);

        System.TimeSpan span = System.DateTime.Now - m_scheduleData.startTime;
        float gauge = Mathf.Clamp01((float)span.TotalSeconds * m_fTimeRate);
        sprGauge.fillAmount = gauge;

        if (m_isStateEnd && gauge >= 1f)
        {
            m_isStateEnd = false;
            Utility.SafeInvoke(eventActionEnd);
        }
    }
}
