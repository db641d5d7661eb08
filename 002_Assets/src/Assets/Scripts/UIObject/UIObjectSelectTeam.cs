/*
 * Team picker whose left and right buttons step through team indices with wrap-around. SetTeam
 * records the previous index, lights only the marker for the new team and raises eventSelectTeam
 * with (previous, new). Clear resets both indices to 0 without touching the display, so a later
 * SetTeam with any nonzero index fires again.
 */
using UnityEngine;
using System;

/// <summary>
/// 팀 선택 연출
/// </summary>
public class UIObjectSelectTeam : MonoBehaviour 
{
    [SerializeField]
    private GameObject btnLeftTeam;
    [SerializeField]
    private GameObject btnRightTeam;
    [SerializeField]
    private GameObject[] objCurrTeam;
    [SerializeField]
    private UILabel labelCurrTeam;

    private byte m_currTeamIndex;
    public byte TeamIndex { get { return m_currTeamIndex; } }
    private byte m_prevTeamIndex;
    public byte PrevTeamIndex { get { return m_prevTeamIndex; } }

    public Action<byte, byte> eventSelectTeam;

    void Awake()
    {
        UIEventListener.Get(btnLeftTeam).onClick  = OnClickFunction;
        UIEventListener.Get(btnRightTeam).onClick = OnClickFunction;
    }

    public void SetTeam(byte index)
    {
        // Selecting the team that is already current does nothing and raises no event.
        if (m_currTeamIndex == index)
        {
            return;
        }

        m_prevTeamIndex = m_currTeamIndex;
        m_currTeamIndex = index;
        
        // 이전 연출 끄기
        for (int i = 0, max = objCurrTeam.Length ; i < max; ++i) 
        {
            // Team indices are 1-based against the array: index 1 lights element 0, and index 0
            // lights none.
            objCurrTeam[i].SetActive(i == index - 1);
        }

        // 텍스트 갱신
        labelCurrTeam.text = Localization.Get("TeamName", index);

        // 선택 알림
        Utility.SafeInvoke(eventSelectTeam, m_prevTeamIndex, index);
    }

    public void Clear()
    {
        m_currTeamIndex = 0;
        m_prevTeamIndex = 0;
    }

    /// <summary>
    /// 유틸
    /// </summary>
    private void ChangeTeam(bool next)
    {
        int curr = m_currTeamIndex;
        int change = next ? curr + 1 : curr - 1;
        // Stepping left from 1 gives 0, which wraps to max_team_index - 1. Stepping right onto
        // max_team_index wraps to myroom_preset_slot_index.
        if (change <= 0)
        {
            // 처음이면 마지막 숫자로
            change = CommonDefine.max_team_index - 1;
        }
        else if (change >= CommonDefine.max_team_index)
        {
            // 끝에 도달하면 첫번째로
            change = CommonDefine.myroom_preset_slot_index;
        }

        SetTeam((byte)change);
    }

    private void OnClickFunction(GameObject obj)
    {
        if (obj == btnLeftTeam)
        {
            ChangeTeam(false);
        }
        else if (obj == btnRightTeam)
        {
            ChangeTeam(true);
        }
    }
}
