/*
 * Notify payload returning one reserved flag under "IR"; it reads as false when the key is absent.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class GuestToProfileCheckNotify : BaseNotify
	{
		/// <summary>
		/// 예약 정보
		/// </summary>
		[JG("IR")]
		public bool IsReserved;
	}
}
