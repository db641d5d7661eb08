/*
 * Fills one album entry in the song list from an AlbumListInfo, either a single track or a
 * multi-track course, in single ranking or daily challenge mode. Activate calls Clear first, which
 * reads the current game mode and blanks the widgets. It then picks the hidden, locked or unlocked
 * display and fills in the score, grade, difficulty marks and tag badge. SetSelected enlarges the
 * item and starts the song preview, and clicks are forwarded through eventClicked and
 * eventDoubleClicked. Data and IsLocked expose the last bound entry.
 */
using UnityEngine;

public class UIObjectAlbumItem : MonoBehaviour
{
	private const string NORMAL_BG_NAME = "BackLightWhiteGlossy";
	private const string SELECTED_BG_NAME = "BackLightGoldGlossy";
	/// <summary>
	/// Scale of an unselected item; a selected item goes to unit scale.
	/// </summary>
	public static Vector3 NORMAL_SCALE = new Vector3(0.75f, 0.75f, 1f);

	public UITexture texAlbum;
	public UITexture texMirrorAlbum;
	
	/// <summary>
	/// Cover slots for course entries; texMirrorAlbums must be at least as long as texAlbums, since
	/// both are indexed by the same loop.
	/// </summary>
	public UITexture[] texAlbums;
	public UITexture[] texMirrorAlbums;

	[SerializeField]private GameObject objFreeInfoRoot;
	[SerializeField]private UILabel labelFreeInfo;
	public UILabel labelSongName;
	public UILabel labelSingerName;
	public UILabel labelHighScore;
	/// <summary>
	/// Difficulty marks indexed EZ, NM, HD, SHD, with objMode5 adding LG at index 4; a non-empty
	/// array must hold all of its slots.
	/// </summary>
	public GameObject[] objMode4;
	public GameObject[] objMode5;
	public GameObject objMode4All;
	public GameObject objMode5All;
	public UISprite sprGrade;
	public GameObject goCourseAlbum;
	public GameObject goAloneAlbum;
	public GameObject goSingleRankObject;
	public GameObject goScorRankObject;
	public UILabel labelWeekText;
	public GameObject goTodaySong;
	public GameObject goAllObject;
	public GameObject goHiddenObject;
	public GameObject goFreeObject;
	public GameObject goBest5Object;
	public UILabel labelTrophyCount;
	public UISprite sprTrophy;
	[SerializeField] private UISprite sprDP;
	
	/// <summary>
	/// Objects hidden while locked, and widgets tinted INACTIVE_COLOR while locked.
	/// </summary>
	public GameObject[] objLockOffTargets;
	public UIWidget[] objLockColorTarget;

	// 속성
	public UISprite sprAttrib;

	public GameObject objNoScore;

	private int m_musicGroupKey;
	/// <summary>
	/// Overwritten from the global game mode on every Clear, so this default matters only before
	/// the first Activate.
	/// </summary>
	private RCommon.eGameMode gameMode = RCommon.eGameMode.SingleRankingMode;
	private AlbumListInfo m_AlbumData;
	
	public System.Action<UIObjectAlbumItem> eventClicked;
	public System.Action<UIObjectAlbumItem> eventDoubleClicked;
	
	private void OnClick()
	{
		Utility.SafeInvoke(eventClicked, this);
	}

	private void OnDoubleClick()
	{
		Utility.SafeInvoke(eventDoubleClicked, this);
	}
	
	/// <summary>
	/// True only when unlock_state equals LOCKED as a whole value; it needs Activate to have bound
	/// data first.
	/// </summary>
	public bool IsLocked
	{
		get { return m_AlbumData.unlock_state == AlbumListInfo.UnlockState.LOCKED; }
	}

	public AlbumListInfo Data
	{
		get { return m_AlbumData; }
	}
	
	/// <summary>
	/// Indexed by SongTagFlag minus one, so flag 1 picks the first name and flag 2 the second; None
	/// is handled before indexing.
	/// </summary>
	private static string[] DP_SPR_NAME = 
	{
		"IconAlbumHot",
		"IconAlbumUpdated"
	};
	private static string DP_SPR_NEW = "IconAlbumNew";
	private static Color INACTIVE_COLOR = new Color(0.7f, 0.7f, 0.7f);

