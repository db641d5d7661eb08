/*
 * Base class for the fail-result panels: SetEnable switches the object and then calls LoadData
 * when it is shown or Clear when it is hidden, which subclasses override.
 */
using UnityEngine;

public class UIObjectFailType : MonoBehaviour
{
	public virtual void SetEnable(bool enable)
	{
		gameObject.SetActive(enable);

		if(!enable)
		{
			Clear();
		}
		else
		{
			LoadData();
		}
	}

	public bool IsActivated()
	{
		return gameObject.activeSelf;
	}
	
	protected virtual void LoadData(){}
	
	protected virtual void Clear()
	{
	}
}
