/*
 * Notify payload returning one character record under "RCI", the key the other character notifies
 * also use.
 */
using Newtonsoft.Json;
using ZenvoNia;
using ZenvoNia.Common;

namespace RCommon
{
	using JG = JsonPropertyAttribute;

	public class FriendCharacterInfoNotify : BaseNotify
	{
		/// <summary>
		/// 검색된 캐릭터 정보
		/// </summary>
		[JG("RCI")]
		public CharacterInfo RefreshCharacterInfo;
	}
}
