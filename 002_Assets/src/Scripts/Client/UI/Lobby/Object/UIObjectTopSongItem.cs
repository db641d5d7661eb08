/*
 * One row of a top-scores list. SetData stores the profile id and music key and shows the detail
 * button. It fills album art, song and singer from the music info, or blanks them when the key is
 * unknown, and then writes the score. Pressing the detail button sends the stored id and key
 * through eventDetail. Clear blanks everything and hides the button, and each label and texture is
 * skipped when unassigned.
 */
using System;
using UnityEngine;
using BaseCommon;

public class UIObjectTopSongItem : MonoBehaviour
{
	public UITexture textureAlbum;
	public UILabel labelSongName;
	public UILabel labelSingerName;
	public UILabel labelScore;
	public GameObject btnDetailCharacter;

	public Action<string, int> eventDetail;

	private string profileId;
	private int musicKey;

	void Awake()
	{
		UIEventListener.Get(btnDetailCharacter).onClick = OnClickFunction;
	}

	private void OnClickFunction(GameObject obj)
	{
		if(btnDetailCharacter == obj)
		{
			// Before any SetData call, the id sent is null and the key is 0.
			Utility.SafeInvoke<string, int>(eventDetail, profileId, musicKey);
		}
	}

	public void SetData(string _profileID, RCommon.SingleMusicTopInfo _info)
	{
		musicKey = _info.MusicKey;
		profileId = _profileID;

		btnDetailCharacter.SetActive(true);

		XtsDataManager.MusicInfo musicInfo;
		
		if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(_info.MusicKey, out musicInfo))
		{
			if(textureAlbum != null)
			{
				textureAlbum.mainTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(musicInfo.strMusicCoverAsset);
			}

			if(labelSongName != null)
			{
				labelSongName.text = musicInfo.strMusicName;
			}

			if(labelSingerName != null)
			{
				labelSingerName.text = musicInfo.strMusicSinger;
			}
		}
		else
		{
			if(textureAlbum != null)
			{
				textureAlbum.mainTexture = null;
			}
			
			if(labelSongName != null)
			{
				labelSongName.text = string.Empty;
			}
			
			if(labelSingerName != null)
			{
				labelSingerName.text = string.Empty;
			}
		}

		if(labelScore != null)
		{
			labelScore.text = Localization.Get("Number", _info.Score);
		}
	}

	public void Clear()
	{
		if(textureAlbum != null)
		{
			textureAlbum.mainTexture = null;
		}

		if(labelSongName != null)
		{
			labelSongName.text = string.Empty;
		}

		if(labelSingerName != null)
		{
			labelSingerName.text = string.Empty;
		}

		if(labelScore != null)
		{
			labelScore.text = string.Empty;
		}

		if(btnDetailCharacter != null)
		{
			btnDetailCharacter.SetActive(false);
		}
	}
}
