/*
 * Invite tab that lists the player's KaKao friends from the account manager in a recycled wrap
 * list. Each slot gets the parent's EventInvite callback with the InviteFriend type. Play enables
 * the Android wrap content, hides the iOS one, and calls SetData, which sorts and counts the list.
 * OnUpdateFriend binds data to slots and records them by profile ID, so btnEventChange can refresh
 * a slot after an invite succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;


public class PanelPopupFriendInvite: MonoBehaviour
{
    public CustomUIWrapContent customUIWrapAndroid;
    public CustomUIWrapContent customUIWrapIOS;

    public GameObject objlistFriend;

	//설명 라벨
    public UILabel labelInvite;

	public System.Action<AccountKaKaoUserData, KaKaoType>  EventInvite;
  
    private Dictionary<string, UIObjectFriendSlot> m_dicFriendSlot = new Dictionary<string, UIObjectFriendSlot>();

    //친구 관리
    private List<AccountKaKaoUserData> m_listKaKaoUserData = new List<AccountKaKaoUserData>();

    public void Play()
    {
       gameObject.SetActive(true);

        if (objlistFriend.activeSelf == false)
        {
            objlistFriend.SetActive(true);
        }
        
		//운영체제에 따른 wrap 고정값 설정
		customUIWrapIOS.gameObject.SetActive(false);
		// The Android wrap content is used and the iOS one is switched off on every platform.
		customUIWrapAndroid.gameObject.SetActive(true);
        customUIWrapAndroid.onInitializeItem = OnUpdateFriend;

        SetData();
    }

    private void SetData()
	{
		// 초대 인원수 텍스트
		if(labelInvite != null)
		{
			labelInvite.text = Localization.Get("PanelPopupFriendInviteSend_Reward");
		}

        int count = 0;
        //리스트만 추려내서 배틀에 참여한 사람만 
        if (Singleton<AccountManager>.Instance.GetKaKaoFriendData != null)
        {
            // When the friend data is null, the list keeps its previous contents but the wrap is
            // sized to 0.
            m_listKaKaoUserData = Singleton<AccountManager>.Instance.GetKaKaoFriendData;
            m_listKaKaoUserData.Sort((x, y) => x.IsMessageBlock.CompareTo(y.IsMessageBlock));  //카카오톡 메시지 수신 차단 자동 추방 항목
			// The list is sorted in place twice; the later sort, by IsSupportedDevice, sets the
			// final order.
			m_listKaKaoUserData.Sort((x, y) => x.IsSupportedDevice.CompareTo(y.IsSupportedDevice));  //  카카오 톡 지원 기기 소넘,테블릿에 따른 소팅
            count = m_listKaKaoUserData.Count;
        }
		// Only the Android wrap content receives the count.
		customUIWrapAndroid.ResetContents(count);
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

    public void Clear()
    {
        gameObject.SetActive(false);

        m_dicFriendSlot.Clear();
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
                index = (-realIndex) % m_listKaKaoUserData.Count;
                // Wraps negative indices from the end; with 3 friends, realIndex -1 maps to 2.
                index = (m_listKaKaoUserData.Count - index) % m_listKaKaoUserData.Count;
            }
            else
            {
                index = realIndex % m_listKaKaoUserData.Count;
            }

            slot.eventSend = EventInvite;
            slot.SetData(m_listKaKaoUserData[index], KaKaoType.InviteFriend);

			//for table
			if (m_dicFriendSlot.ContainsKey(m_listKaKaoUserData[index].KakaoProfileID) == false)
			{
				// Only the first slot per profile ID is kept, for btnEventChange.
				m_dicFriendSlot.Add(m_listKaKaoUserData[index].KakaoProfileID, slot);
			}
        }
    }
}
