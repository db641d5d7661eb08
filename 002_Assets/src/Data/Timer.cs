using System;
using System.Collections.Generic;

// Countdowns of the lobby: stamina and skill points (one point per cycle up to the maximum), free gacha and
// reset times, all started from the remaining seconds the server sends. eventUpdateTime is raised once a second.
public class Timer : MonoSingleton<Timer>
{
	public enum TIME_TYPE
	{
		CAMPAIGN_STA,
		RANKING_STA,
		SKILL_POINT,
		Gacha_NORMAL_REMAIN,
		Gacha_SPECIAL_REMAIN,
		Gacha_RESET_REMAIN,
		SINGLERANK_RESET_REMAIN,
		CHALLENGE_RANK_RESET_REMAIN,
		SHOWCASE_RESET_REMAIN,
	}

	// client-side cool-downs: time since the last reset
	public enum TIME_TYPE_REMAIN
	{
		KakaoFriendRefresh,
	}

	public enum TIME_FORMAT_TYPE
	{
		HMS,
		MS,
	}

	public class STAMINA_DATA
	{
		public int currentCount;
		public int maxCount;
		public int cycleSecond;

		public STAMINA_DATA(int current, int max, int cycle)
		{
			currentCount = current;
			maxCount = max;
			cycleSecond = cycle;
		}
	}

	public class GACHA_DATA
	{
		public int currentCount;
		public int maxCount;

		public GACHA_DATA(int current, int max)
		{
			currentCount = current;
			maxCount = max;
		}
	}

	public static Action eventUpdateTime;

	private Dictionary<TIME_TYPE, DateTime> m_dicEndTime = new Dictionary<TIME_TYPE, DateTime>();
	private Dictionary<TIME_TYPE, int> m_dicCycleSecond = new Dictionary<TIME_TYPE, int>();
	private Dictionary<TIME_TYPE, STAMINA_DATA> m_dicStamina = new Dictionary<TIME_TYPE, STAMINA_DATA>();
	private Dictionary<TIME_TYPE, GACHA_DATA> m_dicGacha = new Dictionary<TIME_TYPE, GACHA_DATA>();
	private Dictionary<TIME_TYPE_REMAIN, DateTime> m_dicResetTime = new Dictionary<TIME_TYPE_REMAIN, DateTime>();
	private DateTime m_lastUpdate = DateTime.MinValue;

	// the counts live for the whole run, across scenes
	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void InitTimer()
	{
		Clear();
		m_dicResetTime.Clear();
	}

	public void Clear()
	{
		m_dicEndTime.Clear();
		m_dicCycleSecond.Clear();
		m_dicStamina.Clear();
		m_dicGacha.Clear();
	}

	private void Update()
	{
		DateTime now = DateTime.UtcNow;
		if ((now - m_lastUpdate).TotalSeconds < 1)
		{
			return;
		}
		m_lastUpdate = now;

		foreach (KeyValuePair<TIME_TYPE, STAMINA_DATA> pair in m_dicStamina)
		{
			RegainStamina(pair.Key, pair.Value, now);
		}
		foreach (KeyValuePair<TIME_TYPE, int> pair in m_dicCycleSecond)
		{
			while (m_dicEndTime[pair.Key] <= now)
			{
				m_dicEndTime[pair.Key] = m_dicEndTime[pair.Key].AddSeconds(pair.Value);
			}
		}
		Utility.SafeInvoke(eventUpdateTime);
	}

	// one point for each cycle that has run out, up to the maximum; a full count stops the clock
	private void RegainStamina(TIME_TYPE type, STAMINA_DATA data, DateTime now)
	{
		DateTime endTime;
		if (!m_dicEndTime.TryGetValue(type, out endTime))
		{
			return;
		}
		while (data.currentCount < data.maxCount && endTime <= now && data.cycleSecond > 0)
		{
			data.currentCount++;
			endTime = endTime.AddSeconds(data.cycleSecond);
		}
		m_dicEndTime[type] = data.currentCount < data.maxCount ? endTime : now;
	}

