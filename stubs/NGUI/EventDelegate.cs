// Stands in for NGUI's EventDelegate: a method of a script that the art names in a widget's event list.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	[SerializeField] MonoBehaviour m_target;
	[SerializeField] string m_methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		m_target = target;
		m_methodName = methodName;
	}

	public void Execute()
	{
		m_target.GetType().GetMethod(m_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(m_target, null);
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in new List<EventDelegate>(list))
			del.Execute();
	}
}
