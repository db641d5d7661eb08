/*
 * Renders one hidden-stage hint in its open or locked state, depending on the star count.
 */
using UnityEngine;
using BaseCommon;

public class PanelPopupHiddenStageHint : MonoBehaviour
{
    public GameObject objOpen;
    public UILabel labelHint;

    public GameObject objLock;
    public UILabel labelLockHint;

    int m_playConditionCout;


    public void SetData(BaseStage_Play_Condition_Group conditionGroup, int startCount)
    {
        // The hint is open once the stars reach HiddenOpenStarCount; for example, 7 stars against
        // 6 required. The text is then the description followed by " (progress/target)". Progress
        // comes from SetPlayConditionCount, which must be set before SetData.
        if (startCount >= conditionGroup.HiddenOpenStarCount)
        {
            objLock.gameObject.SetActive(false);
            objOpen.gameObject.SetActive(true);

            labelHint.text = string.Format(conditionGroup.PlayConditionDesc + " ({0}/{1})",
                m_playConditionCout,
                conditionGroup.PlayConditionValueMain);
        }
        else
        {
            objLock.gameObject.SetActive(true);
            objOpen.gameObject.SetActive(false);

            labelLockHint.text = Localization.Get("PanelPopupHiddenStage_Hint_Lock", conditionGroup.HiddenOpenStarCount);
        }
    }

    public int SetPlayConditionCount
    {
        set
        {
            m_playConditionCout = value;
        }
    }
}
