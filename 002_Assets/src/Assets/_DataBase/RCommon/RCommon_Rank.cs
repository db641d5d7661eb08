namespace RCommon
{
	/// <summary>
	/// Values run from 0 to 7 with none skipped, so 8 can size a per-type array.
	/// </summary>
	public enum eRankType
	{
		SingleMatchMusicRank = 0,		//	싱글매치 곡랭킹 
		SingleMatchScoreRank = 1,		//	싱글매치 스코어랭킹 
		SingleMatchPointRank = 2,		//	싱글매치 포인트랭킹 
		ScoreMatchMusicRank = 3,		//	하드매치 곡랭킹 
        ScoreMatchLeagueRank = 4,       //  하드매치 리그랭킹
		PointMatchMusicRank = 5,		//	명곡매치 곡랭킹 
		PointMatchLeagueRank = 6,		//	명곡매치 리그랭킹 
		HardcoreMatchRank = 7,		//	하드코어매치 코스랭킹 
	};
}
