/*
 * Store markets start at 1, while the OS enum keeps 0 for None.
 */
namespace RCommon
{
	public enum eMarketType
	{
		GooglePlay = 1,
		AppStore = 2,
		KakaoStore = 3,
	}

	public enum eOSType
	{
		None = 0,

		IOS = 1,
		Android = 2,
		Windows = 3,
		Web = 4,
	}
}
