/*
 * Friend popup with two tabs, a friend list and an invite list. Each tab is a child panel that
 * reports a chosen friend and message type through EventSend. A confirmation popup follows, then
 * EventRefreshGiftCheck checks the daily message limit and sends a KaKao message.
 * onSendImageMessageComplete then sends the matching server request, and the server's notify
 * handlers refresh the slot, show a result popup and update the counts. m_kakaoType and
 * m_kakaoUserData carry the chosen target across these callbacks.
 */
using UnityEngine;
using static CommonDefine;
using RCommon;

public class PanelPopupFriend : UIPopupPanel
{
	/// <summary>
	/// None matches no case in SetTabData, so it switches no tab.
	/// </summary>
	public enum TabType
	{
		None,
		FriendList,
		InviteFriend,

	}

	// GameObject Data
    public GameObject btnClose;
    public GameObject btnFriend;
    public GameObject btnInvite;

	// Widget Data
	public UILabel labelInviteCount;
	public UILabel labelTotalFriendCount;
	public UILabel labelTicket;

	public PanelPopupFriendInviteCompensation	InviteCompensation;
	public GameObject						objInviteCompensationOff;
	public GameObject						objInviteCompensationOn;
	// Other Data
	public PanelPopupFriendInvite		friendInvite;
	public PanelPopupFriendApp			friendApp;

	/// <summary>
	/// Set in EventRefreshGiftCheck and read by the send-complete callback and by the result popup;
	/// Clear resets the user data to null.
	/// </summary>
	KaKaoType m_kakaoType;
	AccountKaKaoUserData m_kakaoUserData = null;

	private TabType m_tapData = TabType.InviteFriend;

	/// <summary>
	/// All three buttons share OnClickFunction, which tells them apart by comparing the clicked
	/// object.
	/// </summary>
	void Awake()
	{
		// EventSetting
		UIEventListener.Get(btnClose).onClick 	= OnClickFunction;
		UIEventListener.Get(btnFriend).onClick 	= OnClickFunction;
		UIEventListener.Get(btnInvite).onClick 	= OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		InviteCompensation.Play();
		// The off state of the invite compensation display is hidden each time the popup opens.
		objInviteCompensationOff.gameObject.SetActive(false);

		//소켓 액션 이벤트 성공시
		ActionHandlerObject.AddEvent_FriendGiftSend  (OnFriendGiftSend);
		// Both success-notify handlers are registered on each OnIn; server results for gift sends
		// and invites arrive there.
		ActionHandlerObject.AddEvent_FriendInvite    (OnFriendInvite);

		// Opens the tab last set through SetTapData, which is InviteFriend by default.
		SetTabData( m_tapData );

		// The invite count needs both the main player and the optional label to be present.
		if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
		{
			if(labelInviteCount != null)
			{
				labelInviteCount.text = Localization.Get("PanelPopupFriendInviteCompensation", Singleton<AccountManager>.Instance.KakaoInviteCount);
			}
		}


		if(Singleton<AccountManager>.Instance.GetKaKaoFriendData  != null)
		{
			labelTotalFriendCount.text = Localization.Get("PanelPopupFriendTotalCountCompensation", Singleton<AccountManager>.Instance.GetKaKaoFriendData.Count);
			
		}
	}

	/// <summary>
	/// Repeats the count labels from OnIn so they reflect changes made while another popup was on
	/// top.
	/// </summary>
	protected override void OnFocus()
	{
		if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
		{
			if(labelInviteCount != null)
			{
				labelInviteCount.text = Localization.Get("PanelPopupFriendInviteCompensation", Singleton<AccountManager>.Instance.KakaoInviteCount);
			}
		}

		
		if(Singleton<AccountManager>.Instance.GetKaKaoFriendData  != null)
		{		
			labelTotalFriendCount.text = Localization.Get("PanelPopupFriendTotalCountCompensation", Singleton<AccountManager>.Instance.GetKaKaoFriendData.Count);
		}
	}

