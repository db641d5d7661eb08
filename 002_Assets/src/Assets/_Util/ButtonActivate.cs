using UnityEngine;

public class ButtonActivate : MonoBehaviourObject
{
	public void Activate()
	{
		SetActive(false);
	}
	
	public void Deactivate()
	{
		SetActive(true);
	}

	/// <summary>
	/// Reports the object's own active flag, so it is false after Activate.
	/// </summary>
	public bool IsActivate
	{
		get
		{
			return _gameObject.activeSelf;
		}
	}
}
