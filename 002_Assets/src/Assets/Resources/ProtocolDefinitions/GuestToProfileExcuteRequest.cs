using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	/// <summary>
	/// Combines the "DID" of the reserve request with the "PID" of the check request, plus the
	/// transfer mode and nickname.
	/// </summary>
	public class GuestToProfileExcuteRequest : BaseRequest
	{
		/// <summary>
		/// Device ID
		/// </summary>
		[JG("DID")]
		public string DeviceID;

		/// <summary>
		/// Transfer Mode
		/// </summary>
		[JG("TM")]
		public eTransferMode TransferMode;

		/// <summary>
		/// 프로파일 ID
		/// </summary>
		[JG("PID")]
		public string ProfileID;

		/// <summary>
		/// 닉네임
		/// </summary>
		[JG("NI")]
		public string Nick;
	}
}
