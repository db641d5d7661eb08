/*
 * Generic message box. SetData fills the head and body text and uses BtnType to choose which
 * buttons show; the cost label and icon are filled only when assigned. Each confirming button
 * (center OK, OK, close-OK, enchant, move, start) runs eventResultOk and then closes. Cancel runs
 * eventResultCancel and then closes, and the close button just closes with no callback.
 */
using UnityEngine;

public class PanelPopupMsgBox : UIPopupPanel
{
	/// <summary>
	/// Each value is one fixed layout of visible buttons. None matches no case, so visibility is
	/// left as it was.
	/// </summary>
	public enum BtnType
	{
		None,
		Ok,
		OkCancel,
		OkCancelNoneClose,
		MoveCancel,
		EnchantCancel,
		CloseCancel,
		CancelStart,
	}

	public UILabel labelHead;
	public UILabel labelText;
	public UILabel labelCost;	//가격 (UI참조 연결만 해주면 자동으로 스크립트에서 참조함)
	public UISprite sprCostType; //가격 아이콘 (UI참조 연결만 해주면 자동으로 스크립트에서 참조함)
	
	public GameObject btnCenterOk;
	public GameObject btnMove;
	public GameObject btnOk;
	public GameObject btnCloseOk;
	public GameObject btnEnchant;
	public GameObject btnStart;

	public GameObject btnCancel;
		
    public GameObject btnClose;

	public System.Action eventResultOk;
	public System.Action eventResultCancel;

	#region UI Functions

	/// <summary>
	/// Only assigned buttons get a handler, and assigning onClick replaces any handler already
	/// there.
	/// </summary>
	private void Awake()
	{
		if(btnOk != null)
		{
			UIEventListener.Get(btnOk).onClick = OnClickFunction;
		}

		if(btnMove != null)
		{
			UIEventListener.Get(btnMove).onClick = OnClickFunction;
		}

		if(btnCenterOk != null)
		{
			UIEventListener.Get(btnCenterOk).onClick = OnClickFunction;
		}

		if(btnCancel != null)
		{
			UIEventListener.Get(btnCancel).onClick = OnClickFunction;
		}

		if(btnCloseOk != null)
		{
			UIEventListener.Get(btnCloseOk).onClick = OnClickFunction;
		}

		if(btnEnchant != null)
		{
			UIEventListener.Get(btnEnchant).onClick = OnClickFunction;
		}
		
		if(btnClose != null)
		{
			UIEventListener.Get(btnClose).onClick = OnClickFunction;
		}
		
		if(btnStart != null)
		{
			UIEventListener.Get(btnStart).onClick = OnClickFunction;
		}
	}

	#endregion

	#region Set Functions

	public void SetData(string text)
	{
		labelText.text = text;
	}

	/// <summary>
	/// Sets the cost text and uses cashType as the icon's sprite name, then falls through to the
	/// common overload.
	/// </summary>
	public void SetData( string head, string text, string cashType, string myCash, BtnType btnType = BtnType.None )
	{
		if(labelCost != null)
		{
			labelCost.text = myCash;
		}

		if(sprCostType != null)
		{
			sprCostType.spriteName = cashType;
		}
		
		SetData(head, text, btnType);
	}
	
	public void SetData( string head, string text, BtnType btnType = BtnType.None )
	{
		labelHead.text = head;
		labelText.text = text;

		// Every layout touches each button directly, so all of them except btnStart must be
		// assigned. Ok shows only the centred OK button. OkCancelNoneClose is OkCancel without
		// btnClose.
		switch(btnType)
		{
			case BtnType.Ok:
			{
				btnCenterOk.SetActive(true);
				btnOk.SetActive(false);
				btnCancel.SetActive(false);
				btnClose.SetActive(false);
				btnMove.SetActive(false);
				btnCloseOk.SetActive(false);
                btnEnchant.SetActive(false);
				
				if(btnStart != null)
				{
					btnStart.SetActive(false);
				}
			}
			break;

			case BtnType.OkCancel:
			{
				btnCenterOk.SetActive(false);
				btnOk.SetActive(true);
				btnCancel.SetActive(true);
				btnClose.SetActive(true);
				btnMove.SetActive(false);
				btnCloseOk.SetActive(false);
                btnEnchant.SetActive( false );
                
                if(btnStart != null)
				{
					btnStart.SetActive(false);
				}
			}
			break;

			case BtnType.MoveCancel:
			{
				btnCenterOk.SetActive(false);
				btnOk.SetActive(false);
				btnCancel.SetActive(true);
				btnClose.SetActive(true);
				btnMove.SetActive(true);
				btnCloseOk.SetActive(false);
                btnEnchant.SetActive( false );
                
                if(btnStart != null)
				{
					btnStart.SetActive(false);
				}
			}
			break;

			case BtnType.EnchantCancel:
			{
				btnCenterOk.SetActive(false);
				btnOk.SetActive(false);
				btnCancel.SetActive(true);
				btnClose.SetActive(true);
				btnMove.SetActive(false);
				btnCloseOk.SetActive(false);
                btnEnchant.SetActive(true);
                
                if(btnStart != null)
				{
					btnStart.SetActive(false);
				}
			}
			break;

			case BtnType.CloseCancel:
			{
				btnCenterOk.SetActive(false);
				btnOk.SetActive(false);
				btnCancel.SetActive(true);
				btnClose.SetActive(true);
				btnMove.SetActive(false);
				btnCloseOk.SetActive(true);
                btnEnchant.SetActive( false );
                
                if(btnStart != null)
				{
					btnStart.SetActive(false);
				}
			}
			break;
			
			case BtnType.CancelStart:
			{
				btnCenterOk.SetActive(false);
				btnOk.SetActive(false);
				btnCancel.SetActive(true);
				btnClose.SetActive(true);
				btnMove.SetActive(false);
				btnCloseOk.SetActive(false);
                btnEnchant.SetActive( false );
                
                if(btnStart != null)
				{
					btnStart.SetActive(true);
				}
			}
			break;

			case BtnType.OkCancelNoneClose:
			{
				btnCenterOk.SetActive(false);
				btnOk.SetActive(true);
				btnCancel.SetActive(true);
				btnClose.SetActive(false);
				btnMove.SetActive(false);
				btnCloseOk.SetActive(false);
                btnEnchant.SetActive( false );
                
                if(btnStart != null)
				{
					btnStart.SetActive(false);
				}
			}
			break;
		}
	}
	#endregion

	void Ok()
	{
		// The result callback runs before Out.
		Utility.SafeInvoke(eventResultOk);
		Out();
	}

	void Cancel()
	{
		Utility.SafeInvoke(eventResultCancel);
		Out();
	}

	void OnClickFunction(GameObject go)
	{
	    // All confirming buttons share one OK result, so the caller can't tell which one was
	    // pressed.
	    if( btnOk == go || btnCenterOk == go || go == btnCloseOk || go == btnEnchant || go == btnMove || go == btnStart)
		{
			Ok();
		}
		else if( go == btnCancel )
		{
			Cancel();
		}
		else if(go == btnClose )
		{
			Out();
		}
	}
}
