using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Uses "RG" for RefreshGold and "ROI" for the OnceItemInfo. Missing ints read as 0, and a
	/// missing "ROI" leaves the OnceItemInfo null.
	/// </summary>
	public class HardcoreEnterNotify : BaseNotify
	{
		/// <summary>
		/// 선공개 하드코어 시즌번호
		/// </summary>
		[JG("HSN")]
		public int HardcoreSeasonNum;

		/// <summary>
		/// 코스키
		/// </summary>
		[JG("CK")]
		public int CourseKey;

		/// <summary>
		/// 오늘 남은 하드코어 횟수
		/// </summary>
		[JG("HPRC")]
		public int HardcorePlayRemainCnt;

		/// <summary>
		/// 사용한 일회성 아이템 정보
		/// </summary>
        [JG("ROI")]
        public OnceItemInfo RefreshOnceItemInfo;

		/// <summary>
		/// 전투 입장시 감소된 골드
		/// </summary>
        [JG("RG")]
        public int RefreshGold;

		/// <summary>
		/// hardcore ranking 초기화 남은 시간(초)
		/// </summary>
		[JG("HRRT")]
		public int HardcoreRankingRemainTime;
	}
}
