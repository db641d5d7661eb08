/*
 * Shows this alarm object, toggles its message bubble and sets the text; both arguments default to
 * hidden and empty.
 */
using UnityEngine;

public class UIObjectTutoAlarm : MonoBehaviour
{

	public GameObject goAlarmMessage;
	
	public UILabel labelMessage;

	public void SetData(bool _isOnMessage = false, string _message = "")
	{
		gameObject.SetActive(true);
		goAlarmMessage.SetActive(_isOnMessage);
		labelMessage.text = _message;
	}
	
}
