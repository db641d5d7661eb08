namespace BraveRix
{
	#region ENUM
	/// <summary>
	/// eAppID_Count takes the value after the last entry (20 here). Add new IDs above it so that it
	/// stays the number of valid IDs.
	/// </summary>
	public enum eAppID
	{
		eAppID_Invalid				= -1,

		eAppID_CheerySports			= 0,		//	체리 스포츠 
		eAppID_HellGate				= 1,		//	헬게이트
		eAppID_HalloWeen			= 2,		//	할로윈 
		eAppID_GunZombie2forGlu		= 3,		//	건좀비2. GLU버전
		eAppID_ZZBforKakao			= 4,		//	좀좀비 for 카카오
		eAppID_ZZBforFaceBook		= 5,		//	좀좀비 for 페이스북
		eAppID_Muhansangsa			= 6,		//	무한상사
		eAppID_WinterSports			= 7,		//	윈터스포츠
		eAppID_BowlingKing			= 8,		//	볼링의 신 for GLU
		eAppID_CheerySportsForBand	= 9,		//	체리 스포츠 for BAND SNS
		eAppID_CheerySportsTaiwan	= 10,		//	체리 스포츠 for 대만
		eAppID_PuzzleForKakao		= 11,		//	체리 팡팡!2 for Kakao
		eAppID_CheeryBubbleForKakao	= 12,		//	체리 팡팡! for Kakao
		eAppID_MuhanForUSA			= 13,		//	무한상사 for 미국
		eAppID_MuhanForJapan		= 14,		//	무한상사 for 일본
		eAppID_GunZombie2Renew		= 15,		//	건좀비2. Renew버전
		eAppID_BowlingKingForKakao	= 16,		//	볼링킹 for 카카오
		eAppID_MuhanForChina		= 17,		//	무한상사 for 중국
		eAppID_MuhanForTaiwan		= 18,		//	무한상사 for 타이완
		eApp_High5					= 19,		//  하이파이브 

		eAppID_Count,
	}

	/// <summary>
	/// Backed by byte, so every value must fit in 0..255. eServerType_Count (3) is a length, not a
	/// server.
	/// </summary>
	public enum eServerType : byte
	{
		eServerType_Dev		= 0, // < 개발서버 
		eServerType_Real	= 1, // < 실서버
		eServerType_Review	= 2, // < 리뷰서버 
		eServerType_Count = 3,	// < 타입 길이 

	};

	public enum eServerState : byte
	{
		Closed = 0,
		Running = 1,
		Count = 2,
	};
	/// <summary>
	/// Invalid is -1, so the real stores are 0..7 and eStoreType_Count is 8, which can size a
	/// per-store array.
	/// </summary>
	public enum eStoreType
	{
		eStoreType_Invalid = -1,

		eStoreType_Android,
		eStoreType_IOS,
		eStoreType_Tstore,
		eStoreType_NaverApp,
		eStoreType_Facebook,
		eStoreType_Amazon,
		eStoreType_Wasabii,
		eStoreType_KTolleh,

		eStoreType_Count,
	};
	
	/// <summary>
	/// Android is 0 and IOS is 1 here, while RCommon.eOSType has IOS 1 and Android 2. Convert
	/// between the two by name, not by number.
	/// </summary>
	public enum eOSType
	{
		eOSType_Invalid = -1,
		
		eOSType_Android,
		eOSType_IOS,

		eOSType_Count
	}
	/// <summary>
	/// Invalid is 0, so an unset field never reads as Success, which is 1.
	/// </summary>
	public enum ePushErrorCode
	{
		ePushErrorCode_Invalid = 0,

		ePushErrorCode_Success,								//	메시지 전송완료 
		ePushErrorCode_MsgIsNull,							//	메시지가 비어있다. 
		ePushErrorCode_AppIDIsInvalidate,					//	기록되지 않은 AppID 
		ePushErrorCode_PushServiceInfoIsNull,				// AppID에 대상 GCM 정보가 없음.

		ePushErrorCode_ExceptionOccurrence,					//예외처리 ex)Where NewResult_ == NULL
		ePushErrorCode_SecretKeyIsInvalidate,				//SecretKey가 서버에 맞지 않을때
		ePushErrorCode_WebServerNormalOperation,			//웹서버(IIS)가 동작중일때

		ePushErrorCode_AppIsPushServiceNoRun,				//AppID에된 폰에 APP이 실행 중이지 않아, GCM서버에 SendMessage를 보내지 않음.
	}
	
	/// <summary>
	/// Unlike eOSType, IOS comes first here: IOS is 0, Android 1 and Both 2.
	/// </summary>
	public enum ePushOSType
	{
		ePushOSType_Invalid = -1,
		
		ePushOSType_IOS,			// < IOS 
		ePushOSType_Android,		// < Android
		ePushOSType_Both,			// < 모두 
		
		ePushOSType_Count
	}

	public enum ePushOnOff
	{
		ePushOnOff_OFF = 0,
		ePushOnOff_ON = 1,
	}
	
	public enum ePushTextID
	{
		ePushTextID_Invalid = -1,
		
		ePushTextID_ChangeRanking,
		
		ePushTextID_Count
	}
	
	public static class CrossPromotion
	{
		public enum ePromotionAppID
		{
			//The order cannot be changed.
			WinterSports = 0,			//	윈터스포츠
		}

		public enum ePaymentAppID
		{
			// Promotion Event
			CheerySports = 0,		//	체리 스포츠 
		}

		public enum eInAppAction
		{
			Login = 0,
			PlayAllContents = 1,
			Count = 2,
		}

		public enum eInAppActionState
		{
			RegistrationPromotionUser = 0,
			CompletePromotionUser = 1,
			CompletePaymentUser = 2,
		}
	}

	// 크로스프로모션타입 
	public enum CPM_EventType
	{
		Regist = 0,		//	회원가입할때 
		Login = 1,		//	로그인할때 
		LevelUp = 2,		//	레벨업할때
		Tutorial = 3,		//	튜토리얼 완료
		//	↑배열순서변경금지
	};
	
	// 크로스프로모션 끝날때 스토어타입 
	public enum CPM_OpenStoreType
	{
		android = 0,		//	구글
		ios = 1,			//	아이폰
		facebook = 2,		//	페북
		amazon	= 3			//	아마존
		//	↑배열순서변경금지
	};

	public enum eChattingErrorCode
	{
		Invalid = 0,
		Common_Successed = 1,
		Failed_Unknow = 2,
		Failed_Invalid_Notify_Secretkey = 3,
		Failed_FullUser_In_TargetChannel = 4,
		Failed_Invalid_ChattingServerMgr_Secretkey = 5,
	}

	/// <summary>
	/// Success is 1, not 0, so a zero-initialized result reads as Invalid rather than success.
	/// </summary>
	public enum eVersionCheckErrorCode
	{
		eVersionCheckErrorCode_Invalid = 0,
		eVersionCheckErrorCode_Common_Successed = 1,
		eVersionCheckErrorCode_Failed_Unknow = 2,
		eVersionCheckErrorCode_Failed_LowClientVersion = 3,
		eVersionCheckErrorCode_Failed_ClosedServer = 4,
	}
	/// <summary>
	/// Invalid is -1, so Low through Review are 0..3 and eVersionCheckType_Count is 4.
	/// </summary>
	public enum eVersionCheckType
	{
		eVersionCheckType_Invalid = -1,
		eVersionCheckType_LowVersion = 0,
		eVersionCheckType_NormalVersion = 1,
		eVersionCheckType_HighVersion = 2,
		eVersionCheckType_ReviewVersion = 3,

		eVersionCheckType_Count,
	};
	#endregion
}
