// Stand-in for UniRx (namespaces UniRx and UniRx.Triggers).
// Four UI object scripts import both namespaces but call nothing from them (no Observable, Subscribe or trigger
// is used), so the namespaces hold only these markers.
namespace UniRx
{
	internal static class NoObservable
	{
	}
}

namespace UniRx.Triggers
{
	internal static class NoTrigger
	{
	}
}
