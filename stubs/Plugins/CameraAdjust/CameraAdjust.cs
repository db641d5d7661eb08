// Stand-in for the camera helper the scenes call on Awake to letterbox their cameras to the game's 1280x720 design
// ratio. The player here draws no picture (its "screen" is the printed list of panels and labels), so there is no
// viewport to fit and the call leaves the cameras as they are.
using UnityEngine;

public static class CameraAdjust
{
	public static void AdjustScreenRatio(Camera[] cameras)
	{
	}
}
