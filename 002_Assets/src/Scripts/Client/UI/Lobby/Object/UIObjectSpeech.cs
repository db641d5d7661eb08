/*
 * Shows a speech bubble with text and hides it again after the length of its animation clip. Clear
 * cancels that pending hide.
 */
using System;
using UnityEngine;

public class UIObjectSpeech : MonoBehaviour
{
	public Action eventSpeechEnd;

	[SerializeField]
	private UILabel labelSpeech;
	private GameObject m_selfObj;
	private GameObject SelfObj
	{
		get
		{
			return m_selfObj == null ? gameObject : m_selfObj;
		}
	}

	void Awake()
	{
		m_selfObj = gameObject;
	}

	public void Activate(string text)
	{
		// Cancels any earlier pending hide, so a second call restarts the timer.
		Clear();
		
		labelSpeech.text = text;
		SelfObj.SetActive(true);
		
		Invoke("IvkAniEnd", animation.clip.length);
	}

	private void IvkAniEnd()
	{
		Clear();
	}

	public void Clear()
	{
		CancelInvoke("IvkAniEnd");
		SelfObj.SetActive(false);
	}
}
