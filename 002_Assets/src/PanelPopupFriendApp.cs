/*
 * Friend-list tab that shows only friends marked as present on the game server, in a recycled wrap
 * list. Play wires OnUpdateFriend to the wrap content, which calls it whenever a slot is bound to
 * a data index. Each bound slot gets the parent's eventSend with the Friend type. Each slot is
 * also recorded by profile ID, so btnEventChange can refresh it after a gift succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;
using RCommon;


public class PanelPopupFriendApp : MonoBehaviour
{
    public CustomUIWrapContent customUiwrap;
    public UILabel labelFriendNone;

    // 인바이트 보상 라벨
    public UILabel labelReward;

    //서브 아이템 갱신을 위한 액션
    public System.Action<AccountKaKaoUserData, KaKaoType> eventSend;

    /// <summary>
    /// Maps a profile ID to the first slot bound to it; Clear empties it.
    /// </summary>
    private Dictionary<string, UIObjectFriendSlot> m_dicFriendSlot = new Dictionary<string, UIObjectFriendSlot>();

    //친구 관리
    private List<AccountKaKaoUserData> m_listKaKaoUserData;

    void Awake()
    {
        
    }

    public void Play()
    {
        customUiwrap.onInitializeItem = OnUpdateFriend;
        gameObject.SetActive(true);

        SetData();
    }

    private void SetData()
	{
		// 선물 보상 텍스트
		if(labelReward != null)
		{
			labelReward.text = Localization.Get("PanelPopupFriendGiftSend_Reward");
		}
		
		// 리스트만 추려내서 배틀에 참여한 사람만 
		m_listKaKaoUserData = Singleton<AccountManager>.Instance.GetKaKaoTotalFriendData.FindAll(p => 
		{
			// Keeps only entries whose IsGameServerDBchack equals true.
			bool check = true; 
			return p.IsGameServerDBchack == check;
		});

		if (m_listKaKaoUserData.Count <= 0)
		{
			labelFriendNone.text = Localization.Get("PanelPopupFriend_None");
		}
		else
		{
			labelFriendNone.text = string.Empty;
		}
		
		// The wrap content is sized to the filtered count.
		customUiwrap.ResetContents(m_listKaKaoUserData.Count);
	}

    
    public void Clear()
    {
        gameObject.SetActive(false);

        m_dicFriendSlot.Clear();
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
                // Maps a negative index into range. With 5 friends, realIndex -2 gives 2, then
                // (5-2)%5 = 3; realIndex -5 gives 0.
                index = (-realIndex) % m_listKaKaoUserData.Count;
                index = (m_listKaKaoUserData.Count - index) % m_listKaKaoUserData.Count;
            }
            else
            {
                index = realIndex % m_listKaKaoUserData.Count;
            }

            slot.eventSend = eventSend;
            slot.SetData(m_listKaKaoUserData[index], KaKaoType.Friend);

			//for table
			if (m_dicFriendSlot.ContainsKey(m_listKaKaoUserData[index].KakaoProfileID) == false)
			{
				m_dicFriendSlot.Add(m_listKaKaoUserData[index].KakaoProfileID, slot);
			}
        }
    }
}
