/*
 * Each frame, shows or hides each child indicator line, pairing child i with timeline touch i and
 * placing it at that touch's track.
 */
using UnityEngine;

public class IndigatorLinesObject : MonoBehaviour {
	private IndigatorLineObject[] m_indigatorLineObject;
	
	void Awake() {
		m_indigatorLineObject = (IndigatorLineObject[])GetComponentsInChildren<IndigatorLineObject>();
	}
	
	// Update is called once per frame
	void Update () {
		int lineCount = m_indigatorLineObject.Length;
		for(int i = 0; i < lineCount; ++i) {
			float touchTrack = 0f;
			// While no timeline exists, nothing is changed, so the lines keep their last state.
			if(TimeLine.Instance != null) {
				if(TimeLine.Instance.TryGetTouch(i, out touchTrack)) {
					m_indigatorLineObject[i].Play(touchTrack);
				}
				else {
					m_indigatorLineObject[i].Stop();
				}
			}
		}
	}
}
