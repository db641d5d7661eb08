/*
 * Showcase stage panel listing the play count, entry condition and clear condition for
 * GlobalData.SelectedStageInfo. SetData fills the texts and caches the two entry-condition
 * strings. CheckShowCasePossible relies on those cached strings, so SetData must run first; it
 * then recolors the texts for a given team and shows the play button only when every condition
 * holds. While the panel is enabled, each Timer tick checks the reset countdown, and at zero it
 * refills the play count and reruns SetData.
 */
using UnityEngine;

public class UIObjectShowCasePlayInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel labelPlayCountHead;
    [SerializeField]
    private UILabel lablePlayCountBody;
    [SerializeField]
    private UILabel labelEnterConditionHead;
    [SerializeField]
    private UILabel labelEnterConditionBody;
    [SerializeField]
    private UILabel labelClearConditionHead;
    [SerializeField]
    private UILabel labelClearConditionBody;
    [SerializeField]
    private GameObject goBtnPlay;

    /// <summary>
    /// Set by SetData: empty for stage 1, otherwise the localized default entry rule.
    /// </summary>
    private string enterDefaultCondition = string.Empty;    // 진입조건 설명 : 기본
    /// <summary>
    /// Stage-specific entry description, cached by SetData for CheckShowCasePossible.
    /// </summary>
    private string enterCondition = string.Empty;           // 진입조건 설명 : 값

    void OnEnable()
    {
        Timer.eventUpdateTime += UpdateTime;
    }

    void OnDisable()
    {
        Timer.eventUpdateTime -= UpdateTime;
    }

    void UpdateTime()
    {
        int showcase_reset_remain = 0;

        // Reads the remaining showcase reset time into showcase_reset_remain.
        MonoSingleton<Timer>.Instance.ConvertTime(Timer.TIME_TYPE.SHOWCASE_RESET_REMAIN, out showcase_reset_remain);

        // A remaining time of 0 triggers the reset, which refills the count to MaxPlayCount.
        if (showcase_reset_remain == 0)
        {
            // 회수 초기화 갱신
            Singleton<AccountShowCaseManager>.Instance.RefreshShowCasePlayCount(Singleton<AccountShowCaseManager>.Instance.MaxPlayCount);

            // 다시 선택해준다.
            SetData();
        }
    }

    public void SetData()
    {
        // 진입조건
        labelEnterConditionBody.color = new Color(211/255f, 211/255f, 211/255f, 255/255f);           // 진입조건 : 폰트 컬러
        lablePlayCountBody.color = new Color(208 / 255f, 208 / 255f, 208 / 255f, 255 / 255f);       // 회수 : 폰트 컬러

        // 클리어조건
        labelClearConditionHead.text = Localization.Get("PanelPopupShowCaseStageSelect_Clear_Condition");
        labelClearConditionBody.text = Singleton<GlobalData>.Instance.SelectedStageInfo.clearConditionDesc;
    
        // 진입조건 설명
        enterDefaultCondition = string.Empty;
        labelEnterConditionHead.text = Localization.Get("PanelPopupShowCaseStageSelect_Enter_Condition");
        enterCondition = Singleton<GlobalData>.Instance.SelectedStageInfo.enterConditionDesc;
        // Stage 1 shows only its own condition. Later stages add the default entry rule on a
        // second line.
        if (Singleton<GlobalData>.Instance.SelectedStageInfo.stageNum != 1)
        {
            enterDefaultCondition = Localization.Get("ShowCaseDefault_Enter_Condition");
            labelEnterConditionBody.text = string.Format("{0}\n{1}", enterCondition, enterDefaultCondition);
        }
        else 
        {
            labelEnterConditionBody.text = enterCondition;
        }

        // 회수
        labelPlayCountHead.text = Localization.Get("PanelPopupShowCaseStageSelect_Play_Count");
        lablePlayCountBody.text = Localization.Get("NumberCurMax", Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount,
                                                                                Singleton<AccountShowCaseManager>.Instance.MaxPlayCount);

        // 추천동료를 초기화해준 뒤 update에 필요한 정보 계산
        Singleton<AccountGameCharacterManager>.Instance.RecommendGamecharClear();
        // CheckShowCasePossible later reads per-team active recommended counts from what this
        // builds for the selected music group.
        Singleton<AccountGameCharacterManager>.Instance.RecommendGamecharSet(Singleton<GlobalData>.Instance.SelectMusicGroupKey);
    }

    public void CheckShowCasePossible(byte team_index)
    {
        // 진입조건, 플레이 회수가 되는지 판단하고 색을 칠해준다.
        // 진입조건
        labelEnterConditionBody.color = new Color(211/255f, 211/255f, 211/255f, 255/255f);           // 진입조건 : 폰트 컬러
        // Texts and colors are reset first so that red markup from an earlier call does not
        // linger.
        labelEnterConditionBody.text = string.Format("{0}\n{1}", enterCondition, enterDefaultCondition);

        lablePlayCountBody.color = new Color(208 / 255f, 208 / 255f, 208 / 255f, 255 / 255f);       // 회수 : 폰트 컬러
        
        // Only active recommended characters in the given team count. The outer test below also
        // needs at least one play left.
        int recommendCharCount = Singleton<AccountGameCharacterManager>.Instance.GetActiveRecommendCharacterCount(team_index);

        // 정보 갱신
        if ( Singleton<GlobalData>.Instance.SelectedStageInfo.needCharacterCount <= recommendCharCount
            && Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount > 0)
        {
            // Floor rule: stage 1 is always open; any other stage may be at most CurrentBestFloor
            // + 1. With best floor 3, stage 4 passes and stage 5 fails.
            if ( Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1 >= Singleton<GlobalData>.Instance.SelectedStageInfo.stageNum 
                 || Singleton<GlobalData>.Instance.SelectedStageInfo.stageNum == 1)
            {
                // 갱신 가능!
                labelEnterConditionBody.color = new Color(211/255f, 211/255f, 211/255f, 255/255f);           // 06.16 컬러 변경
                goBtnPlay.SetActive(true);
                return;
            }
        }

        // Otherwise the failing parts are marked. When both fail, the whole body turns red. When
        // only the team is short, the stage condition gets NGUI [ff0000]…[-] markup. When only the
        // floor is short, the default rule gets that markup.
        if (Singleton<GlobalData>.Instance.SelectedStageInfo.needCharacterCount > recommendCharCount
            && Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1 < Singleton<GlobalData>.Instance.SelectedStageInfo.stageNum)
        {                
            // 둘 다 안되는 경우...
            labelEnterConditionBody.color = new Color(255f/255f, 0, 0, 255 / 255f);      //  06.16 - 폰트컬러
        }
        else if (Singleton<GlobalData>.Instance.SelectedStageInfo.needCharacterCount > recommendCharCount)
        {
            // 동료 수 조건 만족X
            labelEnterConditionBody.color = new Color(211 / 255f, 211 / 255f, 211 / 255f, 255 / 255f);       // 진입조건 : 폰트 컬러
            labelEnterConditionBody.text = string.Format("[ff0000]{0}[-]\n{1}", enterCondition, enterDefaultCondition);
        }
        else if (Singleton<AccountShowCaseManager>.Instance.CurrentBestFloor + 1 < Singleton<GlobalData>.Instance.SelectedStageInfo.stageNum)
        {
            // 회수 기본조건 만족X
            labelEnterConditionBody.color = new Color(211 / 255f, 211 / 255f, 211 / 255f, 255 / 255f);       // 진입조건 : 폰트 컬러
            labelEnterConditionBody.text = string.Format("{0}\n[ff0000]{1}[-]", enterCondition, enterDefaultCondition);
        }

        // 회수 갱신
        if (Singleton<AccountShowCaseManager>.Instance.CurrentPlayCount == 0)
        {
            // When the conditions hold but no plays are left, none of the branches above applies
            // and only this count turns red.
            lablePlayCountBody.color = new Color(255f / 255f, 0, 0, 255 / 255f);       // 회수 : 폰트 컬러
        }

        // Every failing path ends here and hides the play button.
        goBtnPlay.SetActive(false);
    }
}
