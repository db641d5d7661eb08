/*
 * Shows one friend row with name, photo, last-login text and a countdown, and keeps one of three
 * buttons (send, waiting, unavailable) visible. SetData stores the user and row type, shows a
 * default thumbnail until the profile photo arrives, and restarts the UpdateRemainTime coroutine.
 * That coroutine calls IsRemainTime once a second; each call refreshes the labels and buttons and
 * returns true while the countdown is still running. When it returns false, the coroutine sets the
 * final button state for the row type. Only the send button raises eventSend.
 */
using System;
using UnityEngine;
using System.Collections;

public class UIObjectFriendSlot : MonoBehaviour 
{
	public UITexture textureImage;
	public UILabel labelName;
	public UILabel labelDay;
	public UILabel labelRemainTime;
	
	public GameObject btnInvate;
    public GameObject btnInvateTime;
    public GameObject btnInviteNo;

	public Action<AccountKaKaoUserData, CommonDefine.KaKaoType> eventSend;

    CommonDefine.KaKaoType m_friendType;
	AccountKaKaoUserData m_kakaouserData;

	TimeSpan m_end;

	/// <summary>
	/// Login-day thresholds: under 1 day shows Day0 text, under 7 shows Day1 with the day count
	/// (for example 3 days), and 7 or more shows Day2 text.
	/// </summary>
	int m_lastLogInDayMax = 7;
	int m_lastLoInDayToDay = 1;

    void Awake()
    {
		if( btnInvate != null )
		{
			// All three buttons share one click handler, which tells them apart by the clicked
			// object.
			UIEventListener.Get(btnInvate).onClick = OnClickFunction;
		}

        if (btnInvateTime != null)
        {
            UIEventListener.Get(btnInvateTime).onClick = OnClickFunction;
        }

        if (btnInviteNo != null)
        {
            UIEventListener.Get(btnInviteNo).onClick = OnClickFunction;
        }
    }

	public void SetData(AccountKaKaoUserData kakaoUserData, CommonDefine.KaKaoType friendType)
	{
		// All buttons are hidden first, so only the one chosen by IsRemainTime is visible.
		Init();

		// The default thumbnail stays until SetPohoto receives a non-null texture for the image
		// URL.
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultCharacterThumbnail();

		m_kakaouserData = kakaoUserData;

        m_friendType = friendType;

		string imgUrl = m_kakaouserData.GetImageUrl;

		if (!string.IsNullOrEmpty(imgUrl))
		{
			MonoSingleton<ResourceManager>.Instance.GetProfiledPhoto(imgUrl, SetPohoto);
		}

		refreshTime();

		labelName.text = m_kakaouserData.GetNickName;
	}

    void Init()
    {
        btnInvate.SetActive(false);
        btnInvateTime.SetActive(false);
        btnInviteNo.SetActive(false);
    }

    public void refreshTime()
    {
	    // Stopping by name before starting keeps one countdown loop per row when SetData or
	    // refreshTime runs again.
	    StopCoroutine("UpdateRemainTime");
		StartCoroutine("UpdateRemainTime");
    }

