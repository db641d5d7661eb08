using UnityEngine;

namespace BraveRix
{
	/// <summary>
	/// 기기 언어((int)Application.systemLanguage)를 서버가 받는 언어 코드로 바꾼다.
	/// </summary>
	public static class PnixServerLanguageCode
	{
		public static string ConvertToLanguageCode(int systemLanguage)
		{
			switch ((SystemLanguage)systemLanguage)
			{
				case SystemLanguage.Korean:
					return "ko";
				case SystemLanguage.Japanese:
					return "ja";
				case SystemLanguage.Chinese:
				case SystemLanguage.ChineseSimplified:
					return "zh-CN";
				case SystemLanguage.ChineseTraditional:
					return "zh-TW";
				default:
					return "en";
			}
		}
	}
}
