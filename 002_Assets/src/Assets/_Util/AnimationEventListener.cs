/*
 * Lets an animation event call DoEvent, which invokes the method named by invokeFunction on the
 * assigned script with no delay, or does nothing when no script is set.
 */
using UnityEngine;

public class AnimationEventListener : MonoBehaviour
{
	public MonoBehaviour script;

	public string invokeFunction;

	void DoEvent()
	{
		if(script != null)
		{
			script.Invoke(invokeFunction, 0);
		}
	}
}
