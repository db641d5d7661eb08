/*
 * Title-screen consent popup with two required agreements and two push options, general and night.
 * Awake routes every button to OnClickFunction, which changes the matching flag and calls
 * RefreshSet to redraw the marks and save the push settings. The confirm button closes the popup
 * and raises eventAgreement only when both agreements are on. OnIn resets every flag to off each
 * time the panel opens.
 */
using UnityEngine;

public class PanelTitleAgreement : UIPopupPanel
{
	public GameObject btnprovisionOk;
	public GameObject btnprovisionSelectMark;
	public GameObject btnPolicyOk;
	public GameObject btnPolicySelectMarak;

	public GameObject btnPushOk ;
	public GameObject btnPushOkMark ;
	public GameObject btnPushNonOk ;
	public GameObject btnPushNonOkMark;

	public GameObject btnPushNightOk ;
	public GameObject btnPushNightOkMark ;
	public GameObject btnPushNightNonOk ;
	public GameObject btnPushNightNonOkMark ;

	public GameObject btnAllOk ;
	public GameObject btnAllMark ;	
	public GameObject btnOk ;

	public System.Action eventAgreement;

	private bool alluicheckbox;
			
	private bool m_Agreement1Ok = false;
	private bool m_Agreement2Ok = false;

	private bool m_pushOk = false;
	private bool m_pushNightOk = false;
	

	void Awake()	
	{
		// All buttons share one handler, which tells them apart by comparing the clicked object.
		UIEventListener.Get(btnprovisionOk).onClick = OnClickFunction;
		UIEventListener.Get(btnPolicyOk).onClick = OnClickFunction;
		
		UIEventListener.Get(btnPushOk).onClick = OnClickFunction;
		UIEventListener.Get(btnPushNightOk).onClick =OnClickFunction;
		
		UIEventListener.Get(btnAllOk).onClick = OnClickFunction;
		UIEventListener.Get(btnOk).onClick =OnClickFunction;
		
		UIEventListener.Get(btnPushNonOk).onClick = OnClickFunction;
		UIEventListener.Get(btnPushNightNonOk).onClick =OnClickFunction;
	}

	protected override void OnIn (bool isFirstCall)
	{
		alluicheckbox = false;

		m_Agreement1Ok =	alluicheckbox;
		m_Agreement2Ok =	alluicheckbox;

		m_pushOk = 	alluicheckbox;
		m_pushNightOk = alluicheckbox;

		RefreshSet();
	}

	private void RefreshSet()
	{
		// The all mark turns on only when all four flags are set and off whenever either agreement
		// is off; with both agreements on but a push option off, it keeps its previous value.
		if( m_Agreement1Ok &&  m_Agreement2Ok && m_pushOk && m_pushNightOk)
		{
			// All
			alluicheckbox =  true;
		}
		else if( !m_Agreement1Ok || !m_Agreement2Ok)
		{
			// All Clear
			alluicheckbox = false;
		}
		
		btnPolicySelectMarak.SetActive( m_Agreement1Ok);
		btnprovisionSelectMark.SetActive( m_Agreement2Ok);
			
		btnPushNightOkMark.SetActive( m_pushNightOk);
		btnPushNightNonOkMark.SetActive( !m_pushNightOk);
		btnPushOkMark.SetActive( m_pushOk);
		btnPushNonOkMark.SetActive( !m_pushOk);
		
		btnAllMark.SetActive(alluicheckbox);
		
		//게임 내 푸쉬 설정.
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.PushOnOff,m_pushOk);
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.LocalPush,m_pushOk);
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.AccountProfileOnOff,true);
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.PushNightOnOff,m_pushNightOk);


	}

	private void AgreementChack()
	{
		// Push options play no part here; the two agreements alone allow closing.
		alluicheckbox = m_Agreement1Ok && m_Agreement2Ok;
				
		if(alluicheckbox)
		{
			Out();
			Utility.SafeInvoke(eventAgreement);
			return;
		}
	}

	private void OnClickFunction(GameObject go)
	{

		if( go == btnPolicyOk)
		{
			m_Agreement1Ok = ! m_Agreement1Ok;

			if(m_Agreement1Ok) alluicheckbox = false;

			RefreshSet();
		}
		else if (go == btnprovisionOk)
		{
			m_Agreement2Ok = ! m_Agreement2Ok;
			if(m_Agreement2Ok) alluicheckbox = false;
			
			RefreshSet();
		}
		else if(go == btnAllOk)
		{
			// Agree-all sets all four flags; no button clears them all at once.
			alluicheckbox = true;

			m_Agreement1Ok =	alluicheckbox;
			m_Agreement2Ok =	alluicheckbox;
			
			m_pushOk = 	alluicheckbox;
			m_pushNightOk = alluicheckbox;
			
			RefreshSet();

		}
		else if(go == btnOk)
		{
			AgreementChack();
		}	
		else if (go == btnPushNightNonOk)
		{
			alluicheckbox = false;
			m_pushNightOk =false;
			
			RefreshSet();
		}
		else if (go == btnPushNonOk)
		{
			alluicheckbox = false;
			m_pushOk =false;
			
			RefreshSet();
		}
		else if (go == btnPushNightOk)
		{
			m_pushNightOk = true;
			
			RefreshSet();
		}
		else if (go == btnPushOk)
		{
			m_pushOk = true;
			
			RefreshSet();
		}

	
	}
}
