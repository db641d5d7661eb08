/*
 * Shows the selected song's cover, name and singer, with a course counter when a course is being
 * played, and plays a sound and animation; if the song key has no music info the view hides
 * itself.
 */
using UnityEngine;

public class PanelAlbumView : MonoBehaviour
{
	public UITexture  m_musicCover;      // 앞면
	public UILabel    m_labelSongName;   // 곡명
	public UILabel    m_labelSingerName; //가수
    public UILabel m_labelCourseCount; //곡 몇번째인지
	public GameObject backObject;

	public void Off()
	{
		if ( backObject != null )
		{
			backObject.SetActive( false );
		}
	}

    public void SetData()
    {
		if ( Singleton<GlobalData>.Instance.IsCourse )
		{
        	// CurrentIndex is zero-based, so the first of three course songs reads 1 / 3.
        	m_labelCourseCount.text = string.Format( "{0} / {1}", Singleton<GlobalData>.Instance.CurrentIndex + 1, Singleton<GlobalData>.Instance.SelectCourseMusicKey.Count );
		}
		else
		{
			m_labelCourseCount.text = string.Empty;
		}

		XtsDataManager.MusicInfo musicInfo;
	    if ( MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo( Singleton<GlobalData>.Instance.SelectMusicKey, out musicInfo ) == true )
        {
            // The sound and animation play only when the music info is found.
            GetComponent<UIPlaySound>().Play();

            m_musicCover.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect( musicInfo.strMusicCoverAsset );
            m_labelSongName.text = musicInfo.strMusicName;
            m_labelSingerName.text = musicInfo.strMusicSinger;
            gameObject.SetActive(true);
			animation.Play();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
