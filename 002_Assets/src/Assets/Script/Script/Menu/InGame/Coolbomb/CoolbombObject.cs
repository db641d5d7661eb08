/*
 * Plays a hit effect at a given position and hides it again by moving it far away and disabling
 * the component. A first Play starts the in-clip. A repeat Play while that clip runs only resets
 * the auto-off timer. When an out-animation name is set, AutoOff calls Stop after about 0.1 of
 * accumulated time, Stop plays the out clip, and the completion callback hides the object. Without
 * an out name, Stop hides it directly.
 */
using UnityEngine;
using System.Collections;

public class CoolbombObject : MonoBehaviourObject
{
	public Animation animationObject;
	public string animationName;
	public string animationOutName;
	public tk2dSpriteAnimator sprAnim;
	/// <summary>
	/// The effect is parked at this far-off position instead of deactivating its GameObject.
	/// </summary>
	static Vector3 hidePos = new Vector3(-100000, 0, 0);
	const float AutoOffTimeTarget = 0.1f;
	float m_autoOffTime;
	bool isAutoOffPlaying;
	bool isOn;

	void Awake()
	{
		if (sprAnim != null)
		{
			sprAnim.AnimationCompleted += this.spriteAnimEnd;
		}
	}

	void OnDestroy()
	{
		if (sprAnim != null)
		{
			sprAnim.AnimationCompleted -= this.spriteAnimEnd;
		}
	}


	public void Play(Vector3 position)
	{
		this.enabled = true;

		if (!_gameObject.activeSelf)
		{
			_gameObject.SetActive(true);
		}

		_localPosition = position;

		if (isOn == false)
		{
			isOn = true;

			if (sprAnim != null)
			{
				sprAnim.Play(animationName);
			}


			if (string.IsNullOrEmpty(animationOutName) == false)
			{
				if (isAutoOffPlaying == false)
				{
					StartCoroutine("AutoOff");
				}

				// Resetting the timer also extends an AutoOff that is already running, which the
				// flag keeps from starting twice.
				m_autoOffTime = 0f;
			}
		}
		else
		{
			if (sprAnim != null && sprAnim.IsPlaying(animationName))
			{
				if (string.IsNullOrEmpty(animationOutName) == false)
				{
					m_autoOffTime = 0f;
				}
			}
		}
	}
	
	IEnumerator AutoOff()
	{
		isAutoOffPlaying = true;

		// With a fixedDeltaTime of 0.03, the time runs 0.03, 0.06, 0.09, 0.12, so Stop is called
		// after four frames.
		while (m_autoOffTime <= AutoOffTimeTarget)
		{
			m_autoOffTime += TimeHelper.fixedDeltaTime;

			yield return null;
		}

		isAutoOffPlaying = false;
		Stop();
	}

	public void Stop()
	{
		// The coroutine is stopped by name so that an outside call to Stop does not leave AutoOff
		// pending to call Stop a second time.
		StopCoroutine("AutoOff");
		isAutoOffPlaying = false;

		if (string.IsNullOrEmpty(animationOutName))
		{
			_localPosition = hidePos;
			this.enabled = false;
			isOn = false;
		}
		else
		{
			sprAnim.Play(animationOutName);
		}
    }

    void spriteAnimEnd(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
		_localPosition = hidePos;
		this.enabled = false;
		isOn = false;
    }
}
