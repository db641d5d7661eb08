/*
 * Shows and hides the eye-catch panel. m_IsPlay makes a second PlayEyeCatch do nothing while one
 * is showing. OffEyeCatch hides the panel and raises eventComplete, while
 * StopEyeCatchDontCallEvent turns it off at once without raising it. WaitData pairs a wait time
 * with a callback.
 */
using UnityEngine;
using static CommonDefine;
using BaseCommon;


public class EyeCatchManager : MonoSingleton<EyeCatchManager>
{
    public static System.Action<CommonDefine.TextData> eventText;
	public static System.Action eventComplete;

	public GameObject eyeCatchObject;
	public PanelPopupEyeCatch m_panelEyeCatch;

	private bool m_IsPlay;
	public bool IsPlay{ get{ return m_IsPlay; } }
    public void PlayEyeCatch(CommonDefine.EyeCatchType _type)
	{
		if(m_IsPlay == false)
		{
			eyeCatchObject.SetActive(true);
			m_IsPlay = true;
            m_panelEyeCatch.SetData(_type);
            m_panelEyeCatch.In();
		}
	}
	
    /// <summary>
    /// Only asks the panel to finish. m_IsPlay stays set until OffEyeCatch or
    /// StopEyeCatchDontCallEvent clears it.
    /// </summary>
    public void StopEyeCatch()
	{
		m_panelEyeCatch.Complete ();
	}

	public void OffEyeCatch()
    {
		m_IsPlay = false;
		eyeCatchObject.SetActive (false);
		Utility.SafeInvoke(eventComplete);
	}

	public void StopEyeCatchDontCallEvent()
	{
		m_IsPlay = false;
		eyeCatchObject.SetActive (false);
		m_panelEyeCatch.ImmedatleyOff ();
	}
}


public class WaitData
{
	public float waitTime;
	public System.Action onComplete;

	public WaitData(float _waitTime, System.Action _onComplete)
	{
		onComplete = _onComplete;
		waitTime = _waitTime;
	}
}
