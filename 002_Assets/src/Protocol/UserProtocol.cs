using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class UserCreateRequest : BaseRequest
	{
		[JG("L")]
		public eLoginMode LoginMode;
		[JG("N")]
		public string Nick;
		[JG("PID")]
		public string ProfileID;
		[JG("DID")]
		public string DeviceID;
	}

	public class UserCreateNotify : BaseNotify
	{
		[JG("PID")]
		public string ProfileID;
		[JG("N")]
		public string Nick;
	}

	/// <summary>
	/// 회원 탈퇴
	/// </summary>
	public class UserSignOutRequest : BaseRequest
	{
		[JG("PID")]
		public string ProfileID;
		[JG("DID")]
		public string DeviceID;
	}

	public class UserSignOutNotify : BaseNotify
	{
	}

	public class AttendanceCheckRequest : BaseRequest
	{
	}

	public class AttendanceCheckNotify : BaseNotify
	{
		[JG("AT")]
		public AttendanceInfo Attendance;
	}

	public class VipRewardRequest : BaseRequest
	{
	}

	public class VipRewardNotify : BaseNotify
	{
		[JG("A")]
		public int RefreshVipGrade;
		[JG("B")]
		public int RefreshCampaignSta;
		[JG("C")]
		public int RefreshCampaignStaRemainSecond;
		[JG("D")]
		public int RefreshSingleRankingSta;
		[JG("E")]
		public int RefreshSingleRankingStaRemainSecond;
		[JG("F")]
		public int RefreshFreeGachaCount;
		[JG("G")]
		public int RefreshFreeGachaRemain;
		[JG("H")]
		public int RefreshFreeGachaSpecialCount;
		[JG("I")]
		public int RefreshShowcaseSta;
		[JG("J")]
		public int RefreshShowcaseStaRemainSecond;
	}

	/// <summary>
	/// 서버가 보내는 운영 공지 (응답 없는 단방향 메시지)
	/// </summary>
	public class AdminNoticeMessage
	{
		[JG("A")]
		public string Content;
	}

	/// <summary>
	/// 이벤트 횟수 갱신 (단방향 메시지)
	/// </summary>
	public class RefreshEventCountMessage
	{
		[JG("A")]
		public EventInfo RefreshInfo;
	}

	/// <summary>
	/// 캐릭터 속성: 클라이언트는 CommonDefine.AddEquipType 으로 들고 있다
	/// </summary>
	public static class eCharacterType
	{
		public const CommonDefine.AddEquipType NONE = CommonDefine.AddEquipType.None;
	}
}
