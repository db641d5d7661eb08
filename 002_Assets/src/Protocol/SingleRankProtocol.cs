using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// 곡별 상위 랭킹 (RankTopCount 명)
	/// </summary>
	public class SingleMusicRankTopRequest : BaseRequest
	{
		[JG("RT")]
		public eRankType RankType;
		[JG("RTC")]
		public int RankTopCount;
		[JG("MGK")]
		public int MusicGroupKey;
		[JG("MK")]
		public int MusicKey;
	}

	public class SingleMusicRankTopNotify : BaseNotify
	{
		[JG("RT")]
		public eRankType RankType;
		[JG("LB")]
		public List<RankInfo> Leaderboard;
	}

	public class SinglePointRankRequest : BaseRequest
	{
	}

	public class SinglePointRankNotify : BaseNotify
	{
		[JG("MPR")]
		public RankInfo MyPointRank;
		[JG("PL")]
		public List<RankInfo> PointLeaderboard;
		[JG("PLF")]
		public List<RankInfo> PointLeaderboardFriend;
	}

	public class SingleScoreRankRequest : BaseRequest
	{
	}

	public class SingleScoreRankNotify : BaseNotify
	{
		[JG("MSH")]
		public SingleHistInfo MyScoreHistory;
		[JG("MSR")]
		public RankInfo MyScoreRank;
		[JG("SL")]
		public List<RankInfo> ScoreLeaderboard;
		[JG("SLF")]
		public List<RankInfo> ScoreLeaderboardFriend;
	}

	/// <summary>
	/// 랭커가 그 곡에 쓴 팀
	/// </summary>
	public class SingleScoreTopSquadRequest : BaseRequest
	{
		[JG("PID")]
		public string ProfileID;
		[JG("MK")]
		public int MusicKey;
	}

	public class SingleScoreTopSquadNotify : BaseNotify
	{
		[JG("CP")]
		public List<CharacterPresetInfo> CharacterPresets;
	}

	/// <summary>
	/// 랭커의 이번 주 최고 점수 5곡
	/// </summary>
	public class SingleScoreWeeklyTopRequest : BaseRequest
	{
		[JG("PID")]
		public string ProfileID;
	}

	public class SingleScoreWeeklyTopNotify : BaseNotify
	{
		[JG("LE")]
		public int Level;
		[JG("SWT")]
		public List<SingleMusicTopInfo> ScoreWeeklyTop5;
	}
}
