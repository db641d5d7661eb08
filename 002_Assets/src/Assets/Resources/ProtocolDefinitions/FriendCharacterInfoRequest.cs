using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Uses "PID" and "CS"; a body using FindCharacterInfoRequest's "PI" key would not bind
	/// ProfileID.
	/// </summary>
	public class FriendCharacterInfoRequest : BaseRequest
	{
		/// <summary>
		/// 검색할 사람ID
		/// </summary>
		[JG("PID")]
		public string ProfileID;

		/// <summary>
		/// 캐릭터 시리얼
		/// </summary>
		[JG("CS")]
		public long CharacterSrl;
	}
}
