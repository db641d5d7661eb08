/*
 * Plays a list of clip names on one Animation in order. The first clip replaces whatever is
 * playing, and each later clip is queued behind it. When PlayAutomatically is set, this happens
 * every time the object is enabled.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("GALNEVEX/UTIL/Animation Queue")]
public class AnimationQueue : MonoBehaviour
{	
	public Animation animationObject;
	public string[] animations;

	public bool PlayAutomatically = true;

	// Use this for initialization
	void Awake ()
	{
		if(animationObject == null)
		{
			// Falls back to the Animation on this same GameObject.
			animationObject = this.animation;
		}
	}

	void OnEnable()
	{
		if(PlayAutomatically)
		{
			Play();
		}
	}

	public void Play()
	{
		// With an empty list or no Animation, Play does nothing.
		if(animationObject != null && animations.Length > 0)
		{
			animationObject.Play(animations[0]);
			for(int i=1; i<animations.Length; i++)
			{
				animationObject.PlayQueued(animations[i]);
			}
		}
	}
}
