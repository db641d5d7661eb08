/*
 * Drives one schedule slot through a small state machine, showing a group of
 * UIObjectScheduleAction objects for the current state. SetData picks Scheduleing or ScheduleEnd
 * from the time elapsed since the start, and the end of the first Scheduleing action moves the
 * slot to ScheduleEnd. SetClickedData turns a collect into ScheduleGet or ScheduleLucky, whose
 * first action moves the slot back to Scheduleing. Each change clears the previous group, may play
 * a speech line, and activates the new group with the current data.
 */
using BaseCommon;
using RCommon;
using System;
using UnityEngine;

public class UIObjectSchedule : MonoBehaviour
{
    /// <summary>
    /// Values other than None index actionData, so the serialized array must hold the groups in
    /// this order.
    /// </summary>
    public enum State
    {
        None = -1,
        Scheduleing = 0,
        ScheduleEnd = 1,
        ScheduleGet = 2,
        ScheduleLucky = 3,
    }

    [Serializable]
    public class ScheduleActions
    {
        public UIObjectScheduleAction[]     scriptActions;             
    }

    [SerializeField]
    ScheduleActions[] actionData;

    [SerializeField]
    UIObjectSpeech scriptSpeech;

    [SerializeField]
    AudioClip audioGetSchedule;

    [SerializeField]
    AudioClip audioGetCriticalSchedule;

    AccountScheduleData m_targetData;

    ScheduleActions     m_activatedActions;

    BaseSchedule_Type_List m_typeData;

    State m_state = State.None;

    void Awake()
    {
        // Only the first action of each group reports its end; ScheduleEnd has no end handler and
        // stays until a click.
        actionData[(int)State.Scheduleing].scriptActions[0].eventActionEnd          = OnEventIngEnd;
        actionData[(int)State.ScheduleGet].scriptActions[0].eventActionEnd          = OnEventGetEnd;
        actionData[(int)State.ScheduleLucky].scriptActions[0].eventActionEnd        = OnEventGetEnd;
    }
    
    public void SetData(AccountScheduleData data, int char_grade)
    {
        m_targetData = data;
        // ChangeState checks m_typeData for null before reading speech keys from it.
        MonoSingleton<XtsDataManager>.Instance.TryGetScheduleInfo(data.schedule_data.ScheduleKey, out m_typeData);

        // finish_time is in seconds, compared against local DateTime.Now; for example, 3600 with a
        // start 4000 seconds ago gives ScheduleEnd.
        int finish_time = MonoSingleton<XtsDataManager>.Instance.GetScheduleTime(char_grade);

        if ((DateTime.Now - data.startTime).TotalSeconds >= finish_time)
            ChangeState(State.ScheduleEnd);
        else
            ChangeState(State.Scheduleing);
    }

    public byte GetSlotData()
    {
        // Returns 0 when no data is set.
        if (m_targetData == null) return 0;
        return m_targetData.schedule_data.Slot;
    }

    public bool IsRewardGainable()
    {
        // Needs SetData first; returns true once a minute has passed since startTime, regardless
        // of finish_time.
        return (DateTime.Now - m_targetData.startTime).TotalMinutes >= 1;
    }

    public void SetSelect(bool is_selected)
    {
        if (m_activatedActions == null) return;
        for (int i = 0, iend = m_activatedActions.scriptActions.Length; i < iend; ++i)
            m_activatedActions.scriptActions[i].SetFocus(is_selected);
    }

    public void SetClickedData(int money, int bonus_money, bool jump_next_state)
    {
        switch (m_state)
        {
            case State.Scheduleing:
            case State.ScheduleEnd:
                // jump_next_state returns the slot to Scheduleing; from Scheduleing itself this
                // does nothing, because ChangeState ignores the current state.
                if (!jump_next_state)
                {
                    // Amounts are set before ChangeState, which clears only the previous group's
                    // actions, so they survive into the new group. For Lucky, the first action
                    // gets the base amount and the second gets the bonus, and both sounds play.
                    if (bonus_money > 0)
                    {
                        actionData[(int)State.ScheduleLucky].scriptActions[0].SetMoney(money);
                        actionData[(int)State.ScheduleLucky].scriptActions[1].SetMoney(bonus_money);
                        ChangeState(State.ScheduleLucky);
                        MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioGetSchedule);
                        MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioGetCriticalSchedule);
                    }
                    else
                    {
                        for (int i = 0, iend = actionData[(int)State.ScheduleGet].scriptActions.Length; i < iend; ++i)
                            actionData[(int)State.ScheduleGet].scriptActions[i].SetMoney(money);
                        ChangeState(State.ScheduleGet);
                        MonoSingleton<AudioManager>.Instance.PlayAudioClip(audioGetSchedule);
                    }
                }
                else
                {
                    ChangeState(State.Scheduleing);
                }
                break;
        }
    }

    public void ShowEmptySpeech()
    {
        string speech = MonoSingleton<XtsDataManager>.Instance.GetScheduleSpeech(m_typeData.ScheduleNoGoldText);

        if (!string.IsNullOrEmpty(speech))
            scriptSpeech.Activate(speech);
    }

    void ChangeState(State target_state)
    {
        // Repeating the current state does not restart its actions.
        if (target_state == m_state) return;
        m_state = target_state;

        if (m_activatedActions != null)
        {
            for (int i = 0, iend = m_activatedActions.scriptActions.Length; i < iend; ++i)
                m_activatedActions.scriptActions[i].Clear();
        }

        if (m_typeData != null)
        {
            string speech = string.Empty;
            // Only the Get and Lucky states have a speech line.
            switch (target_state)
            {
                case State.ScheduleGet:
                    speech = MonoSingleton<XtsDataManager>.Instance.GetScheduleSpeech(m_typeData.ScheduleGetGoldText);
                    break;
                case State.ScheduleLucky:
                    speech = MonoSingleton<XtsDataManager>.Instance.GetScheduleSpeech(m_typeData.ScheduleGetGreatText);
                    break;
            }

            if (!string.IsNullOrEmpty(speech))
                scriptSpeech.Activate(speech);
        }

        m_activatedActions = actionData[(int)target_state];
        for (int i = 0, iend = m_activatedActions.scriptActions.Length; i < iend; ++i)
        {
            var target = m_activatedActions.scriptActions[i];       
            target.SetData(m_targetData);
            target.Activate();
        }
    }

    public void Clear()
    {
        m_targetData = null;
        // None differs from every real state, so the next SetData always activates a group;
        // m_activatedActions is kept and gets cleared again on that change.
        m_state = State.None;
        scriptSpeech.Clear();
        if (m_activatedActions != null)
        {
            for (int i = 0, iend = m_activatedActions.scriptActions.Length; i < iend; ++i)
                m_activatedActions.scriptActions[i].Clear();
        }
    }

    void OnEventIngEnd()
    {
        ChangeState(State.ScheduleEnd);
    }

    void OnEventGetEnd()
    {
        ChangeState(State.Scheduleing);
    }
}
