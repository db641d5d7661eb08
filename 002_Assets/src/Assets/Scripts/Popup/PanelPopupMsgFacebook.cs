/*
 * Invites the player to like a Facebook page for a reward. The ok button opens the address taken
 * from server data and sends an inducement request. A successful reply records FaceBookOpen,
 * closes the popup and raises evnetRewardOk. Closing instead stores a stage count of 1 and raises
 * eventFaceBookClose.
 */
using UnityEngine;
using System;
using  RCommon;

public class PanelPopupMsgFacebook : UIPopupPanel 
{
	public GameObject btnOk;
	public GameObject btnClose;

	public Action evnetRewardOk; 
	public Action eventFaceBookClose;
	
	void Awake()
	{
		UIEventListener.Get( btnOk ).onClick = OnClickFunction;
		UIEventListener.Get( btnClose ).onClick = OnClickFunction;
	}

	protected override void OnIn ( bool isFirstCall )
	{
		ActionHandlerObject.AddEvent_InducementPopup( OnInducementPopup );
	}

	private void OnInducementPopup( InducementPopupNotify notify )
	{
		// Replies that are not successful are ignored, and the popup stays open.
		if( MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify( notify ) )
		{
			Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.FaceBookOpen, true);
			Out();
			Utility.SafeInvoke( evnetRewardOk );
		}
	}

	public void OnClickFunction( GameObject go )
	{
		if( go == btnOk )
		{
			//-- 페이스북으로 이동 ..
			Application.OpenURL( MonoSingleton<XtsDataManager>.Instance.GetServerData( "FacebookAddress" ) );
			MonoSingleton<RWebSocketClientManager>.Instance.Requset_InducementPopup( eIndecementType.FacebookLike );
		}
		else if( go == btnClose )
		{
			Out();
			Singleton<LocalData>.Instance.SaveInt(LocalData.DataType.FaceBookOpenStageCount, 1);
			Utility.SafeInvoke( eventFaceBookClose );
		}
	}
}
