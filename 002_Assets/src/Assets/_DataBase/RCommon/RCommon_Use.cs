namespace RCommon
{
	public enum eUseType
	{
		None = 0,

		/// <summary>
		/// 게임 캐쉬
		/// </summary>
		Cash = 1,
		/// <summary>
		/// 게임 머니
		/// </summary>
		Gold = 2,
		/// <summary>
		/// 스킬 포인트
		/// </summary>
		SkillPoint = 3,
		/// <summary>
		/// 명예 포인트
		/// </summary>
		HonorPoint = 4,
		/// <summary>
		/// 캐릭터
		/// </summary>
		Character = 5,
		/// <summary>
		/// 장비
		/// </summary>
		Equip = 6,
		/// <summary>
		/// 캐릭터 소울
		/// </summary>
		Soul = 7,
		/// <summary>
		/// 가챠 티켓
		/// </summary>
		Gacha = 8,

		CampaignSta = 9,
		SingleRankingSta = 10,				

		/// <summary>
		/// Money sits at 99, away from the 0..10 run, so new members can follow 10 without meeting
		/// it.
		/// </summary>
		Money = 99,
	}
}
