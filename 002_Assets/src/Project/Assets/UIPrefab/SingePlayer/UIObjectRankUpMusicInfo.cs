/*
 * Fills a song info panel from the selection held in GlobalData. SetData first clears the labels
 * and ranking object, then takes one of two paths. For a course, it fills one album texture per
 * selected music key and leaves the singer and song names empty. Otherwise, it shows the single
 * selected song's cover, singer and name. Both paths show the day name, today marker and attribute
 * icon in daily challenge mode, and both set the difficulty icon. Most single widget references
 * are null-checked, so a prefab may leave them unassigned.
 */
using System.Collections.Generic;
using RCommon;
using UnityEngine;


public class UIObjectRankUpMusicInfo : MonoBehaviour
{
	public UILabel labelSongName;
	public UILabel labelSingerName;
	public UILabel labelDay;
	public UISprite sprAttribute;
	public UISprite sprDifficult;
	public UITexture textureAlbum;
	public UITexture[] textureAlbums;
	public GameObject objScoreRanking;
	public GameObject objTodayFlag;
	
	public void Clear()
	{
		if (labelSingerName != null)
		{
			labelSingerName.text = string.Empty;
		}
		
		if (labelSongName != null)
		{
			labelSongName.text = string.Empty;
		}
		
		if (objScoreRanking != null)
		{
			objScoreRanking.SetActive(false);
		}
	}

	public void SetData()
	{
		// Clearing first keeps stale text out of fields the chosen path does not set;
		// objScoreRanking is then set again just below.
		Clear();

		if (objScoreRanking != null)
		{
			objScoreRanking.SetActive(GlobalData.Instance.GameMode == eGameMode.DailyChallengeMode);
		}
		
		if (GlobalData.Instance.IsCourse)
		{
			List<int> ls_musickey = GlobalData.Instance.SelectCourseMusicKey;
			for (int i = 0; i < ls_musickey.Count; i++)
			{
				// Keys beyond the number of album slots are ignored; for example, four course
				// songs with three textures fill only the first three.
				if (textureAlbums.Length <= i) 
					break;
				
				XtsDataManager.MusicInfo musicInfo;
				// A key with no music info leaves that slot's texture as it was.
				if (XtsDataManager.Instance.TryGetMusicInfo(ls_musickey[i], out musicInfo))
					textureAlbums[i].mainTexture = ResourceManager.Instance.GetAlbumIconDirect(musicInfo.strMusicCoverAsset);
			}
			
			if (GlobalData.Instance.GameMode == eGameMode.DailyChallengeMode)
			{
				if (labelDay != null)
				{
					// SelectDayKey indexes LEAGUE_LIST directly, so it must be within that array's
					// range.
					labelDay.text = Localization.Get(CommonDefine.LEAGUE_LIST[GlobalData.Instance.SelectDayKey]);
				}
				
				if (objTodayFlag != null)
				{
					objTodayFlag.SetActive(GlobalData.Instance.SelectDayKey == AccountRankingManager.Instance.GetCurrentDailyChallengeDayKey());
				}
				
				if (sprAttribute != null)
				{
					// In a course, the attribute comes from the league of the selected day, not
					// from the current daily challenge.
					sprAttribute.spriteName = CommonDefine.ATTRIB_ICON_NAMES[AccountRankingManager.Instance.GetChallengeLeagueAttr(GlobalData.Instance.SelectDayKey)];
					sprAttribute.MakePixelPerfect();
				}
			}
			
			if (sprDifficult != null)
			{
				// SongDifficult is cast to int and used as the index into MODE_ICON_BIG_NAMES.
				sprDifficult.spriteName = CommonDefine.MODE_ICON_BIG_NAMES[(int)GlobalData.Instance.SongDifficult];
				sprDifficult.MakePixelPerfect();
			}
			
			// A course has no single song, so the name labels stay empty here.
			if (labelSingerName != null)
			{
				labelSingerName.text = string.Empty;
			}
			
			if (labelSongName != null)
			{
				labelSongName.text = string.Empty;
			}
		}
		else
		{
			XtsDataManager.MusicInfo musicInfo;
			// The cover is set only when the lookup succeeds and textureAlbum is assigned.
			if (XtsDataManager.Instance.TryGetMusicInfo(GlobalData.Instance.SelectMusicKey, out musicInfo) && textureAlbum != null)
			{
				textureAlbum.mainTexture = ResourceManager.Instance.GetAlbumIconDirect(musicInfo.strMusicCoverAsset);
			}

			if (GlobalData.Instance.GameMode == eGameMode.DailyChallengeMode)
			{
				if (labelDay != null)
				{
					labelDay.text = Localization.Get(CommonDefine.LEAGUE_LIST[GlobalData.Instance.SelectDayKey]);
				}
				
				if (objTodayFlag != null)
				{
					objTodayFlag.SetActive(GlobalData.Instance.SelectDayKey == AccountRankingManager.Instance.GetCurrentDailyChallengeDayKey());
				}
				
				if (sprAttribute != null)
				{
					// Outside a course, the attribute icon follows the current daily challenge
					// rather than SelectDayKey.
					sprAttribute.spriteName = CommonDefine.ATTRIB_ICON_NAMES[AccountRankingManager.Instance.GetCurrentDailyChallengeAttr()];
					sprAttribute.MakePixelPerfect();
				}
			}
			
			if (sprDifficult != null)
			{
				sprDifficult.spriteName = CommonDefine.MODE_ICON_BIG_NAMES[(int)GlobalData.Instance.SongDifficult];
				sprDifficult.MakePixelPerfect();
			}
			
			if (labelSingerName != null)
			{
				labelSingerName.text = musicInfo.strMusicSinger;
			}
			
			if (labelSongName != null)
			{
				labelSongName.text = musicInfo.strMusicName;
			}
		}
	}
}
