/*
 * Restarts a set of Animation components on demand, activating the object first if it is inactive.
 * With deactiveWhenAnimationEnd set, it deactivates itself on the first frame in which none of
 * them is playing.
 */
using UnityEngine;

public class AnimationObject : MonoBehaviourObject
{
	public bool deactiveWhenAnimationEnd;
	public Animation[] animationObjects;

	private bool m_isInitAnimation;

	void Update()
	{
		if(deactiveWhenAnimationEnd)
		{
			// If the list was never assigned and PlayAnimation has not run yet, animationObjects
			// is still null, so nothing is deactivated.
			if(animationObjects != null && ! IsPlaying)
			{
				SetActive(false);
			}
		}
	}

	public void PlayAnimation()
	{
		// The child lookup happens at most once, and only when no array was assigned.
		if(! m_isInitAnimation) InitAnimation();

		if(animationObjects != null)
		{
			if(! _activeSelf) SetActive(true);

			foreach(Animation anim in animationObjects)
			{
				// Stopping before playing restarts each clip from its start even if it is already
				// playing.
				anim.Stop();
				anim.Play();
			}
		}
	}

	private void InitAnimation()
	{
		if(animationObjects == null)
		{
			animationObjects = this.GetComponentsInChildren<Animation>();
		}

		m_isInitAnimation = true;
	}

	private bool IsPlaying
	{
		get
		{
			foreach(Animation anim in animationObjects)
			{
				// Null entries are skipped, so a list that is empty or all null counts as not
				// playing.
				if(anim == null) continue;
				if(anim.isPlaying) return true;
			}
			return false;
		}
	}
}
