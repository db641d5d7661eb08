/*
 * Serializable per-day music entry: a day key, a list of music group keys and an integer music
 * attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	[ProtocolMember]
	public class DailyChallengeMusicInfo
	{
		[JG("D")]
		public int DayKey;

		[JG("M")]
		public List<int> MusicGroupKeys;

		[JG("A")]
		public int MusicAttribute;
	}
}
