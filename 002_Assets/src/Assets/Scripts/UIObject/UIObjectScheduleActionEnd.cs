/*
 * Completed-schedule window that fills its title from the schedule-type table entry matched to the
 * schedule's key, and shows that title only while the window has focus.
 */
using UnityEngine;

// 일정 완료 화면의 '완료된 일정' 창 처리 컨트롤러입니다.
public class UIObjectScheduleActionEnd : UIObjectScheduleAction
{
    [SerializeField]
    private UILabel labelTitle;

    // 정보 표시
    public override void SetData(AccountScheduleData data)
    {
        base.SetData(data);

        BaseCommon.BaseSchedule_Type_List sceduleInfo;
        MonoSingleton<XtsDataManager>.Instance.TryGetScheduleInfo(data.schedule_data.ScheduleKey, out sceduleInfo);

        // A key with no table entry leaves the title's previous text in place.
        if (sceduleInfo != null)
        {
            labelTitle.text = sceduleInfo.ScheduleTypeTitleDesc;
        }
    }

    public override void SetFocus(bool focus)
    {
        base.SetFocus(focus);

        labelTitle.gameObject.SetActive(focus);
    }
}
