/*
 * Request reporting a finished daily challenge play: score, combo, miss count, grade and the
 * all-combo, all-character-die and stop flags.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class DailyChallengeLeaveRequest : BaseRequest
	{
		[JG("S")]
		public int Score;

		[JG("C")]
		public int Combo;

		[JG("M")]
		public int Miss;

		[JG("G")]
		public int Grade;

		[JG("AC")]
		public bool IsAllCombo;

		[JG("ACD")]
		public bool IsAllCharacterDie;

		[JG("IS")]
		public bool IsStop;
	}
}
