// Stands in for NGUI's UIEventListener, UICamera and UIPlaySound. NGUI delivers input as messages to the touched
// object (OnClick, OnPress(bool), and this project's OnFire); the listener hands them to its delegates. A click is
// go.SendMessage("OnClick"); UICamera.Click(go) sends the whole touch (OnPress true, OnPress false, OnClick).
// Sounds are not played.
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
	static GameObject s_pressed;

	// A touch on the object, delivered as NGUI does: pressed, released, then clicked.
	public static void Click(GameObject go)
	{
		s_pressed = go;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		s_pressed = null;
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	public static bool IsPressed(GameObject go)
	{
		return s_pressed != null && s_pressed == go;
	}
}

public class UIPlaySound : MonoBehaviour
{
	public void Play()
	{
	}
}
