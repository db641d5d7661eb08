/*
 * Keeps text from SetData and copies it into labelText only when OnIn runs.
 */
using UnityEngine;

public class PanelPopupMsgBoxAlert : UIPopupPanel
{
	public UILabel labelText;

	string m_text;

	#region UI Functions

	protected override void OnIn(bool isFirstCall)
	{
		labelText.text = m_text;
	}

	#endregion
	
	#region Set Functions

	public void SetData(string text)
	{
		m_text = text;
	}

	#endregion
}
