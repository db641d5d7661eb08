// Stand-in for the Kakao SDK's namespaces Kakao and KakaoNative: Title.cs and RWebSocketClientManager.cs import them,
// but every Kakao type they use is global (KakaoNativeExtension, KakaoLocalUser...), so these hold only markers.
namespace Kakao
{
	internal static class NoKakao
	{
	}
}

namespace KakaoNative
{
	internal static class NoKakaoNative
	{
	}
}
