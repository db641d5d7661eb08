namespace RCommon
{
	/// <summary>
	/// Values are explicit from 0 to 15. None (0) is also what an unset field holds.
	/// </summary>
	public enum eGiftCategoryType
	{
		None = 0,

		// 일반
		WeekReward = 1,		//	주간보상
		AttendanceReward = 2,		//	출첵보상

		// 결재
		FixedCharge = 3,		//	정액형
		
		// Gift
		FriendGift = 4,		//	친구선물
		AdminReward = 5,		//	관리보상	
		FailedReward = 6,		//	실패보상	

		// 임시저장
		TemporaryStorage = 7,	//  임시 저장소

		// 캐릭터 레벨 토탈셋 보상
		LevelReward = 8,

		// VIP 아이템.
		VipReward = 9,			//	랭크 보상

		// 친구 초대.
		FriendInviteReward = 10,

		// 칭찬하기.
		FriendBoastReward = 11,

		// 스토어 보상.
		StoreReward = 12,	// 고정형

		// 시즌랭크 보상
		SeasonRankReward = 13,	// 수정형

		// 일별랭크 보상
		DailyRankReward = 14,	//	일별 확정

		// 쿠폰 보상
		CouponReward = 15,

	};

	public enum eGiftReciveType
	{
		None = 0,

		ReciveOne = 1,
		FriendAll = 2,
		RestAll = 3,		//	원더풀

	};

	public enum eHonorRefreshType
	{
		None = 0,

		//! 캐쉬로 새로고침
		Cash = 1,
	};

	// 1. 서버에서 셋팅한 가챠, 유저가 찍을수 있는리스트 전송.
	// 2. 유저가 캐쉬를 사용해서 가챠를 돌림. << 패킷 : StageScore, 리워드 : Gacha, Result : 캐쉬
	//! 서버에서 창조해서 돌리는 랜덤박스입니다.

	public enum eGiftGachaItemType
	{
		None = 0,

		// reward type
		Cash = 1,
		Gold = 2,
		Honor = 4,
		Character = 5,
		Item = 6,
		CharacterSoul = 7,
	};

	// 보상 타입
	public enum eGiftRewardType
	{
		None = 0,

		//! 유저 데이터 보상.
		User = 1,	// Gacha type eUserGachaType	
		//! 캐릭터 소울 보상.
		SoulGacha = 2,	// Gacha type eSoulGachaType
		//! 캐릭터 보상.
		CharacterGacha = 3,	// Gacha type eCharacterGachaType
		//! 아이템 보상.
		ItemGacha = 4,	// Gacha type eItemGachaType

		/// <summary>
		/// Character, Item and CharacterSoul match eRewardType's 5, 6 and 7, but OnceItem is 8 here
		/// and 12 there, so map by name.
		/// </summary>
		Character = 5,	// Id	값 넘어옴( 해당 캐릭터 획득시켜줌) 
		Item = 6,	// Id	값 넘어옴( 해당 아이템 획득시켜줌) 
		CharacterSoul = 7,	// Id  값 넘어옴( 해당 캐릭터 소울 획득)
		OnceItem = 8,	// Id	값 넘어옴( 해당 일회용 아이템 아이템 획득시켜줌) 

		RandomGacha = 9,	//! 서버에서 리스트를 제작해서 돌리는 랜덤박스.
	};

	// USER
	public enum eGiftRewardSubUserType
	{
		None = 0,

		//! 캠페인 스테미너 보상.
		CampaignSta = 1,	//	값 넘어옴 ( 차감해주면 됨 )
		//! 싱글 맨 스테미너 보상.
		SingleRankingSta = 2,	//  값 넘어옴 ( 차감해주면 됨 )

		//! money에 대응.
		Gold = 3,	//	값 넘어옴 ( 차감해주면 됨 )
		Cash = 4,	//	값 넘어옴 ( 차감해주면 됨 )
		Honor = 5,	//	값 넘어옴 ( 차감해주면 됨 )

		//! 가챠티켓 보상.
		GachaTicket = 6,	//	값 넘어옴 ( 차감해주면 됨 )

		//! 프리미엄 가챠 티켓 보상
		GachaSpecialTicket = 7,	//	값 넘어옴 ( 차감해주면 됨 )
	};

	// 캐릭터 가챠
	public enum eGiftRewardSubCharacterGachaType
	{
		None = 0,

		//! 캐릭터 신청용 가챠.
		CharacterGachaGrade1 = 1,
		CharacterGachaGrade2 = 2,
		CharacterGachaGrade3 = 3,
		CharacterGachaGrade4 = 4,
		CharacterGachaGrade5 = 5,
		/// <summary>
		/// Values 1..5 are single grades, and 6..8 are grade ranges; for example, 6 covers grades 1
		/// to 3.
		/// </summary>
		CharacterGachaGrade1Between3 = 6,
		CharacterGachaGrade2Between4 = 7,
		CharacterGachaGrade3Between5 = 8,
	};

	// 캐릭터소울 가챠
	public enum eGiftRewardSubSoulGachaType
	{
		None = 0,

		//! 캐릭터소울 신청용 가챠.
		SoulGachaGrade1 = 1,
		SoulGachaGrade2 = 2,
		SoulGachaGrade3 = 3,
		SoulGachaGrade4 = 4,
		SoulGachaGrade5 = 5,
		/// <summary>
		/// Same numbering as the character gacha grades: 6..8 are ranges, such as 1 to 3.
		/// </summary>
		SoulGachaGrade1Between3 = 6,
		SoulGachaGrade2Between4 = 7,
		SoulGachaGrade3Between5 = 8,
	};

	// 아이템 가차
	public enum eGiftRewardSubItemGachaType
	{
		None = 0,

		//! 아이템 신청용 가챠.
		ItemGachaGrade1 = 1,
		ItemGachaGrade2 = 2,
		ItemGachaGrade3 = 3,
		ItemGachaGrade4 = 4,
		ItemGachaGrade5 = 5,
		ItemGachaGrade1Between3 = 6,
		ItemGachaGrade2Between4 = 7,
		ItemGachaGrade3Between5 = 8,
	};

	public enum eIndecementType
	{
		None = 0,
		FacebookLike = 1,//	페북 좋아요.
	};

	public enum eStoreGachaUseType
	{
		None = 0,

		/// <summary>
		/// 무료
		/// </summary>
		Free = 1,

		/// <summary>
		///  티켓
		/// </summary>
		Ticket = 2,

		/// <summary>
		///  캐쉬
		/// </summary>
		Cash = 3,
	}

	/// <summary>
	/// This name is shared with BraveRix.eStoreType, but the members differ. Qualify the name
	/// wherever both namespaces are imported.
	/// </summary>
	public enum eStoreType
	{
		None = 0,

		/// <summary>
		/// 일반형
		/// </summary>
		Normal = 1,
		/// <summary>
		///  이벤트 기간동안이다
		/// </summary>
		Event = 2,
		/// <summary>
		///  월정액이다
		/// </summary>
		Monthly = 3,
		/// <summary>
		///  가챠다
		/// </summary>
		Gacha = 4,

		/// <summary>
		/// 명예 상점이다.
		/// </summary>
		Honor = 5,
	}

	/// <summary>
	/// Values 1..14 are explicit. Each member is documented against the Pnotice.RewardType member
	/// of the same name.
	/// </summary>
	public enum eRewardType
	{
		None = 0,

		/// <summary>
		/// Pnotice.RewardType.Cash
		/// </summary>
		Cash = 1,
		/// <summary>
		/// Pnotice.RewardType.Gold
		/// </summary>
		Gold = 2,
		/// <summary>
		/// Pnotice.RewardType.SkillPoint
		/// </summary>
		SkillPoint = 3,
		/// <summary>
		/// Pnotice.RewardType.HonorPoint
		/// </summary>
		HonorPoint = 4,
		/// <summary>
		/// Pnotice.RewardType.Character
		/// </summary>
		Character = 5,
		/// <summary>
		/// Pnotice.RewardType.Item
		/// </summary>
		Item = 6,
		/// <summary>
		/// Pnotice.RewardType.CharacterSoul
		/// </summary>
		CharacterSoul = 7,

		/// <summary>
		/// Pnotice.RewardType.CampaignSta
		/// </summary>
		CampaignSta = 8,
		/// <summary>
		/// Pnotice.RewardType.SingleRankingSta
		/// </summary>
		SingleRankingSta = 9,
		/// <summary>
		/// Pnotice.RewardType.GachaTicket
		/// </summary>
		GachaTicket = 10,
		/// <summary>
		/// Pnotice.RewardType.GachaSpecialTicket
		/// </summary>
		GachaSpecialTicket = 11,
		/// <summary>
		/// Pnotice.RewardType.OnceItem
		/// </summary>
		OnceItem = 12,
		/// <summary>
		/// Pnotice.RewardType.TemporaryStorage
		/// </summary>
		TemporaryStorage = 13,
		/// <summary>
		/// Pnotice.RewardType.Music
		/// </summary>
		Music = 14,
	}

	/// <summary>
	/// Unlike most RCommon enums this one starts at 0, so CampaignSta is also the value of an unset
	/// field.
	/// </summary>
	public enum eTempStaminaType
	{
		/// <summary>
		/// 캠페인 스테미너
		/// </summary>
		CampaignSta = 0,
		/// <summary>
		/// 싱글 랭킹 스테미너
		/// </summary>
		SingleRankingSta = 1,
		/// <summary>
		/// 라디오 스테미너
		/// </summary>
		RadioSta = 2,
		/// <summary>
		/// pvp 스테미너
		/// </summary>
		PVPSta = 3,
		/// <summary>
		/// 클럽룸 혼합샵 진입 스테미너
		/// </summary>
		ClubMixSta = 4,
		/// <summary>
		/// 스킬포인트 구매
		/// </summary>
		SkillPoint = 5,
	}

	/// <summary>
	/// Operating is 0, so an unset field reads as operating.
	/// </summary>
	public enum eServiceType
	{
		/// <summary>
		/// normal state
		/// </summary>
		Operating = 0,
		/// <summary>
		/// stop of service ( examine )
		/// </summary>
		Examine = 1,
	}
}
