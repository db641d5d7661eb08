/*
 * Wraps the attached camera's transform and orthographic size so callers can reset the camera or
 * tween it by a relative offset with iTween.
 */
using UnityEngine;

public class CamControl : MonoBehaviour {

	Transform cachedTransform;
	GameObject cachedGameObject;
	Camera cam;
	public Transform transCamEnv;
	public float ZoomValue { get { return cam.orthographicSize; } }

	public Vector3 Position
	{
		get
		{
			return cachedTransform.localPosition;
		}
	}

	void Awake()
	{
		cam = GetComponent<Camera>();
		cachedTransform = transform;
		cachedGameObject = gameObject;
	}

	/// <summary>
	/// 리셋
	/// </summary>
	public void Reset()
	{
		// Stopping running tweens first keeps an unfinished MoveBy from dragging the camera away
		// from zero after the reset.
		iTween.Stop(cachedGameObject);
		cachedTransform.localPosition = Vector3.zero;
		cam.orthographicSize = 1f;
	}

	/// <summary>
	/// 상대좌표 이동
	/// </summary>
	public void MoveBy(float x, float y, float move_time)
	{
		Vector3 camPosition = cachedTransform.localPosition;

		// The target is taken from the current local position, so x = 2 from local x = 3 tweens
		// toward 5 over move_time seconds.
		iTween.MoveUpdate(cachedGameObject, iTween.Hash("x", camPosition.x + x, "y", camPosition.y + y, "islocal", true, "time", move_time));
	}
}
