// Stand-in for the company's PnixSocialCross plugin (namespace PnixSocialCross).
// RWebSocketClientManager.cs imports the namespace but calls nothing from it, so it holds only this marker.
namespace PnixSocialCross
{
	internal static class NoSocialCross
	{
	}
}
