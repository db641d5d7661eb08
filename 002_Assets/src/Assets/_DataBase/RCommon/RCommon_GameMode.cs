namespace RCommon
{
	/// <summary>
	/// Modes start at 1, so a default-initialized field (0) holds no valid mode.
	/// </summary>
	public enum eGameMode
	{
		/// <summary>
		/// 모드 캠페인 게임 
		/// </summary>
		CampaignMode = 1,
		SingleRankingMode = 2,
		DailyChallengeMode = 3,
		ShowCaseMode = 4,
		HardcoreRankingMode = 5,
	}
}
