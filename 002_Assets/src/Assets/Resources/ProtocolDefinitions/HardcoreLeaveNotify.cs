using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Flag keys differ between files. "IC" is IsClear here but IsAllCharacterDie in
	/// DailyChallengeLeaveNotify. "IAC" is IsAllCharacterDie here but IsAllCombo in
	/// HardcoreLeaveRequest.
	/// </summary>
	public class HardcoreLeaveNotify : BaseNotify
	{
		/// <summary>
		/// 획득한 보상 목록
		/// </summary>
		[JG("RE")]
		public List<CampaignReward> Rewards;

		/// <summary>
		/// 별 갯수
		/// </summary>
		[JG("SC")]
		public int StarCount;

		/// <summary>
		/// 클리어 성공 여부
		/// </summary>
		[JG("IC")]
		public bool IsClear;

		/// <summary>
		/// 하드코어 캐릭터
		/// </summary>
		[JG("CPH")]
		public int CharacterPlusHardcore;

		/// <summary>
		/// 모든 캐릭터가 죽었는지 여부
		/// </summary>
		[JG("IAC")]
		public bool IsAllCharacterDie;

		/// <summary>
		/// 레벨업한 경우 갱신 레벨
		/// </summary>
		[JG("RL")]
		public int RefreshLevel;

		/// <summary>
		/// 갱신 경험치
		/// </summary>
		[JG("REP")]
		public int RefreshExp;

		/// <summary>
		/// 보상 골드
		/// </summary>
		[JG("RG")]
		public int RefreshGold;

		/// <summary>
		/// 보상 다이아
		/// </summary>
		[JG("RC")]
		public int RefreshCash;

		/// <summary>
		/// 보상 명예포인트
		/// </summary>
		[JG("RH")]
		public int RefreshHonor;

		/// <summary>
		/// 갱신된 스킬 포인트
		/// </summary>
		[JG("RSP")]
		public int RefreshSkillPoint;

		/// <summary>
		/// 스킬 포인트 완료까지 남은 초
		/// </summary>
		[JG("RSPR")]
		public int RefreshSkillPointRemainSecond;

		/// <summary>
		/// "RSR" and "RSRR" hold the same pair that GiftReciveNotify sends as "I" and "J".
		/// </summary>
		[JG("RSR")]
		public int RefreshSingleRankingSta;

		[JG("RSRR")]
		public int RefreshSingleRankingStaRemainSecond;

		/// <summary>
		/// Null when "RCRS" is absent; the same field is keyed "K" in GiftReciveNotify.
		/// </summary>
		[JG("RCRS")]
		public List<CharacterInfo> RefreshCharacters;

		/// <summary>
		/// 획득해서 갱신된 아아템 정보
		/// </summary>
		[JG("RI")]
		public List<ItemInfo> RefreshItems;

		/// <summary>
		/// 플레이 이전 마이 하드코어 랭킹
		/// </summary>
		[JG("PMH")]
		public RankInfo PreMyHardcoreRank;

		/// <summary>
		/// 최근 마이 하드코어 랭킹
		/// </summary>
		[JG("RMH")]
		public RankInfo RecentMyHardcoreRank;

		/// <summary>
		/// 하드코어 리더보드
		/// </summary>
		[JG("HL")]
		public List<RankInfo> HardcoreLeaderboard;
	}
}
