using UnityEngine;

// 일정 완료 화면의 '보상 목록' 창 처리 컨트롤러입니다.
public class UIObjectScheduleActionGet : UIObjectScheduleAction
{
    [SerializeField]
    private UILabel labelMoney;
    [SerializeField]
    private UIObjectVIP scriptVIP;

    // 정보 표시
    public override void SetData(AccountScheduleData data)
    {
        base.SetData(data);

        if (scriptVIP != null)
        {
            // The VIP display is reset to level 0 on every SetData.
            scriptVIP.SetVIPLevel(0);
        }
    }

    // 활성화
    public override void Activate()
    {
        // 부모 클래스 함수 호출
        base.Activate();

        // IvkAniEnd fires once the activation clip has played its full length. Clear cancels a
        // pending call.
        base.Invoke("IvkAniEnd", base.animation.clip.length);
    }

    // 재화 설정
    public override void SetMoney(int money)
    {
        base.SetMoney(money);

        labelMoney.text = Localization.Get("Number", money);
    }

    // 연출 종료 알림
    private void IvkAniEnd()
    {
        // Listeners learn here that the reward animation has finished.
        Utility.SafeInvoke(eventActionEnd);
    }

    public override void Clear()
    {
        base.Clear();

        if (scriptVIP != null)
        {
            scriptVIP.Clear();
        }

        // This cancels a pending end notice, so a cleared window does not report a finished
        // animation.
        CancelInvoke("IvkAniEnd");
    }
}
