/*
 * Scales its transform uniformly by comparing the screen's height-to-width ratio with 720/1280.
 * The scale is recomputed only when the screen size changes. isSizeUp allows growing and
 * isSizeDown allows shrinking; otherwise the multiplier is held at 1. The unscaled size is
 * captured from the transform the first time it is needed.
 */
using UnityEngine;

public class AutoResizer : MonoBehaviourObject
{
	public const float DEFAULT_SCREEN_WIDTH = 1280;
	public const float DEFAULT_SCREEN_HEIGHT = 720;

	public bool isSizeUp;
	public bool isSizeDown;

	private int m_screenWidth;
	private int m_screenHeight;

	private Vector3 m_defaultScale = Vector3.zero;
	
	void Update()
	{
		// Zero sizes are skipped to avoid dividing by zero. The sizes are stored after resizing,
		// so the work runs once per change, and it always runs on the first valid frame because
		// the fields start at 0.
		if(Screen.width > 0 && Screen.height > 0)
		{
			if(m_screenWidth != Screen.width || m_screenHeight != Screen.height)
			{
				UpdateSize();
				m_screenWidth = Screen.width;
				m_screenHeight = Screen.height;
			}
		}
	}
	
	private void UpdateSize()
	{
		float currentAspectRatio = Screen.height / (float)Screen.width;
		const float defaultAspectRatio = DEFAULT_SCREEN_HEIGHT / DEFAULT_SCREEN_WIDTH;
		
		// E.g. at 1024x768 the ratio is 0.75 / 0.5625 ≈ 1.333, so the object grows by a third when
		// isSizeUp is set; at 1920x1080 the multiplier is 1.
		float sizeMultiply = currentAspectRatio / defaultAspectRatio;

		if(sizeMultiply > 1 && ! isSizeUp)
		{
			sizeMultiply = 1;
		}

		if(sizeMultiply < 1 && ! isSizeDown)
		{
			sizeMultiply = 1;
		}

		Vector3 scale = DefaultScale;
		scale.x *= sizeMultiply;
		scale.y *= sizeMultiply;
		scale.z *= sizeMultiply;
		
		_transform.localScale = scale;
	}
	 
	private Vector3 DefaultScale
	{
		get
		{
			// Zero marks the scale as not yet captured, so a transform whose own scale is zero is
			// read again on each call.
			if(m_defaultScale == Vector3.zero)
			{
				m_defaultScale = _transform.localScale;
			}
			return m_defaultScale;
		}
	}
}
