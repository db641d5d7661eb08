/*
 * Character dialog popup that shows a line of text and a character image, calls Out when OK is
 * clicked, and runs the callback from SetData once the out animation ends.
 */
using UnityEngine;
using System;

public class InitTutoPanelPopupCharacter : UIPopupPanel
{
	public GameObject btnOk;
	public UILabel labelText;
	public UITexture textureCharacter;
	public Action onEventOut;
	
	void OnEnable()
	{
		UIEventListener.Get(btnOk).onClick = ClickFunction;
	}

	public void SetData(string text, Action onComplete)
	{
		labelText.text = text;

		// The texture is loaded only when none is set, so later calls reuse it.
		if (textureCharacter.mainTexture == null)
			textureCharacter.mainTexture = Resources.Load("InitTuto/Texture/char_30017_b") as Texture;

		onEventOut = onComplete;
	}
	private void ClickFunction(GameObject obj)
	{
		if(btnOk == obj)
		{
			GetComponent<UIPlaySound>().Play();
			
			Out();
		}
	}
	
	protected override void OnIn(bool isFirstCall)
	{
		GetComponent<UIPlaySound>().Play();
	}
	
	protected override void OnAniEnd(bool isInAni)
	{
		if(isInAni == false)
		{
			// SetData must supply a non-null callback before this point.
			onEventOut();
		}
	}
}
