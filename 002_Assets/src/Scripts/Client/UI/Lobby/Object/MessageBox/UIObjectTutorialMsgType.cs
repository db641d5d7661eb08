/*
 * A single tutorial message box: callers show or hide its object, set its label text and restart
 * its animation.
 */
using UnityEngine;

public class UIObjectTutorialMsgType : MonoBehaviour
{
	[SerializeField]
	private UILabel labelMessage;

	[SerializeField]
	private Animation anim;
	
	public void UnHide()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetMessage(string msg)
	{
		labelMessage.text = msg;
	}	

	public void Play()
	{
		// Stopping first makes Play start the clip again from the beginning.
		anim.Stop();
		anim.Play();
	}
}
