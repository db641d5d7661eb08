// Stand-in for LitJson (namespace LitJson).
// HotDeal.cs imports the namespace but calls nothing from it (no JsonMapper or JsonData is used),
// so the namespace holds only this marker.
namespace LitJson
{
	internal static class NoJsonMapper
	{
	}
}
