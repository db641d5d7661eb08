// Stand-in for the camera helper the scenes call on Awake: letterboxes the scene's cameras to the game's 1280x720
// design ratio (the one AutoResizer uses) by setting their viewport rect.
using UnityEngine;

public static class CameraAdjust
{
	public const float DesignRatio = 1280f / 720f;

	public static void AdjustScreenRatio(Camera[] cameras)
	{
		// Unity never leaves a serialized array null; one the player's scene did not fill counts as empty
		if (cameras == null)
			return;

		float scale = ((float)Screen.width / Screen.height) / DesignRatio;
		Rect rect = scale < 1f
			? new Rect(0f, (1f - scale) / 2f, 1f, scale)
			: new Rect((1f - 1f / scale) / 2f, 0f, 1f / scale, 1f);

		foreach (Camera camera in cameras)
			camera.rect = rect;
	}
}
