/*
 * Request carrying only a device ID string under key "DID".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class GuestToProfileReserveRequest : BaseRequest
	{
		/// <summary>
		/// Device ID
		/// </summary>
		[JG("DID")]
		public string DeviceID;
	}
}
