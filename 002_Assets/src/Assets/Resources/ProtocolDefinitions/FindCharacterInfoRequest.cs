using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// ProfileID travels as "PI" here but as "PID" in FriendCharacterInfoRequest.
	/// </summary>
	public class FindCharacterInfoRequest : BaseRequest
	{
		/// <summary>
		/// 검색할 사람ID
		/// </summary>
		[JG("PI")]
		public string ProfileID;

		/// <summary>
		/// 캐릭터 시리얼
		/// </summary>
		[JG("CS")]
		public long CharacterSrl;
	}
}
