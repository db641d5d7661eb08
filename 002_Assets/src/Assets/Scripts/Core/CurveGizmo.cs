using UnityEngine;

public class CurveGizmo : MonoBehaviour {

	public GameObject	endPoint;
	private Vector3		vStartPos = Vector3.zero;
	private	Bezier3     bezier3 = new Bezier3();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(endPoint)
		{
			// vStartPos is never reassigned, so the curve always starts at the world origin.
			bezier3.Set(vStartPos, gameObject.transform.position, endPoint.transform.position);
		}
	}
	void OnDrawGizmos() {

		if(endPoint)
			bezier3.OnDrawGizmos();
	}
}
