/*
 * Persists client settings and small records in PlayerPrefs. The typed Save and Load methods store
 * every value as a string under "LocalData_" plus the DataType member name. Numeric loads fall
 * back to a default when the key is missing or the value does not parse. Play records and new-song
 * and new-character flags use raw keys plus a record list: a comma-terminated string of ids kept
 * under its own key, so every flagged id can later be found and deleted. The daily, friend and
 * notice checks store DateTime.Now as a ToBinary string and compare days on reload, and the JSON
 * helpers round-trip dictionaries through MiniJSON.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocalData : Singleton<LocalData>
{
    /// <summary>
    /// Keys are built from member names, so renaming a member orphans its saved value, while
    /// reordering or inserting members leaves stored data readable.
    /// </summary>
    public enum DataType
    {
        ProfileId,
        ProfileImgUrl,
        ProfileMode,

        IsAutoPlay,
        IsMoreEasyPlayPopupAlarm,
        LastOpenHiddenStage,
        PlayerCampaignStage,
        PlayerNextStage,
        IsCoolbombOn,
        CashStoreBuyToken,
        BgmOnOff,
        PushOnOff,
        PushNightOnOff,
        AccountProfileOnOff,
        LocalPush,
        Agreement,
        KaKaoGameMessage,
        ResultCharacterSrl,
        ActAlramExpert,
        ActAlramAdvanced,
        SingleRankingSeason,
        DailyRankingSeason,
        DailyRankingCurrentLeague,
        InGameTutorialCount,
        TourUnlockPopup,
        GuestToProfileExcute,
        GuestToProfileID,
        PatternSyncValue,
        LowDeviceMode,
        ScreenRotateType,
        ReviewComplete,
        TutoAllComplete,
        InitTuto,
        FriendOpen,
        HotDealStateDic,
        HotDealStageCount,
        HotDealSingModeCount,
        ResPathType,
        FaceBookOpen,
        FaceBookCheckStart,
        FaceBookOpenStageCount,
        IsNoteAnim,
    }

    public LocalData()
    {
    }

    public void SaveBool(DataType type, bool value)
    {
        // bool.ToString writes "True" or "False", which LoadBool reads back through
        // Convert.ToBoolean.
        Save(TypeToKey(type), value.ToString());
    }

    public void SaveInt(DataType type, int value)
    {
        Save(TypeToKey(type), value.ToString());
    }

    public void SaveInt64(DataType type, long value)
    {
        Save(TypeToKey(type), value.ToString());
    }

    public void SaveFloat(DataType type, float value)
    {
        Save(TypeToKey(type), value.ToString());
    }

    public void SaveString(DataType type, string value)
    {
        Save(TypeToKey(type), value);
    }

    public bool LoadBool(DataType type)
    {
        return LoadBool(type, false);
    }

    public bool LoadBool(DataType type, bool defaultValue)
    {
        // Convert.ToBoolean throws FormatException if the stored string is not a boolean literal.
        // The numeric loaders fall back to the default instead.
        string value = Load(TypeToKey(type), defaultValue.ToString());
        return Convert.ToBoolean(value);
    }

    public int LoadInt(DataType type)
    {
        return LoadInt(type, 0);
    }

    public int LoadInt(DataType type, int defaultValue)
    {
        string value = Load(TypeToKey(type), defaultValue.ToString());
        int result;
        // A stored value that does not parse, such as "abc", returns defaultValue instead of
        // throwing.
        if (int.TryParse(value, out result) == false)
        {
            return defaultValue;
        }
        return result;
    }

    public long LoadInt64(DataType type)
    {
        return LoadInt64(type, 0L);
    }

    public long LoadInt64(DataType type, long defaultValue)
    {
        string value = Load(TypeToKey(type), defaultValue.ToString());
        long result;
        if (long.TryParse(value, out result) == false)
        {
            return defaultValue;
        }
        return result;
    }

    public float LoadFloat(DataType type)
    {
        return LoadFloat(type, 0f);
    }

    public float LoadFloat(DataType type, float defaultValue)
    {
        string value = Load(TypeToKey(type), defaultValue.ToString());
        float result;
        if (float.TryParse(value, out result) == false)
        {
            return defaultValue;
        }
        return result;
    }

    public string LoadString(DataType type)
    {
        // Without a default, a missing key yields the empty string from PlayerPrefs.
        return Load(TypeToKey(type));
    }

    public string LoadString(DataType type, string defaultValue)
    {
        return Load(TypeToKey(type), defaultValue);
    }

    private void Save(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    private string Load(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    private string Load(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    /// <summary>
    /// Example: DataType.BgmOnOff maps to the key "LocalData_BgmOnOff".
    /// </summary>
    private string TypeToKey(DataType type)
    {
        return "LocalData_" + Enum.GetName(typeof(DataType), type);
    }

    #region Record
    //일반 플레이기록
    /// <summary>
    /// 곡 플레이기록 저장(key : groupKey, difficult : 난이도)
    /// </summary>
    public void SaveSelectMusicRecord(RCommon.eGameMode _gameMode, int key, int difficult)
    {
        // Only SingleRankingMode and DailyChallengeMode have key formats. For example, group key
        // 12 in single ranking stores the difficulty under "rank12" and adds 12 to "playrecord".
        string keyFormat = string.Empty;
        string recordKey = string.Empty;

        switch (_gameMode)
        {
            case RCommon.eGameMode.SingleRankingMode:
                keyFormat = "rank{0}";
                recordKey = "playrecord";
                break;
            case RCommon.eGameMode.DailyChallengeMode:
                keyFormat = "dailyRank{0}";
                recordKey = "dailyplayrecord";
                break;
        }

        PlayerPrefs.SetInt(string.Format(keyFormat, key), difficult);
        SaveRecord(recordKey, key);
    }

    /// <summary>
    /// 곡 플레이 기록을 가져온다(key : groupKey) return 난이도
    /// </summary>
    public int LoadSelectMusicRecord(RCommon.eGameMode _gameMode, int key)
    {
        // Other modes, and groups never saved, return 0.
        switch (_gameMode)
        {
            case RCommon.eGameMode.SingleRankingMode:
                return PlayerPrefs.GetInt(string.Format("rank{0}", key), 0);
            case RCommon.eGameMode.DailyChallengeMode:
                return PlayerPrefs.GetInt(string.Format("dailyRank{0}", key), 0);
        }
        return 0;
    }

    /// <summary>
    /// 곡 플레이기록 데이터 삭제
    /// </summary>
    private void ClearSelectMusicRecord(RCommon.eGameMode _gameMode)
    {
        string keyFormat = string.Empty;
        string recordKey = string.Empty;

        switch (_gameMode)
        {
            case RCommon.eGameMode.SingleRankingMode:
                keyFormat = "rank{0}";
                recordKey = "playrecord";
                break;
            case RCommon.eGameMode.DailyChallengeMode:
                keyFormat = "dailyRank{0}";
                recordKey = "dailyplayrecord";
                break;
        }

        // Deletes every per-group key listed in the mode's record, then the record itself.
        ClearRecord(recordKey, keyFormat);
    }

    //신곡 저장
    /// <summary>
    /// 신곡 여부 저장(key : groupKey)
    /// </summary>
    public void SaveNewSongFlag(int group_key)
    {
        // The flag value is 1. IsNewSong treats any value above 0 as new and a missing key as not
        // new.
        PlayerPrefs.SetInt(string.Format("newsong_{0}", group_key), 1);
        SaveRecord("newsongrecord", group_key);
    }

    public void ClearNewSongFlag(int group_key)
    {
        PlayerPrefs.DeleteKey(string.Format("newsong_{0}", group_key));
        // Removes both the flag and its entry in the record list, keeping the two in step.
        RemoveRecord("newsongrecord", group_key);
    }

    public bool IsNewSong(int group_key)
    {
        int result = PlayerPrefs.GetInt(string.Format("newsong_{0}", group_key), 0);
        return result > 0;
    }

    //신규 캐릭터
    /// <summary>
    /// 신규 캐릭터 여부 저장(char_id)
    /// </summary>
    public void SaveNewCharFlag(int char_id)
    {
        PlayerPrefs.SetInt(string.Format("newchar_{0}", char_id), 1);
        SaveRecord("newcharrecord", char_id);
    }

    public void ClearNewCharFlag(int char_id)
    {
        PlayerPrefs.DeleteKey(string.Format("newchar_{0}", char_id));
        RemoveRecord("newcharrecord", char_id);
    }

    //가샤 캐릭터
    /// <summary>
    /// 가샤 신규 캐릭터 여부 저장(char_id)
    /// </summary>
    public void SaveNewGachaCharFlag(int char_id)
    {
        // Gacha flags use their own key prefix and record, separate from SaveNewCharFlag, so a
        // character can carry either flag on its own.
        PlayerPrefs.SetInt(string.Format("newGaCahchar_{0}", char_id), 1);
        SaveRecord("newGachacharrecord", char_id);
    }

    public void ClearGachaNewCharFlag(int char_id)
    {
        PlayerPrefs.DeleteKey(string.Format("newGaCahchar_{0}", char_id));
        RemoveRecord("newGachacharrecord", char_id);
    }

    public bool IsNewChar(int char_id)
    {
        int result = PlayerPrefs.GetInt(string.Format("newchar_{0}", char_id), 0);
        return result > 0;
    }

    public bool IsNewGachaChar(int char_id)
    {
        int result = PlayerPrefs.GetInt(string.Format("newGaCahchar_{0}", char_id), 0);
        return result > 0;
    }

    /// <summary>
    /// Appends "id," only when the id is absent. Saving 5 then 7 gives "5,7,". Saving 5 again
    /// splits into "5", "7" and "", finds "5", and writes nothing.
    /// </summary>
    private void SaveRecord(string record_key, int data)
    {
        string record = PlayerPrefs.GetString(record_key, string.Empty);
        if (string.IsNullOrEmpty(record))
        {
            record = string.Format("{0},", data);
            PlayerPrefs.SetString(record_key, record);
        }
        else if (Array.IndexOf(record.Split(','), data.ToString()) < 0)
        {
            record += string.Format("{0},", data);
            PlayerPrefs.SetString(record_key, record);
        }
    }

    private void ClearRecord(string record_key, string target_format)
    {
        string record = PlayerPrefs.GetString(record_key, string.Empty);
        if (string.IsNullOrEmpty(record))
            return;

        // The trailing comma leaves a final empty item, which the loop skips.
        string[] items = record.Split(',');
        for (int i = 0, count = items.Length; i < count; i++)
        {
            if (string.IsNullOrEmpty(items[i]))
                continue;

            // Each id is put into target_format; for example, "rank{0}" with "12" deletes the key
            // "rank12".
            PlayerPrefs.DeleteKey(string.Format(target_format, items[i]));
        }
        PlayerPrefs.DeleteKey(record_key);
    }

    private void RemoveRecord(string record_key, int data)
    {
        string record = PlayerPrefs.GetString(record_key, string.Empty);
        if (string.IsNullOrEmpty(record))
            return;

        // Removes the "id," text: removing 7 from "5,7," leaves "5,".
        string target = string.Format("{0},", data);
        if (record.Contains(target) == false)
            return;

        record = record.Replace(target, string.Empty);
        PlayerPrefs.SetString(record_key, record);
    }

    //데일리 체크
	/// <summary>
	/// 출석보상 TimeOut 체크용 - 데일리 기록 저장
	/// </summary>
	public void SaveDailyData()
	{
		// ToBinary keeps the DateTime kind along with the ticks, so FromBinary restores the same
		// local time.
		PlayerPrefs.SetString("daily_data", DateTime.Now.ToBinary().ToString());
	}

	/// <summary>
	/// Same scheme as SaveDailyData, under a separate key read by CheckFriendShowable.
	/// </summary>
	public void SaveFriendOpenDailyData()
	{
		PlayerPrefs.SetString("FriendOpen_data", DateTime.Now.ToBinary().ToString());
	}

	public bool CheckDailyShowable()
	{
		string data = PlayerPrefs.GetString("daily_data", string.Empty);
		if (string.IsNullOrEmpty(data))
			return true;

		long datL = System.Convert.ToInt64(data);
		DateTime olddate = DateTime.FromBinary(datL);

		// Only the day of month is compared. A value saved on the 3rd returns true when checked on
		// the 4th, and false when checked again later on the 3rd.
		return ((DateTime.Now.Day == olddate.Day) == false);
	}

	public bool CheckFriendShowable()
	{
		string data = PlayerPrefs.GetString("FriendOpen_data", string.Empty);
		if (string.IsNullOrEmpty(data))
			return true;

		long datL = System.Convert.ToInt64(data);
		DateTime olddate = DateTime.FromBinary(datL);

		return ((DateTime.Now.Day == olddate.Day) == false);
	}

    //공지사항
    public void SaveNoticeData()
	{
		PlayerPrefs.SetString("notice_data", DateTime.Now.ToBinary().ToString());
	}

	public bool CheckNoticeData()
	{
		string data = PlayerPrefs.GetString("notice_data", string.Empty);
		if (string.IsNullOrEmpty(data))
			return true;

		long datL = System.Convert.ToInt64(data);
		DateTime olddate = DateTime.FromBinary(datL);
		// A stored time that is not earlier than now, such as after the device clock moves back,
		// returns false. Otherwise the result is true when the day of month differs.
		if ((DateTime.Now - olddate).TotalSeconds > 0)
		{
			return (DateTime.Now.Day != olddate.Day);
		}
		return false;
	}
	#endregion

    //임시
    #region TEMP DATA
    public void SaveStageJson(Dictionary<string, object> dictJson , LocalData.DataType dataType )
    {
        string playerPrefsJsonString = MiniJSON.Json.Serialize(dictJson);
        // Writes through the singleton instance, so the value lands under the typed key for
        // dataType.
        Singleton<LocalData>.Instance.SaveString( dataType, playerPrefsJsonString );
    }

    public Dictionary<string, object> LoadStageJson(LocalData.DataType dataType)
    {
        string playerPrefsJsonString = Singleton<LocalData>.Instance.LoadString( dataType );

        // A missing or empty value gives a new empty dictionary. Stored JSON that is not an object
        // gives null from the as cast.
        if ( string.IsNullOrEmpty( playerPrefsJsonString ) )
            return new Dictionary<string, object>();

        Dictionary<string, object> json = MiniJSON.Json.Deserialize( playerPrefsJsonString ) as Dictionary<string, object>;

        return json;
    }
    #endregion

    public void RemoveKey(DataType type)
    {
        // Deletes only the typed "LocalData_" key, not raw keys such as record lists or flags.
        PlayerPrefs.DeleteKey(TypeToKey(type));
    }
}
