/*
 * Picks one message box by MSGTYPE, shows it with the text and restarts its animation; Clear hides
 * all of them.
 */
using UnityEngine;

public class UIObjectTutorialMsgController : MonoBehaviour
{
	public enum MSGTYPE
	{
		Type_A,
		Type_B,
		Type_C,
		Type_D,
		Type_E,
		Type_F
	}

	[SerializeField]
	private UIObjectTutorialMsgType[] msgTypes;
	
	public void SetData(MSGTYPE _type, string _msg)
	{
		// The enum ordinal is the array index, so Type_C uses msgTypes[2], and the array needs an
		// entry for each type used.
		msgTypes[(int)_type].UnHide();
		msgTypes[(int)_type].SetMessage(_msg);
		msgTypes[(int)_type].Play();
	}

	public void Clear()
	{
		for(int i =0; i < msgTypes.Length; i++)
		{
			msgTypes[i].Hide();
		}
	}
	
}
