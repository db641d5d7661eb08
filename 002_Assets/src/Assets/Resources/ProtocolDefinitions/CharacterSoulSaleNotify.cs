/*
 * Notify payload returning the refreshed character record and the refreshed gold balance, keyed
 * "RCI" and "RG".
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class CharacterSoulSaleNotify : BaseNotify
	{
		/// <summary>
		/// 갱신된 캐릭터 정보
		/// </summary>
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;

		[JG("RG")]
		public int RefreshGold;
	}
}
