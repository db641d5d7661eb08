/*
 * Boast popup that lists friends present on the game server and lets the player send one of them a
 * new-record boast message. When the player picks a slot, EventSend opens a confirmation popup. On
 * OK, EventSendMessage checks the daily boast limit and sends the KaKao message with the player's
 * nickname and m_newRecord. When the send completes, a server request records the boast. The
 * server's success notify then refreshes that friend's slot and shows a success popup.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;
using RCommon;


public class PanelPopupFriendBoast : UIPopupPanel
{
    public CustomUIWrapContent customWrapConten;

    public UILabel labelTitle;

    public GameObject btnClose;


    private void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }


    /// <summary>
    /// Starts as Boast. EventSendMessage overwrites it with the type returned by the confirmation
    /// popup, and later slot bindings use the stored value.
    /// </summary>
    KaKaoType	    m_kakaoType		    = KaKaoType.Boast;
	AccountKaKaoUserData m_KaKaoUserData = null;
	/// <summary>
	/// Profile ID of the friend last messaged.
	/// </summary>
	private string m_uid			    = null;

	//자랑하기 후 추가
	private int m_newRecord = 0;
	/// <summary>
	/// Second message argument; stays 0 unless set before sending.
	/// </summary>
	public int SetNewRecord {set {m_newRecord = value;}}

	//---------------------------------------------------------------------------------------------------
	// 카카오 친구 리스트
	private List<AccountKaKaoUserData> m_listKaKaoUserData = new List<AccountKaKaoUserData>();

	//---------------------------------------------------------------------------------------------------
	// 친구 Dic
	private Dictionary<string, UIObjectFriendSlot> m_dicFriendSlot = new Dictionary<string, UIObjectFriendSlot>();


	protected override void OnIn(bool isFirstCall)
    {
		labelTitle.text = Localization.Get("PanelPopupFriendBoast_Title");

		//소켓 액션 이벤트 성공시
		ActionHandlerObject.AddEvent_FriendBoastSend(OnFriendBoastSend);

		customWrapConten.onInitializeItem = OnUpdateFriend;

        SetData();
    }

	private void SetData()
    {
        int count = 0;

        //리스트만 추려내서 배틀에 참여한 사람만 
        m_listKaKaoUserData = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.FindAll( p => 
                                                                                                  {
                                                                                                      bool check = true; 
                                                                                                      return p.IsGameServerDBchack == check;
                                                                                                  });

		// Guards only the count; a null list leaves the wrap content empty.
		if (m_listKaKaoUserData != null)
		{
			count = m_listKaKaoUserData.Count;
		}

		customWrapConten.ResetContents(count);
    }

	public void btnEventChange(string uid)
    {
        UIObjectFriendSlot slot;
        if (m_dicFriendSlot.TryGetValue(uid, out slot))
        {
            slot.refreshTime();
            return;
        }
    }

    private void OnUpdateFriend(GameObject go, int wrapIndex, int realIndex)
    {
        if (m_listKaKaoUserData == null)
        {
            return;
        }
        
        UIObjectFriendSlot slot = go.GetComponent<UIObjectFriendSlot>();
        if (slot != null)
        {
            slot.Clear();
            int index;
            if (realIndex < 0)
            {
                // Wraps negative indices from the end; with 4 friends, realIndex -1 maps to 3.
                index = (-realIndex) % m_listKaKaoUserData.Count;
                index = (m_listKaKaoUserData.Count - index) % m_listKaKaoUserData.Count;
            }
            else
            {
                index = realIndex % m_listKaKaoUserData.Count;
            }

            slot.eventSend = EventSend;
            slot.SetData(m_listKaKaoUserData[index], m_kakaoType);

			//for table
			if (m_dicFriendSlot.ContainsKey(m_listKaKaoUserData[index].KakaoProfileID) == false)
			{
				// Only the first slot per profile ID is kept, for btnEventChange.
				m_dicFriendSlot.Add(m_listKaKaoUserData[index].KakaoProfileID, slot);
			}
        }
    }

    private void EventSend(AccountKaKaoUserData kakaoUserData, KaKaoType KaKaoType)
    {
		// 메시지 전달 팝업 호출
		PanelPopupMsgBoxMessageKko popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxMessageKko>("PanelPopupMsgBoxMessageKko");
		popup.SetKaKaoType		= KaKaoType;
		popup.SetKaKaoUserData	= kakaoUserData;
		// Pressing OK continues in EventSendMessage with the same user and type.
		popup.eventResultOk		= EventSendMessage;  
		
		UIPopupPanelManager.PlayPopup(popup);
    }

	private void EventSendMessage(AccountKaKaoUserData accountKakaoUserData, KaKaoType KaKaoType)
    {
		m_kakaoType		= KaKaoType;
		m_KaKaoUserData	= accountKakaoUserData;

        //일일 제한 수 확인
        if (!Singleton<AccountManager>.Instance.IsKakaoDaliyMsgMax(KaKaoType.Boast))
        {
			// The limit checked is always the Boast one, whatever type came back. Touches stay
			// blocked until a KaKao callback lifts them.
			MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

			m_kakaoType = KaKaoType;
			m_uid 		= accountKakaoUserData.KakaoProfileID;
			
			// Message arguments are the main player's nickname, then the record as text.
			string[] messageCreateArgs = { Singleton<AccountManager>.Instance.GetkakaoMainPlayer.GetNickName , m_newRecord.ToString() };			
					   
			KaKaoManager.KaKaoMessage ( m_kakaoType
									  , m_uid
									  , onSendImageMessageComplete
					                  , onKakaoError
					                  , messageCreateArgs );
               

        }
        else
        {
           // At the limit, only the generic limit message is shown and nothing is sent.
           MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_KaKao"), Localization.Get("MessageBox_Data_KaKao"), PanelPopupMsgBox.BtnType.Ok);
        }
    }

	private void OnFriendBoastSend(RCommon.FriendBoastSendNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify) == true)
        {
            //갱신
            btnEventChange(notify.targetProfileID);            
            // Refreshes the slot first, then shows the success popup.
            OpenKaKaoResultMessage(KaKaoType.BoastSuccess, notify.targetProfileID); //자랑하기 성공 팝업
        }
    }

    private void Clear()
    {
        // Drops only the slot map; the friend list is rebuilt on the next OnIn.
        m_dicFriendSlot.Clear();
    }

    protected override void OnOut()
    {
        Clear();
    }

	private void onSendImageMessageComplete()
	{
		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

		// Uses the user stored by EventSendMessage.
		MonoSingleton<RWebSocketClientManager>.Instance.Request_FriendBoast(m_KaKaoUserData.KakaoProfileID);
	}

    private void onKakaoError(string status, string message)
    {
		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
    }

	private void OpenKaKaoResultMessage(KaKaoType kakaoType, string uid)
    {
		PanelPopupMsgBoxMessageKko popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMsgBoxMessageKko>("PanelPopupMsgBoxMessageKko");
		// Clears any OK callback, so the result popup triggers no follow-up action.
		popup.eventResultOk = null;
		popup.SetKaKaoType	= kakaoType;
		popup.SetKaKaoUid	= uid;

        UIPopupPanelManager.PlayPopup(popup);
    }


    private void OnClickFunction(GameObject go)
    {
        if(go == btnClose)
        {
            Out();
        }
    }
}
