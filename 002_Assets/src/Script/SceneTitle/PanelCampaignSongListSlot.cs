/*
 * Shows one song as "singer-title" in its label; a null or empty singer leaves the label
 * unchanged.
 */
using UnityEngine;

public class PanelCampaignSongListSlot : MonoBehaviour
{
    public UILabel labelSongName;
    public void SetData(string musicSinger, string musicName)
    {
        if (string.IsNullOrEmpty(musicSinger))
            return;

        labelSongName.text = string.Format("{0}-{1}", musicSinger, musicName);
    }
}
