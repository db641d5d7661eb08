/*
 * Result codes for server and proxy calls: 0 is success, the only negative values are two proxy
 * timeouts, and the rest are grouped by feature in blocks a hundred wide, with database failures
 * from 10000 up.
 */
namespace RCommon
{
	public enum eErrorType
	{
		Successed = 0, 
		Proxy_Timeout_Send = -59,	// GalnevexProxyClient: WebException (no answer)
		Proxy_Timeout_Receive = -60,	// GalnevexProxyClient: WebExceptionStatus.Timeout

		// type
		TypeParseFailed = 1,

		/// <summary>
		/// Codes 1 to 5 are general failures and session outcomes, ahead of the feature blocks that
		/// begin at 100.
		/// </summary>
		Login_Failed = 2,

		/// <summary>
		/// 점검중.
		/// </summary>
        Server_Examine = 3,

		/// <summary>
		/// Penalty. Illegal 킥 
		/// </summary>
		PenaltyUser = 4,

		/// <summary>
		/// 다른곳에서 새로 접속.
		/// </summary>
		SignoutUser = 5,


		/// <summary>
		/// Login block 100: 100 means no user was found, and 101 to 105 each name what an account
		/// transfer still needs.
		/// </summary>
		Login_UserNotFound = 100,
		Login_User_NeedToTransfer = 101,

		Login_TransferMode_NeedToTransfer = 102,
		Login_DeviceID_NeedToTransfer = 103,
		Login_ProfieID_NeedToTransfer = 104,
		Login_Nick_NeedToTransfer = 105,

		/// <summary>
		/// User creation block 200: a duplicate user or nickname, a database error, then 203 to 206
		/// for each missing required input.
		/// </summary>
		UserCreate_User_Already_Exists = 200,
		UserCreate_Nickname_Already_Exists = 201,
		UserCreate_DB_Error = 202,
		UserCreate_ProfileID_Needed = 203,
		UserCreate_DeviceID_Needed = 204,
		UserCreate_CreateMode_Needed = 205,
		UserCreate_NickName_Needed = 206,

		/// <summary>
		/// Block 300 holds one campaign entry code, then 301 to 306 for campaign music checks.
		/// </summary>
		CampaignEnter_Stamina_is_Lack = 300,

		CampaignMusic_Is_Not_Found_StageInfo = 301,
		CampaignMusic_Is_Not_Found_ActInfo = 302,
		CampaignMusic_Is_Not_Clear_PrevAct = 303,
		CampaignMusic_Is_Not_Play_Condition = 304,
		CampaignMusic_The_Money_Is_Low = 305,
		CampaignMusic_Is_Not_RandMusicInfo = 306,

		/// <summary>
		/// Block 400 covers entry into single mode, and block 500 below covers hardcore entry.
		/// </summary>
		SingleEnter_Stamina_is_Lack = 400,
		SingleEnter_Cash_is_Lack = 401,
		SingleEnter_FreePlay_isLack = 402,
		SingleEnter_Is_not_freePlayMusic = 403,
		SingleEnter_Is_Not_PlayMusic = 404,
		SingleEnter_Is_Not_Found_BaseInfo = 405,

		HardcoreEnter_Stamina_is_Lack = 500,
		HardcoreEnter_Cash_is_Lack = 501,
		HardcoreEnter_Is_not_CourseMusic = 502,


		/// <summary>
		/// No codes sit between 502 and 900; the friend community block starts here.
		/// </summary>
		Community_Friend_NotFound = 900,
		Community_Friend_Characer_NotFound = 901,
		Community_Friend_Preset_NotFound = 902,
		Community_Friend_Invite_Failed = 903,
		Community_Friend_Gift_Failed = 904,
		Community_Friend_Boast_Failed = 905,

		Equip_Character_NotFound = 1000,

		/// <summary>
		/// Item slot purchases use 1100 and skill point purchases use 1200, each block counting up
		/// from its hundred.
		/// </summary>
		BuyItemSlot_No_Longer_Extension = 1100,
		BuyItemSlot_The_Cache_Is_Low = 1101,

		BuySkillPoint_The_Cache_Is_Low = 1200,
		BuySkillPoint_The_SkillPoint_Is_Low = 1201,

		CampaignActReward_Is_Not_Found_BaseActInfo = 1300,
		CampaignActReward_Already_Receive_ActReward = 1301,
		CampaignActReward_Is_Not_Found_ActRewardInfo = 1302,
		CampaignActReward_The_Star_Is_Low = 1303,
		CampaignActReward_ActReward_Receive_Failed = 1304,
		CampaignActReward_Inventory_is_Lack = 1305,

