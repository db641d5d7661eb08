/*
 * Keeps one schedule record per character serial, built from server ScheduleInfo entries, and
 * reports the longest remaining schedule time. Login empties the table and then passes the list
 * through RefreshScheduleInfos, which creates or updates one entry per info through
 * RefreshScheduleInfo. Each entry stores a local start time set back by the elapsed seconds the
 * info reports. GetLongScheduleTime combines each entry with the character's grade level from
 * AccountGameCharacterManager and the required time from XtsDataManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AccountScheduleData
{
    public DateTime startTime;
    public RCommon.ScheduleInfo schedule_data;


    public AccountScheduleData() { }

    public static AccountScheduleData GetData(RCommon.ScheduleInfo data)
    {
        AccountScheduleData retData = new AccountScheduleData();

        retData.schedule_data = data;
        // The start time is now minus ElapseSecond, so a schedule reported 90 seconds in gets a
        // start time 90 seconds ago by the local clock.
        retData.startTime = DateTime.Now.AddSeconds(-data.ElapseSecond);

        return retData;
    }

    /// <summary>
    /// Overwrites fields on the stored schedule_data object instead of replacing it, so
    /// schedule_data must already be set, as GetData does.
    /// </summary>
    public void RefreshData(RCommon.ScheduleInfo data)
    {
        schedule_data.Slot = data.Slot;
        schedule_data.CharacterSrl = data.CharacterSrl;
        schedule_data.ScheduleKey = data.ScheduleKey;
        schedule_data.ElapseSecond = data.ElapseSecond;

        startTime = DateTime.Now.AddSeconds(-data.ElapseSecond);
    }
}


public class AccountScheduleManager : Singleton<AccountScheduleManager>
{
    /// <summary>
    /// Keyed by CharacterSrl, so a character holds at most one schedule.
    /// </summary>
    Dictionary<long, AccountScheduleData> m_dicSchedules = new Dictionary<long, AccountScheduleData>();

    public AccountScheduleManager() { }

    public void Login(List<RCommon.ScheduleInfo> schecules)
    {
        Clear();

        RefreshScheduleInfos(schecules);
    }

    void Clear()
    {
        m_dicSchedules.Clear();
    }

    /// <summary>
    /// Returns null when the character has no schedule.
    /// </summary>
    public AccountScheduleData GetScheduleData(long char_srl)
    {
        if (!m_dicSchedules.ContainsKey(char_srl))
            return null;

        return m_dicSchedules[char_srl];
    }

    /// <summary>
    /// Returns the largest remaining seconds among unfinished schedules, or 0 when none remain.
    /// Example: need 3600 with 600 elapsed gives 3000; need 1800 with 1900 elapsed is skipped. It
    /// uses ElapseSecond as last received, not startTime, so the result only changes on a refresh.
    /// </summary>
    public int GetLongScheduleTime()
    {
        int longTime = 0;

        foreach(var data in m_dicSchedules)
        {
            AccountScheduleData scheduleData = data.Value;

            AccountGameCharacter gameCharacter;
            Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(scheduleData.schedule_data.CharacterSrl, out gameCharacter);
            // Schedules whose character is not found in the character manager are left out.
            if (gameCharacter == null)
                continue;
            int needTime = MonoSingleton<XtsDataManager>.Instance.GetScheduleTime(gameCharacter.GradeLevel);
            if( needTime <= scheduleData.schedule_data.ElapseSecond)
                continue;

            if (needTime - scheduleData.schedule_data.ElapseSecond > longTime)
            {
                longTime = needTime - scheduleData.schedule_data.ElapseSecond;
            }
        }
        return longTime;
    }


    /// <summary>
    /// Null input is ignored; a known serial is updated in place, which also recomputes its start
    /// time.
    /// </summary>
    public void RefreshScheduleInfo(RCommon.ScheduleInfo data)
    {
        if (data == null)
            return;

        if(!m_dicSchedules.ContainsKey(data.CharacterSrl))
        {
            //생성
            AccountScheduleData scheduleData = AccountScheduleData.GetData(data);

            m_dicSchedules.Add(data.CharacterSrl,scheduleData);
        }
        else
        {
           //갱신
            AccountScheduleData scheduleData = m_dicSchedules[data.CharacterSrl];
            scheduleData.RefreshData(data);
        }
    }

    public void RefreshScheduleInfos(List<RCommon.ScheduleInfo> list)
    {
        // The list must be non-null; its count is read once before the loop.
        for(int i = 0 , nCount = list.Count; i< nCount; ++i)
        {
            RefreshScheduleInfo(list[i]);
        }
    }
}
