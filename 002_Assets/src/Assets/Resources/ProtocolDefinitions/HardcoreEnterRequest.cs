/*
 * Request to enter a hardcore course: a cash-play flag, the course key, a one-byte play slot and
 * the list of once-item keys to use.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class HardcoreEnterRequest : BaseRequest
    {
		[JG("ICP")]
		public bool IsCashPlay;

		/// <summary>
		/// 코스키
		/// </summary>
		[JG("CK")]
		public int CourseKey;

		[JG("PS")]
		public byte PlaySlot;

		[JG("UOI")]
		public List<int> UseOnceItemKeys;
	}
}
