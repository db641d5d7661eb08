/*
 * Reads a nickname, checks its byte length and sends a user-create request. The reply arrives in
 * OnUserCreate. On success it closes the popup and fires eventNickName; on error 201 it asks for
 * another name.
 */
using System;
using System.Text;
using UnityEngine;

public class PanelPopupNickname : UIPopupPanel
{
	public GameObject btnSelect;
	public UIInput	  InputUI;

	public UILabel labelKeybordNickName = null;


	public System.Action eventNickName;

	// 0623 Hotfix:
	// 마지막 20번째 한글이 이상하게 출력되는 버그 해결을 위함.
	private int m_MaxLengthString = 20;

	private string m_NickName;

	void Awake()
	{
		UIEventListener.Get(btnSelect).onClick = OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		ActionHandlerObject.AddEvent_UserCreate(OnUserCreate);

		InputUI.value = string.Empty;
		m_NickName = string.Empty;
	}

	private void OnUserCreate(RCommon.UserCreateNotify Notify)
	{
		if(MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(Notify))
		{
			Out();

			Utility.SafeInvoke(eventNickName);
		}
		else
		{
			// Error 201 shows the duplicate-name message and clears the input when that box
			// closes. Any other failure leaves the popup as it is.
			if(Notify.ErrorCode == 201)
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("PanelPopupNickname_copyNickName") , Clear, null);
			}
		}
	}

	protected override void OnOut()
	{
		Clear();
	}

	private void Clear()
	{
		m_NickName = string.Empty;
		InputUI.value = string.Empty;
	}

	void OnClickFunction(GameObject go)
	{
		if(go == btnSelect)
		{
			// The 20 limit counts bytes under Encoding.Default, not characters. If that encoding
			// is UTF-8, each Hangul syllable takes 3 bytes, so six fit. An empty name does
			// nothing.
			m_NickName =  InputUI.value;

			// 0623 Hotfix:
			// 마지막 20번째 한글이 이상하게 출력되는 버그 해결을 위함.
			int values = System.Text.Encoding.Default.GetByteCount(m_NickName);
			
			if(!string.IsNullOrEmpty(m_NickName))
			{
				if(values <= m_MaxLengthString)
				{
					if(Singleton<AccountManager>.Instance.GameMode == RCommon.eLoginMode.ProfileMode)
					{
						// In profile mode the id comes from the main player object. If that object
						// or its id is missing, a network error box returns the player to the
						// Initialize scene.
						string id = string.Empty;
						if(Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
						{
							id = Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID;
						}
						
						if(!string.IsNullOrEmpty(id))
						{
							MonoSingleton<RWebSocketClientManager>.Instance.UserCreate(m_NickName, id, Singleton<AccountManager>.Instance.GameMode);
						}
						else
						{
							MonoSingleton<MessageBoxUI>.Instance.OpenNetErrorMessageBox(Localization.Get("NetError_Closed"), CommonDefine.Scene.Initialize);
						}
					}
					else
					{
						MonoSingleton<RWebSocketClientManager>.Instance.UserCreate(m_NickName, Singleton<AccountManager>.Instance.ProfileID, Singleton<AccountManager>.Instance.GameMode);	
					}
				}
				else
				{
					MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("PanelPopupNickname_Faill"), Clear, null );
				}
			}
		}
	}
}
