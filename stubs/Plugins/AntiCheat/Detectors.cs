// Stand-in for CodeStage Anti-Cheat Toolkit's detectors (namespace CodeStage.AntiCheat.Detectors).
// GameData.cs imports the namespace but starts no detector, so the namespace holds only this marker: nothing is ever detected.
namespace CodeStage.AntiCheat.Detectors
{
	internal static class NoDetector
	{
	}
}
