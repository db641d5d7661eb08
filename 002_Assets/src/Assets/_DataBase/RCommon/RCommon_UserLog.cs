namespace RCommon
{
	/// <summary>
	/// Backed by byte, so every value must fit in 0..255. Values are explicit: VipReward (46) is
	/// listed before AttendanceReward (45) and Max is 47, so source order does not set the numbers.
	/// </summary>
	public enum eUserLogType : byte
	{
		/// <summary>
		/// All (0) is also the value of an unset field.
		/// </summary>
		All = 0,
		PlatformLogin = 1,

		/// <summary>
		/// User 생성.
		/// </summary>
		SignIn = 2,		

		/// <summary>
		/// User 삭제.
		/// </summary>
		SignOut = 3,		

		/// <summary>
		/// 로그인 로그.
		/// </summary>
		Login = 4,			

		/// <summary>
		/// 로그 아웃.
		/// </summary>
		Logout = 5,		

		#region 구매에 관련된 로그.
		/// <summary>
		/// 캐쉬 상점 구매.
		/// </summary>
		BuyCashStore = 6,		

		/// <summary>
		/// 골드 상점 구매.
		/// </summary>
		BuyGoldStore = 7,		

		/// <summary>
		/// 명예의 전당 구매.
		/// </summary>
		BuyHonorStore = 8,		

		/// <summary>
		/// 아이템 슬럿 개장.
		/// </summary>
		BuyItemSlot = 9,			

		/// <summary>
		/// 슈퍼 소탕권 구매.
		/// </summary>
		BuySuperOnceItem = 10,

		/// <summary>
		/// 스킬 포인트 구매.
		/// </summary>
		BuySkillPoint = 11,
		#endregion 구매에 관련된 로그.

		#region 능력치 관련.
		/// <summary>
		/// 캐릭터 강화 업그레이드.
		/// </summary>
		CharacterUpgrade = 12,		

		/// <summary>
		/// 캐릭터 스킬 강화 업그레이드.
		/// </summary>
		CharacterSkillUpgrade = 13,	

		/// <summary>
		/// 캐릭터 랜덤 레벨업.
		/// </summary>
		CharacterRandomLevelUp = 14,	

		/// <summary>
		/// 캐릭터 코스튬 구매.
		/// </summary>
		BuyCharacterCostume = 15,			
		/// <summary>
		/// 팀 편성 로그.
		/// </summary>
		PresetCharacterEquip = 16,
		#endregion 능력치 관련.

		#region 게임관련.
		/// <summary>
		/// 스케줄 보상으로 받는 돈 로그.
		/// </summary>
		ScheduleReward = 17,		

		/// <summary>
		/// 싱글게임의 진입 로그
		/// </summary>
		SingleEnter = 18,			

		/// <summary>
		/// 싱글게임의 탈주 로그
		/// </summary>
		SingleLeave = 19,			

		/// <summary>
		/// 캠페인 게임의 진입 로그
		/// </summary>
		CampaignEnter = 20,		

		/// <summary>
		/// 캠페인 게임의 탈주 로그
		/// </summary>
		CampaignLeave = 21,		

		/// <summary>
		/// 데일리 챌린지 게임의 진입 로그
		/// </summary>
		DailyChallengeEnter = 22,	

		/// <summary>
		/// 데일리 챌린지 게임의 탈주 로그
		/// </summary>
		DailyChallengeLeave = 23,	
		#endregion 게임관련.

		/// <summary>
		/// 친구 초대.
		/// </summary>
		FriendInvite = 24,	

		/// <summary>
		/// 친구 선물 보내기.
		/// </summary>
		FriendGiftSend = 25,	
		/// <summary>
		/// 친구 칭찬.
		/// </summary>
		FriendBoast = 26,	
		/// <summary>
		/// 튜토리얼 로그
		/// </summary>
		RefreshTutorialStep = 27,

		/// <summary>
		/// 앱 스토어 구매
		/// </summary>
		BuyAppStore = 28,

		/// <summary>
		/// 아이템 인챈트 로그
		/// </summary>
		ItemEnchant = 29,

		/// <summary>
		/// 아이템 조합
		/// </summary>
		ItemCombine = 30,

		/// <summary>
		/// 선물 받기 
		/// </summary>
		GiftReceive = 31,

		/// <summary>
		/// 명예 상점 갱신 
		/// </summary>
		BuyHonorRefresh = 32,

		/// <summary>
		/// 캐릭터 소울 뽑기 
		/// </summary>
		CharacterSoulGacha = 33,

		/// <summary>
		/// 이벤트 아이템 수급 로그
		/// </summary>
		EventItemGain = 34,

		/// <summary>
		/// 전시회 모드 진입
		/// </summary>
		ShowcaseEnter = 35,

		/// <summary>
		/// 전시회 모드 포기
		/// </summary>
		ShowcaseLeave = 36,

		/// <summary>
		/// 싱글 랭킹 모드 진행
		/// </summary>
		SingleRanking = 37,

		/// <summary>
		/// 일별 랭킹 모드 진행
		/// </summary>
		DailyRanking = 38,

		/// <summary>
		/// 캐릭터 만들기
		/// </summary>
		CharacterMake = 39,

		/// <summary>
		/// 캠페인 클리어
		/// </summary>
		CampaignMusic = 40,

		/// <summary>
		/// 캐릭터 재료 팜
		/// </summary>
		CharacterSoulSale = 41,

		/// <summary>
		/// 아이템 팜
		/// </summary>
		ItemSale = 42,


        /// <summary>
        /// 캠페인 액트 보상
        /// </summary>
        CampaignActReward = 43,


        /// <summary>
        /// 캠페인 보너스
        /// </summary>
        CampaignBonus = 44,

        /// <summary>
        /// VIP 화 보너스
        /// </summary>
        VipReward = 46,

        /// <summary>
        /// 출석 보상
        /// </summary>
        AttendanceReward = 45,

        /// <summary>
        /// MAX
        /// </summary>
        Max = 47,

	}
}
