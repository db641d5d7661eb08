using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterSoulGachaNotify : BaseNotify
	{
		/// <summary>
		/// 영혼 가챠 획득 수
		/// </summary>
		[JG("A")]
		public int RewardGachaCount;

		/// <summary>
		/// 갱신된 캐릭터 정보
		/// </summary>
		[JG("B")]
		public CharacterInfo RefreshCharacterInfo;

		/// <summary>
		/// Keys here are single letters in field order: A, B, C.
		/// </summary>
		[JG("C")]
		public int RefreshCash;
	}
}
