/*
 * Holds the player's current selection for the next play: stage, a single music or a course of
 * music, music group, day, campaign act and difficulty, game mode, team, note effect and speed,
 * and lock, free and tutorial flags. Numeric and boolean state is kept in ObscuredInt fields, with
 * booleans stored as 0 or 1. Selection code calls the setters and later code reads the properties.
 * In course mode, SelectMusicKey walks a list of music keys, moved along by SetNextCourseMusic and
 * checked by IsNextCourseMusic.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalData :Singleton<GlobalData> {

	private ObscuredInt m_selectStageKey;
	private ObscuredInt m_selectMusicKey;
	private ObscuredInt m_selectMusicGroupKey;
	private ObscuredInt m_selectDayKey;
	private ObscuredInt m_selectCampaignActType;

	private ObscuredInt m_actDifficultType;

	private ObscuredInt m_gameMode = 1;
	private ObscuredInt m_teamIndex = 0; 

	private ObscuredInt m_selectNoteEffect = 0;
	private ObscuredInt m_selectNoteSpeed = 1;

	private ObscuredInt m_isLockedSong = 0;
	private ObscuredInt m_isFreeSong = 0;

	private ObscuredInt m_isCourse = 0;
	/// <summary>
	/// Stored by reference from SelectMusic(List&lt;int&gt;), so the Clear in Init also empties the
	/// list the caller passed in.
	/// </summary>
	private List<int> m_listMusicKey = new List<int>();
	private ObscuredInt m_currentIndex = 0;

	private ObscuredInt m_IsActClear = 0;

	private ObscuredInt m_isTutoPlay = 0;



	private StageInfo m_showCaseStageInfo;

	public bool IsNeedUpdateSongList { get; set; }
	public GlobalData()
	{
		Init();
	}

	/// <summary>
	/// Init leaves game mode, team index, the tutorial flag and the showcase stage as they are. The
	/// campaign act type goes to -1, while the other keys go to 0.
	/// </summary>
	public void Init()
	{
		m_selectStageKey = 0;
		m_selectMusicKey = 0;
		m_selectMusicGroupKey = 0;
		m_selectDayKey = 0;
		m_selectNoteEffect = 0;
		m_selectNoteSpeed = 1;
		m_listMusicKey.Clear();
		m_currentIndex = 0;

		m_selectCampaignActType = -1;
		m_actDifficultType = 0;

		m_isLockedSong = 0;
		m_isFreeSong = 0;

		m_isCourse = 0;

		m_IsActClear = 0;

		IsNeedUpdateSongList = false;
	}
	public void SetNoteSpeedIndex(int _index)
	{
		m_selectNoteSpeed = _index;
	}

	public void SetNoteEffectIndex(int _index)
	{
		m_selectNoteEffect = _index;
	}

	public void SetGameMode(RCommon.eGameMode mode)
	{
		m_gameMode = (int)mode;
	}

	public void SetTeamIndex(byte index)
	{
		m_teamIndex = (int)index;
	}

	public void SelectStage(int StageKey)
	{
		m_selectStageKey = StageKey;
	}

	public void SelectMusic(int musicKey)
	{
		m_isCourse = 0;
		m_selectMusicKey = musicKey;
	}

	public void SelectActType(CampaignActType type)
	{
		m_selectCampaignActType = (int) type;
	}

	public void SelectMusicGroup(int groupKey)
	{
		m_selectMusicGroupKey = groupKey;
	}

	/// <summary>
	/// Course mode makes SelectMusicKey read from musicKey, starting at index 0. SelectMusic(int)
	/// switches back to single-song mode.
	/// </summary>
	public void SelectMusic(List<int> musicKey)
	{
		m_isCourse = 1;
		m_currentIndex = 0;
		m_listMusicKey = musicKey;
	}

	public void SelectDay(int dayKey)
	{
		m_selectDayKey = dayKey;
	}

	public void SetLockSong(bool isLock)
	{
		m_isLockedSong = ObscuredInt.ToInt(isLock);
	}

	public void SetFreeSong(bool isFree)
	{
		m_isFreeSong = ObscuredInt.ToInt(isFree);
	}

    /// <summary>
    /// Returns true while the current index is inside the course list. Once the index passes the
    /// end, it is reset to 0 and false is returned. With keys [10, 20], indexes 0 and 1 give true.
    /// After two SetNextCourseMusic calls, index 2 gives false and goes back to 0.
    /// </summary>
    public bool IsNextCourseMusic()
    {
		if(m_currentIndex < m_listMusicKey.Count)
        {
            return true;
        }
        else
        {
			m_currentIndex = 0;
            
            return false;
        }
    }

    public void SetNextCourseMusic()
    {
        m_currentIndex++;
    }

	public void SetShowcaseStage(StageInfo _info)
	{
		m_showCaseStageInfo = _info;
	}

	public void SetActClear (bool isClear, CommonDefine.ActDifficultType difficultType)
	{
		m_IsActClear = ObscuredInt.ToInt(isClear);
		m_actDifficultType = (int) difficultType;
	}

	public bool IsTutoPlay
	{
		get { return m_isTutoPlay.ToBoolean(); }
		set { m_isTutoPlay = ObscuredInt.ToInt(value); }
	}

	public RCommon.eGameMode GameMode
	{
		get{ return (RCommon.eGameMode) m_gameMode.ToEnum<RCommon.eGameMode>(); }
	}

	public StageInfo SelectedStageInfo{ get { return m_showCaseStageInfo; } }

	public byte TeamIndex
	{
		get { return (byte)m_teamIndex.ToType<byte>(); }
	}

	public SongDifficult SongDifficult
	{
		get 
		{
			XtsDataManager.MusicInfo _music;
			// Falls back to Easy when no music info exists for the selected key.
			if(MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo(SelectMusicKey, out _music))
            {
				return _music.eSongDifficult;
            }

			return SongDifficult.Easy;
		}
	}

	public int SelectDayKey
	{
		get { return (int) m_selectDayKey; }
	}

	public int SelectStageKey
	{
		get { return (int) m_selectStageKey; }
	}

	public int SelectMusicKey
	{
		get 
		{
			// In course mode this indexes the list directly, so the current index must be below
			// the list count. Checking IsNextCourseMusic first keeps it in range.
			if(IsCourse)
			{
				return m_listMusicKey[m_currentIndex];
			}
			else
			{
				return (int) m_selectMusicKey; 
			}
		}
	}

	public int SelectNoteEffect
	{
		get { return (int) m_selectNoteEffect; }
	}

	public float SelectNoteSpeed
	{
		// The stored value is an index into INGAME_SPEED_EFFECT_VALUE, not the speed itself. The
		// default index is 1.
		get { return (float) (CommonDefine.INGAME_SPEED_EFFECT_VALUE[(int)m_selectNoteSpeed]); }
	}

	public int SelectMusicGroupKey
	{
		get { return (int) m_selectMusicGroupKey; }
	}

	public CampaignActType SelectCampaignActType
	{
		get { return m_selectCampaignActType.ToEnum<CampaignActType>(); }
	}

	public List<int> SelectCourseMusicKey
	{
		get { return m_listMusicKey; }
	}

	public bool IsCourse
	{
		get { return m_isCourse.ToBoolean(); }
	}

	public int CurrentIndex
	{
		get { return (int) m_currentIndex; }
	}

	public bool IsActClear
	{
		get { return m_IsActClear.ToBoolean(); }
	}

	public CommonDefine.ActDifficultType CurretnDifficultActType
	{
		get { return m_actDifficultType.ToEnum<CommonDefine.ActDifficultType>(); }
	}

	public bool IsLockedSong
	{
		get { return m_isLockedSong.ToBoolean(); }
	}

	public bool IsFreeSong
	{
		get { return m_isFreeSong.ToBoolean(); }
	}
}