	bool IsRemainTime()
	{
		switch(m_friendType)
		{
		case CommonDefine.KaKaoType.Friend:
			// m_end is read again on every tick from the user's end time for this row type.
			m_end = m_kakaouserData.StaminaEndTime;
			if (m_kakaouserData.lastLogInDay < m_lastLoInDayToDay)
			{
				labelDay.text = Localization.Get("UIObjectFriendSlot_label_Day0");
			}
			else if (m_kakaouserData.lastLogInDay < m_lastLogInDayMax)
			{
                labelDay.text = Localization.Get("UIObjectFriendSlot_label_Day1", m_kakaouserData.lastLogInDay);
            }
            else
            {
                labelDay.text = Localization.Get("UIObjectFriendSlot_label_Day2");
            }

			if( labelRemainTime != null )
            {
		        // Shows the time left until the next whole day of m_end. Example: 3600 seconds
		        // gives 86400 − 3600 = 82800 seconds, shown as 23:00:00.
		        TimeSpan ts = TimeSpan.FromSeconds(86400 - (m_end.TotalSeconds % 86400));

				labelRemainTime.text = Localization.Get("TIME_STAMP_HMS", ts.Hours, ts.Minutes, ts.Seconds);
            }
			break;
		case CommonDefine.KaKaoType.InviteFriend:
			m_end = m_kakaouserData.InvateEndTime;
			if( labelRemainTime != null )
			{
				// Invite rows show m_end's own minutes and seconds rather than a remainder.
				labelRemainTime.text = Localization.Get("TIME_STAMP_MS", m_end.Minutes, m_end.Seconds);
			}			
			break;
        case CommonDefine.KaKaoType.Boast:
	    m_end = m_kakaouserData.BoastEndTime;
	    if (labelRemainTime != null)
	    {
		// Same remainder rule on a one-minute cycle: 45 seconds gives 15, shown as 0:15.
		TimeSpan ts = TimeSpan.FromSeconds(60 - (m_end.TotalSeconds % 60));
                labelRemainTime.text = Localization.Get("TIME_STAMP_MS", ts.Minutes, ts.Seconds);
			}			
			break;
		}

		// Devide Suport Iphone
		if(m_friendType == CommonDefine.KaKaoType.InviteFriend && 
		   !m_kakaouserData.IsSupportedDevice)
		{
			btnInvate.SetActive(false);
			btnInvateTime.SetActive(false);
			btnInviteNo.SetActive(true);
			return false;
		}

		if (!m_kakaouserData.IsMessageBlock)
        {
            if (m_friendType == CommonDefine.KaKaoType.Boast)
            {
		        // Boast rows are ready once m_end reaches 60 seconds, and the other types once it
		        // reaches 86400 seconds. Below that the waiting button shows and true keeps the
		        // coroutine ticking.
		        if (m_end.TotalSeconds >= 60)
                {
					btnInviteNo.SetActive(false);
                    btnInvateTime.SetActive(false);
                    btnInvate.SetActive(true);

					if(labelRemainTime != null)
					{
						labelRemainTime.text = string.Empty;
					}
                    
					return false;
                }
                else
                {
					btnInviteNo.SetActive(false);
                    btnInvate.SetActive(false);
                    btnInvateTime.SetActive(true);
                    return true;
                }
            }
            else
            {
	            if (m_end.TotalSeconds >= 86400)
                {	
					btnInviteNo.SetActive(false);
                    btnInvateTime.SetActive(false);
                    btnInvate.SetActive(true);

					if(labelRemainTime != null)
					{
						labelRemainTime.text = string.Empty;
					}
                    
					return false;
                }
                else
                {
					btnInviteNo.SetActive(false);
                    btnInvate.SetActive(false);
                    btnInvateTime.SetActive(true);
                    return true; 
                }
            }
        }
        else//donotdisturb
        {
            // A user who blocks messages always gets the unavailable button and stops the
            // countdown.
            btnInvate.SetActive(false);
            btnInvateTime.SetActive(false);
            btnInviteNo.SetActive(true);
            return false;
         }
	}

    IEnumerator UpdateRemainTime()
	{
        while (IsRemainTime())
		{
            yield return new WaitForSeconds(1f);
		}
        
        // Sets the button state after the countdown ends, using the same rules as IsRemainTime:
        // blocked users, and unsupported devices on invite rows, get the unavailable button, and
        // everyone else gets the send button.
        switch (m_friendType)
        {
            case CommonDefine.KaKaoType.Boast:               
                if (!m_kakaouserData.IsMessageBlock)
                {
                    btnInvate.SetActive(true);
                    btnInvateTime.SetActive(false);
                    btnInviteNo.SetActive(false);
                }
                else
                {
                    btnInvate.SetActive(false);
                    btnInvateTime.SetActive(false);
                    btnInviteNo.SetActive(true);
                }
                break;

			case CommonDefine.KaKaoType.Friend:				
                if (!m_kakaouserData.IsMessageBlock)
                {
                    btnInvate.SetActive(true);
                    btnInvateTime.SetActive(false);
                    btnInviteNo.SetActive(false);
                }
                else
                {
                    btnInvate.SetActive(false);
                    btnInvateTime.SetActive(false);
                    btnInviteNo.SetActive(true);
                }
                break;

			case CommonDefine.KaKaoType.InviteFriend:
                if (!m_kakaouserData.IsMessageBlock)
                {
					// Devide Suport Iphone
					if(!m_kakaouserData.IsSupportedDevice)
					{
						btnInvate.SetActive(false);
                    	btnInvateTime.SetActive(false);
                    	btnInviteNo.SetActive(true);
					}
					else
					{
	                    btnInvate.SetActive(true);
	                    btnInvateTime.SetActive(false);
	                    btnInviteNo.SetActive(false);
					}
                }
                else
                {
                    btnInvate.SetActive(false);
                    btnInvateTime.SetActive(false);
                    btnInviteNo.SetActive(true);
                }
                break;
        }
	} 

	void btnState()
    {
    }

    public void Clear()
    {
		if(m_kakaouserData != null)
		{
			// Cancelling needs the current URL and callback, so it must run before the user data
			// is set to null.
			MonoSingleton<ResourceManager>.Instance.CancelReserve(m_kakaouserData.GetImageUrl, SetPohoto);
		}

       m_kakaouserData = null;
    }

	void SetPohoto(Texture2D texture)
	{
		// A null texture keeps the thumbnail already shown.
		if (texture != null)
		{
			textureImage.mainTexture = texture;
		}
	}
	
	void OnClickFunction(GameObject go)
    {
		if (go == btnInvate)
		{
			// Passes the current user and row type; clicks on the waiting and unavailable buttons
			// do nothing.
			Utility.SafeInvoke(eventSend, m_kakaouserData, m_friendType);			
		}
        else if(go == btnInvateTime)
        {
        }
        else if (go == btnInviteNo)
        {
        }
    }
}