	private void SetTabData( TabType type )
    {
		// Clears the invite-reward flag on every tab change, so a pending flag does not carry over
		// into the new tab.
		Singleton<AccountManager>.Instance.SetInviteReward(false);

		switch (type)
		{
			case TabType.FriendList:
			{
				// Each tab shows the button for the other tab and hides its own. It deactivates
				// the other child panel and hands EventSend to the one it plays.
				btnInvite.SetActive(true);
		        btnFriend.SetActive(false);
				friendInvite.gameObject.SetActive(false);
				friendApp.eventSend		=	EventSend;
				friendApp.Play();
				break;
			}
			case TabType.InviteFriend:
			{	
				btnInvite.SetActive(false);
		        btnFriend.SetActive(true);
				friendApp.gameObject.SetActive(false);
				friendInvite.EventInvite		=	EventSend;
				friendInvite.Play();
				break;
			}
		}
	}

    private void EventSend(AccountKaKaoUserData kakaoUserData, KaKaoType KaKaoType)
    {
		// 메시지 전달 팝업 호출
		PanelPopupMsgBoxMessageKko popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxMessageKko>("PanelPopupMsgBoxMessageKko");
		popup.SetKaKaoType		= KaKaoType;
		popup.SetKaKaoUserData	= kakaoUserData;
		// Pressing OK in the confirmation popup continues in EventRefreshGiftCheck with the same
		// user and type.
		popup.eventResultOk		= EventRefreshGiftCheck;
		
		UIPopupPanelManager.PlayPopup(popup);
    }

