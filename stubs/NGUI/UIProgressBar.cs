// Stands in for NGUI's UIProgressBar, UISlider, UIScrollBar and UIInput: they keep their value; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float m_value = 1f;

	public float value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class UIInput : MonoBehaviour
{
	[field: SerializeField] public string value { get; set; } = string.Empty;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	// The keyboard's done: the art's onSubmit calls
	public void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}
}
