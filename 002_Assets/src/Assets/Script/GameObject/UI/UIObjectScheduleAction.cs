/*
 * Base class for one visual step of a schedule slot: Activate shows it, Clear hides it, and
 * SetData, SetFocus and SetMoney are there for subclasses to extend; UIObjectSchedule sets
 * eventActionEnd.
 */
using RCommon;
using System;
using UnityEngine;

public class UIObjectScheduleAction : MonoBehaviour
{
    GameObject m_objSelf;

    protected AccountScheduleData m_scheduleData;
    public Action eventActionEnd;

    void Awake()
    {
        m_objSelf = gameObject;
    }

    public virtual void SetData(AccountScheduleData data)
    {
        m_scheduleData = data;
    }

    public virtual void SetFocus(bool focus)
    {

    }

    public virtual void SetMoney(int money)
    {

    }

    public virtual void Activate()
    {
        // Awake runs only once the object is first active, so the cache is also filled here.
        if (m_objSelf == null) m_objSelf = gameObject;
        m_objSelf.SetActive(true);
    }


    public virtual void Clear()
    {
        m_scheduleData = null;
        if (m_objSelf == null) m_objSelf = gameObject;
        m_objSelf.SetActive(false);
    }
}
