using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class HardcoreLeaveRequest : BaseRequest
    {
		/// <summary>
		/// 플레이 결과 점수
		/// </summary>
		[JG("SC")]
		public int Score;

		/// <summary>
		/// 플레이 결과 콤보
		/// </summary>
		[JG("CO")]
		public int Combo;

		/// <summary>
		/// 플레이 결과 미스 횟수
		/// </summary>
		[JG("MI")]
		public int Miss;

		/// <summary>
		/// 플레이 결과 올콤 여부
		/// </summary>
		[JG("IAC")]
		public bool IsAllCombo;

		/// <summary>
		/// Grade is "GR" here, but DailyChallengeLeaveRequest sends it as "G".
		/// </summary>
		[JG("GR")]
		public int Grade;

		/// <summary>
		/// Keyed "CP" here but "CPH" in HardcoreLeaveNotify for the same field name.
		/// </summary>
		[JG("CP")]
		public int CharacterPlusHardcore;

		/// <summary>
		/// 모든 캐릭터가 죽었는지 여부
		/// </summary>
		[JG("IACD")]
		public bool IsAllCharacterDie;

		[JG("PIM")]
		public string ProfileImg;
	}
}
