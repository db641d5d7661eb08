/*
 * Album cover slot: SetData stores a music group key, read back through GetMusicGroupKey, and
 * loads the named album icon into the texture.
 */
using UnityEngine;

public class PanelCampaignStageSelectAlbumSlot : MonoBehaviour
{
    public UITexture textureAlbumImage;

    private int m_musicGroupKey;
    public int GetMusicGroupKey { get { return m_musicGroupKey; } }

    public void SetData(int m_musicGroupkey, string albumIcon)
    {
        m_musicGroupKey = m_musicGroupkey;
        textureAlbumImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(albumIcon);
    }
}
