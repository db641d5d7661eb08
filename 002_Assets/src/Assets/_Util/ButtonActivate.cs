/*
 * Wraps inherited SetActive in parameterless calls and reports the object's own active flag.
 */
using UnityEngine;

public class ButtonActivate : MonoBehaviourObject
{
	public void Activate()
	{
		SetActive(true);
	}
	
	public void Deactivate()
	{
		SetActive(false);
	}

	public bool IsActivate
	{
		get
		{
			// activeSelf ignores parents, so this may be true while hidden.
			return _gameObject.activeSelf;
		}
	}
}
