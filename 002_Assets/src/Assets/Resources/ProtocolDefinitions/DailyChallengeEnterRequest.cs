/*
 * Request sending today's day key, the played day key, a list of music keys and a one-byte play
 * slot.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class DailyChallengeEnterRequest : BaseRequest
	{
		[JG("T")]
		public int ToDayKey;

		[JG("D")]
		public int DayKey;

		[JG("M")]
		public List<int> MusicKeys;

		[JG("S")]
		public byte PlaySlot;
	}
}
