/*
 * Moves this object to the position and rotation the timeline gives for a touch track value and
 * shows it; Stop hides it.
 */
using UnityEngine;

public class IndigatorObject : MonoBehaviourObject {
	public void Play(float touchTrack) {
		Vector3 position;
		Quaternion rotation;
		TimeLine.Instance.TrackToPositionAndRotation(touchTrack, out position, out rotation);
		_localPosition = position;
		_localRotation = rotation;
		SetActive(true);
	}
	
	public void Stop() {
		SetActive(false);
	}
}
