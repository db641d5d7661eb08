using UnityEngine;

/// <summary>
/// 화면이 기준 비율(16:9)보다 좁으면 직교 카메라가 보는 높이를 늘려 기준 폭이 다 보이게 한다.
/// </summary>
public static class CameraAdjust
{
	const float TARGET_RATIO = 16f / 9f;

	public static void AdjustScreenRatio(Camera[] cameras)
	{
		if (cameras == null || Screen.height == 0)
			return;

		float ratio = (float)Screen.width / Screen.height;
		if (ratio >= TARGET_RATIO)
			return;

		for (int i = 0; i < cameras.Length; ++i)
		{
			if (cameras[i] != null && cameras[i].orthographic)
			{
				cameras[i].orthographicSize *= TARGET_RATIO / ratio;
			}
		}
	}
}
