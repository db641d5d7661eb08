/*
 * Simple attribute-info popup whose only control, the OK button, closes it through Out.
 */
using UnityEngine;

public class PanelPopupAttrInfo : UIPopupPanel
{
	public GameObject					btnOk;
	
	void Awake()
	{
		UIEventListener.Get(this.btnOk).onClick		= OnClickFunction;
	}
	void OnClickFunction(GameObject go)
	{
		if(go == this.btnOk)
		{
			this.Out();
		}
	}
}
