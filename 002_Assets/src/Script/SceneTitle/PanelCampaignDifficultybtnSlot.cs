/*
 * One selectable difficulty button. Awake sends its own clicks to OnClickFunction, which raises
 * eventSelect with m_difficulty only when SetData last marked it playable. SetData and SetClear
 * both show the unselected look and show the lock icon only when the slot is not playable, while
 * SetSelect switches the selected visuals on or off.
 */
using UnityEngine;
using System;

public class PanelCampaignDifficultybtnSlot : MonoBehaviour
{
    public GameObject objLock;
    public GameObject objSelect;
    public GameObject objNone;
    public GameObject objLockIcon;
    public GameObject objAlram;

    bool m_IsPlay;

    public Action<int> eventSelect;

    public difficultyType m_difficulty;

    public void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickFunction;
    }

    public void SetData(bool IsPlay)
    {
        m_IsPlay = IsPlay;

        objSelect.SetActive(false);
        objNone.SetActive(false);
        objLock.SetActive(true);

        if (objLockIcon != null)
        {
            objLockIcon.SetActive(!m_IsPlay);
        }
    }

    public void SetSelect(bool isSelect)
    {
        objSelect.SetActive(isSelect);
        objNone.SetActive(isSelect);
        objLock.SetActive(!isSelect);
    }

    public void SetClear()
    {
        objSelect.SetActive(false);
        objNone.SetActive(false);
        objLock.SetActive(true);

        if (objLockIcon != null)
        {
            objLockIcon.SetActive(!m_IsPlay);
        }
    }

    void OnClickFunction(GameObject go)
    {
        if(go == gameObject)
        {
            // Clicks on a slot that is not playable are dropped silently, so the owning panel
            // never hears of them.
            if(m_IsPlay)
                Utility.SafeInvoke<int>(eventSelect, (int)m_difficulty);

        }
    }

    public enum difficultyType
    {
        None = 0,
        Beginner = 1,
        Advanced = 2,
        Expert = 3
    }
}
