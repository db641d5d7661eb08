/*
 * Shows the selected song's album cover and a "singer - name" label; UpdateThumbnail just reruns
 * SetData, and nothing changes when the song has no music info.
 */
using UnityEngine;

public class PanelSingleRankingTopThumbnail : MonoBehaviour
{
    public UITexture textureAlbum;
    public UILabel labelAlbum;

    public void SetData()
    {
        XtsDataManager.MusicInfo info;
        if (MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(Singleton<GlobalData>.Instance.SelectMusicKey, out info))
        {
            textureAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(info.strMusicCoverAsset);
            labelAlbum.text = string.Format("{0} - {1}", info.strMusicSinger, info.strMusicName);
        }
    }

    public void UpdateThumbnail()
    {
        SetData();
    }
}
