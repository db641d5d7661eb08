/*
 * Edits a locally saved pattern-sync offset with left and right buttons. OnEnable loads the value
 * from LocalData. Each press moves it by 0.01 within -1 to 1, shows it with two decimals and saves
 * it immediately.
 */
using UnityEngine;

public class UIObjectSyncController : MonoBehaviour
{
	public GameObject btnLeft;
	public GameObject btnRight;
	public UILabel labelValue;

	private float sync_value;
	
	void Awake()
	{
		// Fire and click events both go to the same handler, so either kind of input adjusts the
		// value.
		UIEventListener.Get(btnLeft).onFire = OnClickFunction;
		UIEventListener.Get(btnRight).onFire = OnClickFunction;
		UIEventListener.Get(btnLeft).onClick = OnClickFunction;
		UIEventListener.Get(btnRight).onClick = OnClickFunction;
	}

	void OnEnable()
	{
		sync_value = Singleton<LocalData>.Instance.LoadFloat(LocalData.DataType.PatternSyncValue);
		labelValue.text = string.Format("{0:0.00}", sync_value);
	}

	void OnClickFunction(GameObject obj)
	{
		if(obj == btnLeft)
		{
			// Clamped at the lower bound: for example, -0.995 minus 0.01 becomes -1, not -1.005.
			sync_value = Mathf.Max(-1f, sync_value - 0.01f);
			labelValue.text = string.Format("{0:0.00}", sync_value);
			Singleton<LocalData>.Instance.SaveFloat(LocalData.DataType.PatternSyncValue, sync_value);
		}
		else if(obj == btnRight)
		{
			sync_value	= Mathf.Min(1f, sync_value + 0.01f );
			labelValue.text = string.Format("{0:0.00}", sync_value);
			Singleton<LocalData>.Instance.SaveFloat(LocalData.DataType.PatternSyncValue, sync_value);
		}
	}
}