	public void Activate(AlbumListInfo data)
	{
		// 지우기
		Clear();

		m_AlbumData = data;

		// DP 보이기
		// eTagFlag에 있는 Tag가 New, Free, Hot, Updated 4종으로 늘어남.
		// flag를 적절히 수정하여 DP를 보여줌.
		CheckTagDP();
		
		// In single ranking, a locked song, or a campaign-only song the account has not unlocked,
		// shows only the hidden placeholder and returns before any other widget is filled.
		if (gameMode == RCommon.eGameMode.SingleRankingMode)
		{
			if(m_AlbumData.musicInfo[0].eSongUnlockFlag == CommonDefine.SongUnlockFlag.Lock)
			{
				if(goAllObject != null)
					goAllObject.SetActive(false);
				
				if(goHiddenObject != null)
					goHiddenObject.SetActive(true);
				
				// 숨긴 곡
				return;
			}
			else if(m_AlbumData.musicInfo[0].eSongUnlockFlag == CommonDefine.SongUnlockFlag.UnlockOnlyCampaign)
			{
				//캠페인 클리어 루트만 잠금해제 해주는 곡인 경우
				if(!Singleton<AccountMusicManager>.Instance.IsUnlockMusicGroup(data.musicInfo[0].iMusicGroupKey))
				{
					if(goAllObject != null)
						goAllObject.SetActive(false);
					
					if(goHiddenObject != null)
						goHiddenObject.SetActive(true);
					
					// 숨긴 곡
					return;
				}
			}

			// Trophy 랭크
			if(sprTrophy != null && m_AlbumData.singleRanking_data != null)
			{	
				// 랭킹 1, 2, 3 이면 엠블럼 표시
				if(m_AlbumData.singleRanking_data.ranking < 4 && m_AlbumData.singleRanking_data.ranking > 0)
				{
					// Ranks 1 to 3 pick their icon name directly by rank number; rank 0, or 4 and
					// above, hides the trophy.
					sprTrophy.gameObject.SetActive(true);
					sprTrophy.spriteName = CommonDefine.RANK_ICON_NAMES[m_AlbumData.singleRanking_data.ranking];
				}
				// 그밖엔 엠블럼 미표시
				else
				{
					sprTrophy.gameObject.SetActive(false);
				}
			}
			else if(sprTrophy != null)
			{
				sprTrophy.gameObject.SetActive(false);
			}
			// 속성
			if(sprAttrib != null)
			{
				// Single ranking casts attri to an equip type and maps it to an image index; daily
				// challenge below indexes the name table with attri directly.
				sprAttrib.spriteName = CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex((CommonDefine.AddEquipType)m_AlbumData.attri)];
			}
		}
		else if (gameMode == RCommon.eGameMode.DailyChallengeMode)
		{
			if(sprTrophy != null)
			{
				sprTrophy.spriteName = "blank";
			}
			// 속성
			if (sprAttrib != null)
			{
				sprAttrib.spriteName = CommonDefine.ATTRIB_ICON_NAMES[m_AlbumData.attri];
			}
		}

		// Reached only when the song is not hidden, so the placeholder is swapped for the full
		// item.
		if(goAllObject != null)
			goAllObject.SetActive(true);
		
		if(goHiddenObject != null)
			goHiddenObject.SetActive(false);

		// 베스트 5 일 경우
		if (goBest5Object != null)
			goBest5Object.SetActive(m_AlbumData.isBest5);
		
		// 우승 횟수
		if(labelTrophyCount != null)
		{
			labelTrophyCount.text = m_AlbumData.trophyCount.ToString();
		}
		