		/// <summary>
		/// Coupon registration block 1400 covers an invalid code, validity, prior use and a repeat
		/// receipt.
		/// </summary>
		CouponRegister_Invalid_Coupon_Code = 1400,
		CouponRegister_Coupons_Are_Valid_Ago = 1401,
		CouponRegister_Coupons_Used_Already_TypeA = 1402,
		CouponRegister_Coupons_Used_Already_TypeB = 1403,
		CouponRegister_Coupons_Used_Over = 1404,
		CouponRegister_Coupons_Receive_Already = 1405,

		/// <summary>
		/// Blocks 1500 to 1700 split purchases: 1500 is for store buys, while 1600 and 1700 are for
		/// the start and end of a money purchase, and the end block covers receipts.
		/// </summary>
		StoreBuy_Is_Not_Found_BaseStoreInfo = 1500,
		StoreBuy_Cash_Store_Is_Not_Here = 1501,
		StoreBuy_The_Money_Is_Low = 1502,
		StoreBuy_Inventory_is_Lack = 1503,
		StoreBuy_Not_This_Time_Of_The_Event = 1504,
		StoreBuy_Already_Bought_StoreItem = 1505,
		
		StoreMoneyBuyStart_Is_Not_Found_BaseStoreInfo = 1600,
		StoreMoneyBuyStart_Not_This_Time_Of_The_Event = 1601,
		StoreMoneyBuyStart_Already_Bought_StoreItem = 1602,

		StoreMoneyBuyEnd_Is_Not_Found_BaseStoreInfo = 1700,
		StoreMoneyBuyEnd_Already_Receive_StoreItem = 1701,
		StoreMoneyBuyEnd_Receipts_Are_Over = 1702,
		StoreMoneyBuyEnd_Already_Receipts_Use = 1703,

		InducementPopup_Already_Receive_Reward = 1800,
		InducementPopup_Wrong_Type = 1801,

		Ranking_NotFoundSeasonInfo = 1900,
		
		/// <summary>
		/// Daily challenge at 2000 and showcase at 2100 are the last feature blocks before the
		/// database range.
		/// </summary>
		DailyChallenge_OverDays = 2000,
		DailyChallenge_LeaveFailed = 2001,
		DailyChallenge_NotFound_BaseMusic_By_MusicKey = 2002,
		DailyChallenge_NextDays = 2003,
		DailyChallenge_NotPlayableSongs = 2004,

		Showcase_Level_Is_lack = 2100,
		Showcase_Is_Not_Season = 2101,
		Showcase_Is_Not_Floor = 2102,
		Showcase_Is_Not_Found_FloorInfo = 2103,
		Showcase_Is_Not_Found_MusicInfo = 2104,
		Showcase_Is_Not_Found_MuiscGroupInfo = 2105,
		Showcase_ShowcaseSta_Is_lack = 2106,
		Showcase_Is_Not_Playing = 2107,
		Showcase_Is_Over_Max_Score = 2108,


		/// <summary>
		/// The database range opens at 10000; codes from 10001 count up by one with no gaps through
		/// 10028, so the next free value is 10029.
		/// </summary>
		DB_None = 10000,

		DB_Exception = 10001,
		DB_Update_Failed = 10002,
		DB_Insert_Failed = 10003,
		DB_NotFound_ShardMatchIndex = 10004,

		DB_Stamina_NotFound = 10005,
		DB_Stamina_Update_Failed = 10006,

		DB_User_NotFound = 10007,
		DB_User_Exp_Update_Failed = 10008,
		DB_User_Info_Update_Failed = 10009,
		DB_GameMoney_Update_Failed = 10010,
		DB_GiftHardcore_Update_Failed = 10011,
        DB_GameStartInfo_Update_Failed = 10012,
        DB_GameStartInfo_Select_Failed = 10013,

		DB_Sport_Update_Failed = 10014,

		DB_Item_Update_Failed = 10015,

        DB_Equip_Update_Failed = 10016,
        DB_Equip_NotFound = 10017,

		DB_Character_NotFound = 10018,
        DB_CharacterUpdate_Failed = 10019,

        DB_TeamSlot_Update_Failed = 10020,
        DB_TeamSlot_Insert_Failed = 10021,

		DB_MultiGame_NotFound = 10022,
        DB_Ranking_Start_Failed = 10023,

        DB_Single_Music_InsertOrUpdate_Failed	= 10024,
        DB_Single_Rank_InsertOrUpdate_Failed	= 10025,
        DB_Single_Trophy_InsertOrUpdate_Failed	= 10026,

        DB_DailyChallenge_InsertOrUpdate_Failed = 10027,
		DB_DailyChallenge_League_InsertOrUpdate_Failed = 10028,



	}
}
