/*
 * Shows the outcome of a grade-up: the upgraded character, a stat comparison against the
 * pre-upgrade copy, and a comma-joined list of schedule texts for the new grade. SetData must run
 * before OnIn, which reads the stored pair.
 */
using System.Collections.Generic;
using System.Text;
using RCommon;
using UnityEngine;

public class PanelPopupGradeUpResult : UIPopupPanel
{
    [SerializeField] UIObjectSlotCharacter slotCharacter;
    [SerializeField] UIObjectSimpleCharStatDiff scriptStatDiff;
    [SerializeField] UILabel labelTitle;
    [SerializeField] GameObject btnOk;
    [SerializeField] UILabel labelSchedule;

    private AccountGameCharacter m_beforeAccountGameCharacter;
    private AccountGameCharacter m_afterAccountGameCharacter;

    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
        labelTitle.text = Localization.Get("CharGradeUpTitle");
    }

    public void SetData(AccountGameCharacter before, AccountGameCharacter after)
    {
        m_beforeAccountGameCharacter = before;
        m_afterAccountGameCharacter = after;

        List<string> lstScheduleText;
        MonoSingleton<XtsDataManager>.Instance.TryGetScheduleTypeText(after.GradeLevel, out lstScheduleText);
        if (lstScheduleText.Count > 0)
        {
            StringBuilder sb = new StringBuilder();
            int curIndex = 0;
            int maxIndex = lstScheduleText.Count;

            // Commas go only between entries, so ["A","B","C"] becomes "A,B,C" and a single entry
            // appears alone. The Count > 0 check keeps the first Append from indexing an empty
            // list.
            while (true)
            {
                sb.Append(lstScheduleText[curIndex++]);
                if (curIndex >= maxIndex)
                    break;

                sb.Append(",");
            }

            labelSchedule.text = sb.ToString();
        }
        else
        {
            labelSchedule.text = string.Empty;
        }
    }

    protected override void OnIn(bool isFirstCall)
    {
        slotCharacter.SetData(m_afterAccountGameCharacter);
        // The argument order is after first, then before.
        scriptStatDiff.SetData(m_afterAccountGameCharacter, m_beforeAccountGameCharacter);
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            Out();
        }
    }
}
