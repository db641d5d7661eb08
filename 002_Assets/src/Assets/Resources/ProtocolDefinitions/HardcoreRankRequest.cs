/*
 * Request carrying only a course key under "CK".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class HardcoreRankRequest : BaseRequest
	{
		/// <summary>
		/// 코스키
		/// </summary>
		[JG("CK")]
		public int CourseKey;
	}
}
