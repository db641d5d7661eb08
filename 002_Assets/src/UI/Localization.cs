using System;

/// <summary>
/// 프로젝트의 Localization: 서버의 암호화된 로컬라이즈 파일을 LocalizationDownload 로 받아 NGUI Localization 에 올린다.
/// </summary>
public static partial class Localization
{
	public static void DownloadLocalization(Action<bool> onComplete)
	{
		MonoSingleton<LocalizationDownload>.Instance.DownloadLocalFile((byte[] bytes) =>
		{
			Utility.SafeInvoke(onComplete, bytes != null && LoadCSV(bytes));
		});
	}
}