		// Track (1) Or Course (n)
		if(m_AlbumData.musicInfo.Count == 1)
		{
			// Exactly one track makes a standalone album; two or more make a course that shows up
			// to texAlbums.Length covers.
			if(goAloneAlbum != null) goAloneAlbum.SetActive(true);
			if(goCourseAlbum != null) goCourseAlbum.SetActive(false);
			
			// Detail
			if(labelSongName != null) labelSongName.text = m_AlbumData.musicInfo[0].strMusicName;
			if(labelSingerName != null) labelSingerName.text = m_AlbumData.musicInfo[0].strMusicSinger;
			if(labelFreeInfo != null)
			{
				// Zero means there is no limited free-unlock period; any other value is passed as
				// the end month into the localized free info text.
				int endMonth = Singleton<AccountMusicManager>.Instance.GetStoreUnlockSongEnd(m_AlbumData.musicInfo[0].iMusicGroupKey);
				if(endMonth == 0)
				{
					objFreeInfoRoot.SetActive(false);
					labelFreeInfo.text = string.Empty;
				}
				else
				{
					objFreeInfoRoot.SetActive(true);
					labelFreeInfo.text = Localization.Get("AlbumUnlockInfo", endMonth);
				}
			}
			
			// Image
			Texture albumTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(m_AlbumData.musicInfo[0].strMusicCoverAsset);
			if(texAlbum != null && texAlbum.mainTexture != null && texAlbum.name != albumTexture.name)
			{
				texAlbum.mainTexture = null;
				texMirrorAlbum.mainTexture = null;
				Resources.UnloadUnusedAssets();
			}

			if(texAlbum != null) texAlbum.mainTexture = albumTexture;
			if(texMirrorAlbum != null) texMirrorAlbum.mainTexture = albumTexture;
		}
		else
		{
			if(goAloneAlbum != null) goAloneAlbum.SetActive(false);
			if(goCourseAlbum != null) goCourseAlbum.SetActive(true);

			if(labelSingerName != null) labelSingerName.text = string.Empty;
			if(labelFreeInfo != null) labelFreeInfo.text = string.Empty;
			if(objFreeInfoRoot != null) objFreeInfoRoot.SetActive(false);
			
			// Course Name
			if (gameMode == RCommon.eGameMode.DailyChallengeMode)
			{
				// The course title comes from the current daily challenge number and this entry's
				// day key; in single ranking mode the name stays blank from Clear.
				if(labelSongName != null) labelSongName.text = MonoSingleton<XtsDataManager>.Instance.GetDailyCourseTitle(Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeNumber(), m_AlbumData.dayKey);
			}
			
			// Image
			for(int i = 0 ; i < m_AlbumData.musicInfo.Count ; i++)
			{
				Texture albumTexture = MonoSingleton<ResourceManager>.Instance.GetAlbumIconDirect(m_AlbumData.musicInfo[i].strMusicCoverAsset);

				// txetures
				if(texAlbums.Length > i)
				{
					// Covers beyond the slot count are fetched but not shown; for example, five
					// tracks with four slots fill slots 0 to 3.
					texAlbums[i].mainTexture = albumTexture;
					texMirrorAlbums[i].mainTexture = albumTexture;
				}
			}
		}
		
		// Exactly one of the two rank objects matches the mode; both stay off for any other mode.
		if(goSingleRankObject != null) goSingleRankObject.SetActive(gameMode == RCommon.eGameMode.SingleRankingMode);
		if(goScorRankObject != null) goScorRankObject.SetActive(gameMode == RCommon.eGameMode.DailyChallengeMode);
		
		if(objMode5All != null)
		{
			// Legend entries use the five-mark set and all others the four-mark set.
			objMode5All.gameObject.SetActive( m_AlbumData.isLegend);
		}
		
		if(objMode4All != null)
		{
			objMode4All.gameObject.SetActive( ! m_AlbumData.isLegend);
		}
		
