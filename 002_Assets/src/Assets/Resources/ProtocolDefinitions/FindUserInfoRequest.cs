/*
 * Request carrying only the profile ID to look up, under JSON key "PID".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FindUserInfoRequest : BaseRequest
	{
		/// <summary>
		/// 검색할 사람ID
		/// </summary>
		[JG("PID")]
		public string ProfileID;
	}
}
