/*
 * Notify payload echoing the searched profile ID under "PID" together with that profile's list of
 * character preset entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FindPresetCharacterInfoNotify : BaseNotify
	{
		/// <summary>
		/// 검색한 ProfileID
		/// </summary>
		[JG("PID")]
		public string ProfileID;

		[JG("CP")]
		public List<CharacterPresetInfo> CharacterPresets;
	}
}
