using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Echoes the "PI" and "CS" keys of FindCharacterInfoRequest alongside the found character.
	/// </summary>
	public class FindCharacterInfoNotify : BaseNotify
	{
		/// <summary>
		/// 검색한 ProfileID
		/// </summary>
		[JG("PI")]
		public string ProfileID;

		/// <summary>
		/// 캐릭터 시리얼
		/// </summary>
		[JG("CS")]
		public long CharacterSrl;

		/// <summary>
		/// 검색된 캐릭터 정보
		/// </summary>
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;
	}
}