		if(m_AlbumData.isLegend == false)
		{
			if( objMode4.Length != 0)
			{
				// Each mark shows when its difficulty bit is set in unlock_state; for example,
				// only the EZ and NM bits show just the first two marks.
				objMode4[0].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.EZ) > 0);
				objMode4[1].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.NM) > 0);
				objMode4[2].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.HD) > 0);
				objMode4[3].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.SHD) > 0);
			}
		}
		else
		{
			if( objMode5.Length != 0)
			{
				objMode5[0].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.EZ) > 0);
				objMode5[1].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.NM) > 0);
				objMode5[2].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.HD) > 0);
				objMode5[3].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.SHD) > 0);
				objMode5[4].SetActive((m_AlbumData.unlock_state & AlbumListInfo.UnlockState.LG) > 0);
			}
		}

		//Color 초기화 (곡이 닫길때 회색으로 저장되는 버그 수정)
		if(labelHighScore != null)
			labelHighScore.color = Color.white;
		
		// Locked entries still show a past single-ranking score and grade when the score is above
		// zero.
		if(m_AlbumData.unlock_state == AlbumListInfo.UnlockState.LOCKED)
		{
			// Lock Object
			SetLockState(true);
			
			// 싱글 round 잠금 랭크 정보 보여주기
			if(m_AlbumData.singleRanking_data != null && m_AlbumData.singleRanking_data.score > 0)
			{
				if(labelHighScore != null)
				{
					labelHighScore.color = Color.white;
					labelHighScore.text = Localization.Get("Number", m_AlbumData.singleRanking_data.score);
				}

				// Grade None hides the grade icon; any other value indexes GRADE_ICON_NAMES by its
				// integer value.
				CommonDefine.Grade grade = MonoSingleton<XtsDataManager>.Instance.GetcurrentMusicGradeForGroup(m_AlbumData.singleRanking_data.musicGroup);
				if(grade == CommonDefine.Grade.None)
				{
					if(sprGrade != null) sprGrade.gameObject.SetActive(false);
				}
				else
				{
					if(sprGrade != null) sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[(int)grade];
					if(sprGrade != null) sprGrade.gameObject.SetActive(true);
				}
			}
			else
			{
				if(sprGrade != null) sprGrade.gameObject.SetActive(false);
				
				if(labelHighScore != null)
				{
					labelHighScore.text = string.Empty;
				}
			}
		}
		else
		{
			// Unlock Object
			SetLockState(false);

			// In single ranking, a missing record or a zero score shows the no-score marker
			// instead of a score and grade.
			if(gameMode == RCommon.eGameMode.SingleRankingMode)
			{
				if(m_AlbumData.singleRanking_data == null || m_AlbumData.singleRanking_data.score == 0)
				{
					if(labelHighScore != null)
					{
						labelHighScore.text = string.Empty;
					}
					if (objNoScore != null)
					{
						objNoScore.SetActive(true);
					}
					
					if(sprGrade != null) sprGrade.gameObject.SetActive(false);
				}
				else
				{	
					if(labelHighScore != null)
					{
						labelHighScore.text = Localization.Get("Number", m_AlbumData.singleRanking_data.score);
					}

					if (objNoScore != null)
					{
						objNoScore.SetActive(false);
					}
					CommonDefine.Grade grade = MonoSingleton<XtsDataManager>.Instance.GetcurrentMusicGradeForGroup(m_AlbumData.singleRanking_data.musicGroup);
					if(grade == CommonDefine.Grade.None)
					{
						if(sprGrade != null) sprGrade.gameObject.SetActive(false);
					}
					else
					{
						if(sprGrade != null) sprGrade.spriteName = CommonDefine.GRADE_ICON_NAMES[(int)grade];
						if(sprGrade != null) sprGrade.gameObject.SetActive(true);
					}
				}
			}
			else if (gameMode == RCommon.eGameMode.DailyChallengeMode)
			{
				// 해당 스테이지가 도달하지 않았으니 counter에 의해 Lock.
				SetLockState(m_AlbumData.dayKey > Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey());
				
				// Daily challenge entries never show a grade.
				if(sprGrade != null) sprGrade.gameObject.SetActive(false);
				
				// A null record clears the score text but leaves objNoScore as it was; a zero
				// score shows the marker.
				if(m_AlbumData.challengeRanking_data == null)
				{
					if(labelHighScore != null)
					{
						labelHighScore.text = string.Empty;
					}
				}
				else if(m_AlbumData.challengeRanking_data.score > 0)
				{
					if(labelHighScore != null) labelHighScore.text = Localization.Get("Number", m_AlbumData.challengeRanking_data.score);
					
					if (objNoScore != null)
					{
						objNoScore.SetActive(false);
					}
				}
				else
				{
					if(labelHighScore != null)
					{
						labelHighScore.text = string.Empty;
					}
					
					if (objNoScore != null)
					{
						objNoScore.SetActive(true);
					}
				}

				// Marks the entry whose day key matches the current daily challenge day.
				if(goTodaySong != null)
					goTodaySong.SetActive( m_AlbumData.dayKey == Singleton<AccountRankingManager>.Instance.GetCurrentDailyChallengeDayKey());
				
				// dayKey also indexes LEAGUE_LIST for the week label key, so it must be a valid
				// index into that list.
				if(labelWeekText != null) labelWeekText.text = Localization.Get(CommonDefine.LEAGUE_LIST[m_AlbumData.dayKey]);
			}
		}
		
		// FREE 표기는 LOCKED 상태 정보를 덮도록
		if(goFreeObject != null)
		{
			goFreeObject.SetActive(m_AlbumData.isFreeSong);
		}
		// 무료곡일 경우 스테이지 정보를 표시하지 않음
		if(m_AlbumData.isFreeSong)
		{
			// Runs last, so a free song hides the score, grade, no-score marker and score rank
			// object whatever the branches above set; Clear turns the score label back on for the
			// next use.
			if(labelHighScore != null)
			{
				labelHighScore.gameObject.SetActive(false);
			}
			if(sprGrade != null)
			{
				sprGrade.gameObject.SetActive(false);
			}
			if (objNoScore != null)
			{
				objNoScore.SetActive(false);
			}
			if(goScorRankObject != null)
			{
				goScorRankObject.SetActive(false);
			}
		}
	}
	
	private void CheckTagDP()
	{
		// null 은 중간 전환시.
		if (sprDP == null)
			return;
		// The badge starts shown and is hidden only when neither the new-song check nor a forced
		// tag applies.
		sprDP.gameObject.SetActive(true);
		bool is_show_dp = false;

		//현재 DT를 기준으로 신곡이 3개월 지나면 New Stamp가 붙지 않음.
		CommonDefine.SongUnlockFlag eSongUnlockFlag = m_AlbumData.musicInfo[0].eSongUnlockFlag;
		// A new-song badge needs an unlockable song, no single-ranking record, and LocalData
		// marking the group as new; it takes priority over the forced tags.
		if(eSongUnlockFlag == CommonDefine.SongUnlockFlag.Both || eSongUnlockFlag == CommonDefine.SongUnlockFlag.UnlockOnlyCampaign)
		{
			if (m_AlbumData.singleRanking_data == null && Singleton<LocalData>.Instance.IsNewSong(m_AlbumData.musicInfo[0].iMusicGroupKey))
			{
				is_show_dp = true;
				sprDP.spriteName = DP_SPR_NEW;
			}
		}
		
		// DP가 강제로 들어가 있는 곡 2종
		if (!is_show_dp)
		{
			if (m_AlbumData.musicInfo[0].eSongTagFlag == CommonDefine.SongTagFlag.None)
			{
				sprDP.gameObject.SetActive(false);
			}
			else
			{
				sprDP.spriteName = DP_SPR_NAME[(int)m_AlbumData.musicInfo[0].eSongTagFlag - 1];
			}
		}
	}

	/// <summary>
	/// True hides the lock-off targets and tints the colour targets; false shows them again and
	/// resets the tint to white.
	/// </summary>
	private void SetLockState(bool set_lock)
	{
		for (int i = 0, max = objLockOffTargets.Length; i < max; i++)
		{
			objLockOffTargets[i].SetActive(!set_lock);
		}
		for (int i = 0, max = objLockColorTarget.Length; i < max; i++)
		{
			objLockColorTarget[i].color = set_lock == true ? INACTIVE_COLOR : Color.white;
		}
	}
		
	/// <summary>
	/// Every referenced widget must be assigned, since none is null-checked here, unlike in
	/// Activate; it also refreshes gameMode, so Activate must call it before branching on the mode.
	/// </summary>
	private void Clear()
	{
		gameMode = Singleton<GlobalData>.Instance.GameMode;
		
		texAlbum.mainTexture = null;
		texMirrorAlbum.mainTexture = null;
		
		for (int i = 0 ; i < texAlbums.Length ; i++)
		{
			texAlbums[i].mainTexture = null;
		}
		
		for (int i = 0 ; i < texMirrorAlbums.Length ; i++)
		{
			texMirrorAlbums[i].mainTexture = null;
		}
		
		labelSongName.text = string.Empty;
		labelSingerName.text = string.Empty;
		labelHighScore.text = string.Empty;
		labelHighScore.gameObject.SetActive(true);
		labelFreeInfo.text = string.Empty;
		objFreeInfoRoot.SetActive(false);
		
		objMode4All.SetActive(false);
		objMode5All.SetActive(false);
		
		sprGrade.gameObject.SetActive(false);
		
		goCourseAlbum.SetActive(false);
		goAloneAlbum.SetActive(false);
		goSingleRankObject.SetActive(false);
		goScorRankObject.SetActive(false);

		labelWeekText.text = string.Empty;
		goTodaySong.SetActive(false);
		
		// Returns the item to NORMAL_SCALE.
		SetSelected(false);
	}
	
	public void SetSelected(bool selected)
	{
		// Selecting sets unit scale and starts the preview for the entry's music group unless that
		// group is already previewing; a locked song then stops the preview.
		if(selected)
		{
			transform.localScale = Vector3.one;

			if(m_AlbumData != null && MonoSingleton<BGMManager>.Instance.PreviewPlayKey != m_AlbumData.musicInfo[0].iMusicGroupKey)
			{
				MonoSingleton<BGMManager>.Instance.PlayMusicPreview(m_AlbumData.musicInfo[0].iMusicGroupKey);
			}

			if(m_AlbumData.musicInfo[0].eSongUnlockFlag == CommonDefine.SongUnlockFlag.Lock)
			{
				MonoSingleton<BGMManager>.Instance.StopMusicPreview();
			}
		}
		else
		{
			transform.localScale = UIObjectAlbumItem.NORMAL_SCALE;
		}
	}
}
