/*
 * Request carrying the profile ID to check, under key "PID".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class GuestToProfileCheckRequest : BaseRequest
	{
		/// <summary>
		/// Guest To Profile
		/// </summary>
		[JG("PID")]
		public string ProfileID;
	}
}
