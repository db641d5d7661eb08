// Stands in for NGUI's UIEventListener, UICamera and UIPlaySound. NGUI delivers input as messages to the touched
// object (OnClick, OnPress(bool), and this project's OnFire); the listener hands them to its delegates. A click is
// go.SendMessage("OnClick"). Sounds are not played.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public VoidDelegate onFire;
	public BoolDelegate onPress;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	void OnFire()
	{
		if (onFire != null)
			onFire(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null)
			onPress(gameObject, isPressed);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UICamera : MonoBehaviour
{
	// Input here is whole clicks sent as messages: no touch is ever held down.
	public static bool IsPressed(GameObject go)
	{
		return false;
	}
}

public class UIPlaySound : MonoBehaviour
{
	public void Play()
	{
	}
}
