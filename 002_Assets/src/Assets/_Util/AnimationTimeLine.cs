/*
 * Drives animation clips from a time value supplied by the caller through UpdateTime. Each event
 * covers the window [start, end). When no event is active, the first event in insertion order
 * whose window contains the time is started: the start delegate fires and the animation
 * cross-fades to the event's clip. Once the time reaches the event's end, the end delegate fires
 * and the animation cross-fades back to defaultAnimationName. Pausing ignores time updates and
 * freezes the active clip by setting its speed to 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AnimationTimeLine : MonoBehaviour
{
	/// <summary>
	/// Receives the event's clip name and its start and end times.
	/// </summary>
	public delegate void AnimationDelegate(string animationName, float startTime, float endTime);
	
	public Animation animationObject = null;
	public float blendTime = 0.2f;
	public string defaultAnimationName;
	public AnimationDelegate animationStartDelegate = null;
	public AnimationDelegate animationEndDelegate = null;
	
	private class AnimationEvent
	{
		public string animaionName;
		public float fStartTime;
		public float fEndTime;
	}
	
	/// <summary>
	/// Kept in insertion order and never removed, so an event can start again if the time moves
	/// back into its window.
	/// </summary>
	private List<AnimationEvent> m_vAnimationEvents = new List<AnimationEvent>();
	private AnimationEvent m_currentAnimationEvent = null;
	private bool m_isPause = false;
	
	void Awake()
	{
		if(animationObject == null)
		{
			animationObject = this.animation;
		}
	}
	
	public void SetAnimationStartDelegate(AnimationDelegate _animationStartDelegate)
	{
		animationStartDelegate = _animationStartDelegate;
	}
	
	public void SetAnimationEndDelegate(AnimationDelegate _animationEndDelegate)
	{
		animationEndDelegate = _animationEndDelegate;
	}
	
	public void PauseAnimationTimeLine()
	{
		m_isPause = true;
		PauseAnimation();
	}
	
	public void ResumeAnimationTimeLine()
	{
		m_isPause = false;
		ResumeAnimation();
	}
	
	public void UpdateTime(float currentTime)
	{
		// While paused, time is ignored entirely; an event whose end passed during the pause ends
		// on the first update after resuming.
		if(m_isPause) return;

		if(m_currentAnimationEvent != null)
		{
			UpdateCurrentAnimation(currentTime);
		}

		// Checked again so the next event can start in the same call in which one ends. E.g. with
		// A [0,2) and B [2,4), at time 2.0 A ends, the default clip starts, and then B starts and
		// its cross-fade takes over.
		if(m_currentAnimationEvent == null)
		{
			UpdateAnimationEvent(currentTime);
		}
	}

	public void AddAnimationEvent(string animationName, float startTime, float endTime)
	{
		AnimationEvent animEvent = new AnimationEvent();
		animEvent.animaionName = animationName;
		animEvent.fStartTime = startTime;
		animEvent.fEndTime = endTime;
		m_vAnimationEvents.Add(animEvent);
	}
	
	private void UpdateCurrentAnimation(float currentTime)
	{
		// The end is inclusive here, matching the half-open window used when starting.
		if(m_currentAnimationEvent.fEndTime <= currentTime)
		{
			CallAnimationDelegate(animationEndDelegate, m_currentAnimationEvent);
			m_currentAnimationEvent = null;
			PlayAnimation(defaultAnimationName);
		}
	}
	
	private void UpdateAnimationEvent(float currentTime)
	{
		if(m_currentAnimationEvent != null) return;

		foreach(AnimationEvent evt in m_vAnimationEvents)
		{
			// When windows overlap, the event added earliest wins.
			if(evt.fStartTime <= currentTime && currentTime < evt.fEndTime)
			{
				m_currentAnimationEvent = evt;
				CallAnimationDelegate(animationStartDelegate, m_currentAnimationEvent);
				PlayAnimation(m_currentAnimationEvent.animaionName);
				break;
			}
		}
	}
	
	private void PlayAnimation(string animationName)
	{
		if(animationObject != null && ! String.IsNullOrEmpty(animationName))
		{
			// Blends over blendTime seconds, 0.2 by default, so switches between clips are smooth.
			animationObject.CrossFade(animationName, blendTime);
		}
	}
	
	private void PauseAnimation()
	{
		if(m_currentAnimationEvent != null && animationObject != null)
		{
			// Only the current event's clip is frozen; when no event is active, the default clip
			// keeps playing.
			AnimationState animState = animationObject[m_currentAnimationEvent.animaionName];
			if(animState != null)
			{
				animState.speed = 0;
			}
		}
	}
	
	private void ResumeAnimation()
	{
		if(m_currentAnimationEvent != null && animationObject != null)
		{
			AnimationState animState = animationObject[m_currentAnimationEvent.animaionName];
			if(animState != null)
			{
				// Resuming always sets speed 1, whatever speed the clip had before it was paused.
				animState.speed = 1;
			}
		}
	}
	
	private void CallAnimationDelegate(AnimationDelegate animDelegate, AnimationEvent evt)
	{
		if(animDelegate != null) animDelegate(evt.animaionName, evt.fStartTime, evt.fEndTime);
	}
}
