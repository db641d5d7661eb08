/*
 * Shows the VIP level number and activates this object for levels above zero; zero or negative
 * levels hide it through Clear.
 */
using UnityEngine;

public class UIObjectVIP : MonoBehaviour
{
	[SerializeField]
	private UILabel labelVIP;

	private GameObject m_objSelf;
	private GameObject Self
	{
		get
		{
			return m_objSelf == null ? gameObject : m_objSelf;
		}
	}

	void Awake()
	{
		m_objSelf = gameObject;
	}
	
	public void SetVIPLevel(int level)
	{
		if(level > 0)
		{
			Self.SetActive(true);
			labelVIP.text = level.ToString();
		}
		else
		{
			Clear();
		}
	}

	public void Clear()
	{
		Self.SetActive(false);
	}
}
