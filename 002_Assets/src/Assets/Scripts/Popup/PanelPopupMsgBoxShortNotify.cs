/*
 * Shows a text popup that closes itself: SetData stores the text and duration, and OnIn shows the
 * text and starts a coroutine that calls Out after showTime seconds.
 */
using UnityEngine;
using System.Collections;

public class PanelPopupMsgBoxShortNotify : UIPopupPanel 
{
	public UILabel labelText;
	private string m_text;
	public float showTime = 2.0f;

	protected override void OnIn ( bool isFirstCall )
	{
		labelText.text = m_text;

		StartCoroutine( WaitAndOut( showTime ) );
	}

	public void SetData( string text , float time )
	{
		m_text = text;
		showTime = time;
	}

	IEnumerator WaitAndOut( float time )
	{
		yield return new WaitForSeconds( time );
		Out ();
	}
}
