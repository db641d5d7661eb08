/*
 * Request carrying one coupon string under JSON key "CN".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CouponRegisterRequest : BaseRequest
	{
		[JG("CN")]
		public string CouponNumber;
	}
}
