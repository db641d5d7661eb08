/*
 * Defines the serializable preset entry (character key, level, grade) that fills the preset
 * notify's list, and a request carrying the profile ID to search under "PID".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	[ProtocolMember]
	public class CharacterPresetInfo
	{
		[JG("CK")]
		public int CharacterKey;

		[JG("LE")]
		public int Level;

		[JG("GR")]
		public int Grade;
	}

	public class FindPresetCharacterInfoRequest : BaseRequest
	{
		/// <summary>
		/// 검색할 사람ID
		/// </summary>
		[JG("PID")]
		public string ProfileID;
	}
}