	public void RefreshTime(int remainSecond, STAMINA_DATA data, TIME_TYPE type)
	{
		m_dicStamina[type] = data;
		m_dicEndTime[type] = DateTime.UtcNow.AddSeconds(remainSecond);
	}

	// a new count with the running clock; a count that drops under the maximum starts a new cycle
	public void RefreshTime(STAMINA_DATA data, TIME_TYPE type)
	{
		m_dicStamina[type] = data;
		if (data.currentCount < data.maxCount && GetTime(type) <= 0)
		{
			m_dicEndTime[type] = DateTime.UtcNow.AddSeconds(data.cycleSecond);
		}
	}

	public void RefreshTime(int remainSecond, GACHA_DATA data, TIME_TYPE type)
	{
		m_dicGacha[type] = data;
		m_dicEndTime[type] = DateTime.UtcNow.AddSeconds(remainSecond);
	}

	public void RefreshTime(GACHA_DATA data, TIME_TYPE type)
	{
		m_dicGacha[type] = data;
	}

	// a countdown that starts again with cycleSecond each time it runs out
	public void RefreshTime(int remainSecond, int cycleSecond, TIME_TYPE type)
	{
		m_dicCycleSecond[type] = cycleSecond;
		m_dicEndTime[type] = DateTime.UtcNow.AddSeconds(remainSecond);
	}

	public void RefreshTime(int remainSecond, TIME_TYPE type)
	{
		m_dicEndTime[type] = DateTime.UtcNow.AddSeconds(remainSecond);
	}

	public STAMINA_DATA GetStaminaData(TIME_TYPE type)
	{
		STAMINA_DATA data;
		m_dicStamina.TryGetValue(type, out data);
		return data;
	}

	public GACHA_DATA GetGachaData(TIME_TYPE type)
	{
		GACHA_DATA data;
		if (!m_dicGacha.TryGetValue(type, out data))
		{
			data = new GACHA_DATA(0, 0);
		}
		return data;
	}

	// remaining seconds, 0 when the time has come
	public int GetTime(TIME_TYPE type)
	{
		DateTime endTime;
		if (!m_dicEndTime.TryGetValue(type, out endTime))
		{
			return 0;
		}
		return Math.Max(0, (int)Math.Ceiling((endTime - DateTime.UtcNow).TotalSeconds));
	}

	// a free gacha is left once its waiting time has run out
	public bool IsTimeRemain(TIME_TYPE type)
	{
		return GetTime(type) <= 0;
	}

	public string ConvertTime(TIME_TYPE type)
	{
		TimeSpan time = TimeSpan.FromSeconds(GetTime(type));
		if (time.TotalHours >= 1)
		{
			return Localization.Get("TIME_STAMP_HMS", (int)time.TotalHours, time.Minutes, time.Seconds);
		}
		return Localization.Get("TIME_STAMP_MS", time.Minutes, time.Seconds);
	}

	public string ConvertTime(TIME_TYPE type, out int remainSecond)
	{
		remainSecond = GetTime(type);
		return ConvertTime(type);
	}

	public string ConvertTime(string format, TIME_TYPE type, TIME_FORMAT_TYPE formatType)
	{
		TimeSpan time = TimeSpan.FromSeconds(GetTime(type));
		if (formatType == TIME_FORMAT_TYPE.MS)
		{
			return string.Format(format, (int)time.TotalMinutes, time.Seconds);
		}
		return string.Format(format, (int)time.TotalHours, time.Minutes, time.Seconds);
	}

	// the largest whole unit only: hours, else minutes
	public static string ConvertTimeRoundOff(int second)
	{
		if (second >= 3600)
		{
			return Localization.Get("TIME_HOUR", second / 3600);
		}
		return Localization.Get("TIME_MIN", second / 60);
	}

	public bool IsTimeUsable(TIME_TYPE_REMAIN type, int second)
	{
		DateTime resetTime;
		if (!m_dicResetTime.TryGetValue(type, out resetTime))
		{
			return true;
		}
		return (DateTime.UtcNow - resetTime).TotalSeconds >= second;
	}

	public void ResetRemainTime(TIME_TYPE_REMAIN type)
	{
		m_dicResetTime[type] = DateTime.UtcNow;
	}
}
