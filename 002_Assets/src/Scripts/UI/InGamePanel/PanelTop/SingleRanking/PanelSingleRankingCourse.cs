/*
 * Album popup that shows the selected song's cover, name and singer and plays its animation, or
 * hides itself when the song has no music info.
 */
using UnityEngine;

public class PanelSingleRankingCourse : MonoBehaviour
{
    public UITexture m_musicCover;
    public UILabel m_labelSongName;
    public UILabel m_labelSingerName;
    public GameObject backObject;

    public void Off()
    {
        // Off hides only backObject, and does nothing when it is unassigned.
        if (backObject != null)
        {
            backObject.SetActive(false);
        }
    }

    public void SetData()
    {
        XtsDataManager.MusicInfo info;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out info))
        {
            m_musicCover.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(info.strMusicCoverAsset);
            m_labelSongName.text = info.strMusicName;
            m_labelSingerName.text = info.strMusicSinger;
            gameObject.SetActive(true);
            // The object is activated before the animation is played on it.
            animation.Play();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
