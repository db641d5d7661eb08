/*
 * Fills one song row. A locked song shows a lock marker and puts a placeholder, or the singer and
 * name, in one label. An unlocked song shows the name in the other label and whitens each
 * difficulty icon the account has a record for.
 */
using UnityEngine;

public class PanelPopupCampaignSongListDetailSongListSlot : MonoBehaviour
{
	public UILabel							labelLock;
	public UILabel							labelLockSongName;
	public UILabel							labelSongName;
	public UISprite[]						spriteModes;
	

	public void SetData(XtsDataManager.MusicInfo musicInfo)
	{
		// Null info returns before Init, so a reused row keeps its earlier contents.
		if(musicInfo == null)
		{
			return;
		}

		this.Init();
		
		bool									isLock				= !Singleton<AccountMusicManager>.Instance.IsUnlockMusicGroup(musicInfo.iMusicGroupKey);
		// 잠금 여부 확인

		this.labelLock.gameObject.SetActive(isLock);
		
		// The row's object is named after the music key.
		this.gameObject.name			= musicInfo.iMusicKey.ToString();
		
		if(isLock)
		{
			if(musicInfo.eSongOriginalFlag == CommonDefine.SongOriginalFlag.Original)
			{
				this.labelSongName.text				= Localization.Get("PanelPopupCampaignSongListDetail_Original_Lock");
				this.labelLockSongName.text			= string.Empty;
			}
			else
			{
				this.labelSongName.text				= Localization.Get("PanelPopupCampaignSongListDetail_SongName_SingerName", musicInfo.strMusicSinger, musicInfo.strMusicName);
				this.labelLockSongName.text			= string.Empty;
			}
		}
		else
		{
			// Index i is cast to SongDifficult, so spriteModes must follow that enum's order.
			// Index 0 is never recoloured.
			for(int i = 1; i < this.spriteModes.Length; ++i)
			{
				AccountMusicInfo				amI	= Singleton<AccountMusicManager>.Instance.GetMusicInfo(musicInfo.iMusicGroupKey, (CommonDefine.SongDifficult)i);
				if(amI != null)
				{
					this.spriteModes[i].color	= Color.white;
				}
			}
			
			this.labelLockSongName.text				= Localization.Get("PanelPopupCampaignSongListDetail_SongName_SingerName", musicInfo.strMusicSinger, musicInfo.strMusicName);
			this.labelSongName.text					= string.Empty;
		}
	}

	void Init()
	{
		// Icons are reset to gray first so a pooled row does not keep the icons of a previous
		// song.
		for(int i = 1; i < this.spriteModes.Length; ++i)
		{
			this.spriteModes[i].color				= Color.gray;
			this.labelLock.gameObject.SetActive(false);
		}
	}
}
