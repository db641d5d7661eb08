namespace BraveRix
{
	/// <summary>
	/// 기기 언어(Unity SystemLanguage 값)를 서버가 받는 언어 코드로 바꾼다.
	/// </summary>
	public static class PnixServerLanguageCode
	{
		// UnityEngine.SystemLanguage 값
		const int Chinese = 6;
		const int English = 10;
		const int Japanese = 22;
		const int Korean = 23;
		const int ChineseSimplified = 40;
		const int ChineseTraditional = 41;

		public static string ConvertToLanguageCode(int systemLanguage)
		{
			switch (systemLanguage)
			{
				case Korean:
					return "ko";
				case Japanese:
					return "ja";
				case Chinese:
				case ChineseSimplified:
					return "zh-CN";
				case ChineseTraditional:
					return "zh-TW";
				case English:
				default:
					return "en";
			}
		}
	}
}
