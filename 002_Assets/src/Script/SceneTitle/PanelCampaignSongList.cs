/*
 * Popup that lists the songs of one campaign act. Play stores the act key, shows the panel and
 * builds the list: for each music group key of the act it looks up the Easy version, clones the
 * hidden template slot under the grid and fills it with singer and title. The grid is then
 * repositioned and the scroll reset. The close button destroys the created slots and hides the
 * panel, and the detail button opens a separate song-list detail popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelCampaignSongList : MonoBehaviour
{
    public GameObject btnClose;
    public GameObject btnSongListDetail;
    public UIScrollView scrollSongList;
    public UIGrid gridSongList;
    public PanelCampaignSongListSlot songListSlot;
    List<XtsDataManager.MusicInfo> m_listMusicInfo = new List<XtsDataManager.MusicInfo>();

    List<PanelCampaignSongListSlot> m_vListSongSlot = new List<PanelCampaignSongListSlot>();
    List<int> m_vActSongList = new List<int>();

    int m_actkey;

    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnSongListDetail).onClick = OnClickFunction;

    }

    public void Play(int actKey)
    {
        m_actkey = actKey;

        gameObject.SetActive(true);
        SetData();
    }

    void SetData()
    {
        // The template stays inactive so only its clones appear; CreateSongListSlot activates each
        // clone.
        songListSlot.gameObject.SetActive(false);

        m_vActSongList = MonoSingleton<XtsDataManager>.Instance.GetActMusicGroupList(m_actkey);

        for (int i = 0; i < m_vActSongList.Count; i++)
        {
            XtsDataManager.MusicInfo musicInfo;
            // Groups with no Easy entry are skipped, so the list can be shorter than the act's
            // group list.
            if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfoForGroupKey(m_vActSongList[i], CommonDefine.SongDifficult.Easy, out musicInfo))
            {
                PanelCampaignSongListSlot newSlot = CreateSongListSlot();
                newSlot.SetData(musicInfo.strMusicSinger, musicInfo.strMusicName);
                m_vListSongSlot.Add(newSlot);

                m_listMusicInfo.Add(musicInfo);
            }
        }

        // Laid out only after every child is added, then the scroll view is returned to its start
        // position.
        gridSongList.Reposition();
        scrollSongList.ResetPosition();
    }

    //곡 상세 리스트 팝업
    void OpenPanelSongListDetail()
    {
        PanelPopupCampaignSongListDetail popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCampaignSongListDetail>("PanelPopupCampaignSongListDetail");
        UIPopupPanelManager.PlayPopup(popup);

    }

    PanelCampaignSongListSlot CreateSongListSlot()
    {
        GameObject member = NGUITools.AddChild(gridSongList.gameObject, songListSlot.gameObject);
        PanelCampaignSongListSlot result = member.GetComponent<PanelCampaignSongListSlot>();
        member.SetActive(true);

        return result;
    }

    void Clear()
    {
        for (int i = 0; i < m_vListSongSlot.Count; i++)
        {
            // Each slot's GameObject is destroyed before the list is emptied, so the next Play
            // starts from an empty grid.
            DestroyObject(m_vListSongSlot[i].gameObject);
        }

        m_vListSongSlot.Clear();
    }

    void OnClickFunction(GameObject go)
    {
        if (btnClose == go)
        {
            // Play adds slots without clearing, so clearing here on close is what keeps the next
            // opening free of duplicate rows.
            Clear();

            gameObject.SetActive(false);
        }
        else if (btnSongListDetail == go)
        {
            OpenPanelSongListDetail();
        }
    }
}