	private void EventRefreshGiftCheck(AccountKaKaoUserData accountKaKaoUserData, KaKaoType KaKaoType)
    {
		// Stored because the KaKao send completes later, through callbacks that take no target.
		m_kakaoType = KaKaoType;
		m_kakaoUserData = accountKaKaoUserData;

        //일일 제한 수 확인
        if (!Singleton<AccountManager>.Instance.IsKakaoDaliyMsgMax(m_kakaoType))
        {
			// Blocks touches until the KaKao call reports back; onSendImageMessageComplete and
			// onKakaoError both lift the block.
			MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

            // Holds the main player's nickname, which is passed as the message argument.
            string reciverNickName =  Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName;		
		
			KaKaoManager.KaKaoMessage ( m_kakaoType
 									  , m_kakaoUserData.KakaoProfileID
									  , onSendImageMessageComplete
					                  , onKakaoError
					                  , new string[] { reciverNickName } );
					               

        }
        else
        {
			string title = string.Empty;

			// At the daily limit, invites get their own message text and every other type gets the
			// generic one.
			switch( m_kakaoType )
			{
				default:
				{
					title = Localization.Get("MessageBox_Data_KaKao");
					break;
				}

				case KaKaoType.InviteFriend:
				{
					title = Localization.Get("MessageBox_Data_KaKaoError_MessageInvatequarterOver");
					break;
				}


			}
				

			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get("MessageBox_Head_KaKao"), title, PanelPopupMsgBox.BtnType.Ok);
        }
    }

	private void onSendImageMessageComplete()
	{
		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

		// Friend sends a gift request and InviteFriend sends an invite request, both for the
		// stored user; other types send nothing.
		switch( m_kakaoType )
		{
			case KaKaoType.Friend:
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_FriendGiftSend(m_kakaoUserData.KakaoProfileID);
				break;
			}

			case KaKaoType.InviteFriend:
			{
				MonoSingleton<RWebSocketClientManager>.Instance.Request_FriendInvite(m_kakaoUserData.KakaoProfileID);
				break;
			}

		}

	}

	private void onKakaoError( string status, string message)
	{
		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
	}

	/// <summary>
	/// Acts only on a successful notify. The result popup is told about a reward when the notify
	/// carries one.
	/// </summary>
	private void OnFriendGiftSend( RCommon.FriendGiftSendNotify notify )
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true)
        {
            //갱신
            friendApp.btnEventChange(notify.targetProfileID);

            //기프트 성공 팝업 , 보상 쪽지가 왔다면 true처리하여 메시지 창으로 넘어간다.
			OpenKaKaoResultMessage( KaKaoType.FriendSuccess, notify.targetProfileID, notify.Reward != null? true : false);
        }
    }

	private void OnFriendInvite(RCommon.FriendInviteNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true)
        {
			//초대 증정 물품 교체
			if(InviteCompensation.gameObject.activeSelf == true)
			{
				// Replays the compensation display only while it is showing.
				InviteCompensation.Play();
			}

			//갱신
            friendInvite.btnEventChange(notify.targetProfileID);
			
			// Must be set before OpenKaKaoResultMessage, which reads IsInviteReward to decide
			// whether to attach the reward popup.
			Singleton<AccountManager>.Instance.SetInviteReward( System.Convert.ToBoolean(notify.IsInviteFriendReward) );

            //성공 팝업
			OpenKaKaoResultMessage( KaKaoType.InvateFriendSuccess , notify.targetProfileID , false);
			
			//초대 인원수 갱신
			if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
			{
				if(labelInviteCount != null)
				{
					labelInviteCount.text = Localization.Get("PanelPopupFriendInviteCompensation", Singleton<AccountManager>.Instance.KakaoInviteCount);
				}
			}
        }
    }

	/// <summary>
	/// Shows the result popup for the stored user. eventReward is set to open the invite reward
	/// popup only when the invite-reward flag is on.
	/// </summary>
	private void OpenKaKaoResultMessage( KaKaoType kakaoType, string uid, bool IsReward )
    {
		PanelPopupMsgBoxMessageKko popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxMessageKko>("PanelPopupMsgBoxMessageKko");
		popup.SetKaKaoType		= kakaoType;
		popup.SetKaKaoUid		= uid;
		popup.eventReward		= null;
		popup.SetReward			= IsReward;
		popup.SetKaKaoUserData  = m_kakaoUserData;

		if(Singleton<AccountManager>.Instance.IsInviteReward == true)
		{
			popup.eventReward	= OpenKaKaoInviteReward;
		}
		else
		{
			popup.eventReward = null;
		}
		
        UIPopupPanelManager.PlayPopup(popup);
    }

	private void OpenKaKaoInviteReward()
    {
		//초대 증정 물품 카카오 팝업 쪽지 확인 리스트에서 처리
		PanelPopupFriendInviteReward popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupFriendInviteReward>("PanelPopupFriendInviteReward");	
        UIPopupPanelManager.PlayPopup(popup);

		// 쪽지 보상 받았다면 ON_RECIVE 알람이 와서 리스트가 갱신되기 때문에 자동으로 갱신되어 보상 확인 가능.
		Singleton<AccountGiftManager>.Instance.IsGiftReceived		 = true;
		// Resetting the flag means one successful invite offers the reward popup once.
		Singleton<AccountManager>.Instance.SetInviteReward(false);	//한번 사용 후 다시 false
    }

    /// <summary>
    /// Deactivates both child lists, empties their slot maps and drops the stored target.
    /// </summary>
    private void Clear()
    {
        friendApp.Clear();
		
		friendInvite.Clear();
		m_kakaoUserData = null;
    }

	protected override void OnStopPanel()
    {
        Clear();
    }

	/// <summary>
	/// Each branch returns, so a click handles at most one button.
	/// </summary>
	private void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
			return;
        }

        if (go == btnFriend)
        {
            SetTabData(TabType.FriendList);
			return;
        }

        if (go == btnInvite)
        {
            SetTabData(TabType.InviteFriend);
			return;
        }
    }

	/// <summary>
	/// Write-only; takes effect on the next OnIn.
	/// </summary>
	public TabType SetTapData {set{m_tapData = value;}}
}
