// Stand-in for the quadratic Bezier curve helper used by CurveGizmo: Set takes the start, control and end points;
// OnDrawGizmos is the editor's curve drawing, which a player never draws, so it draws nothing here.
using UnityEngine;

public class Bezier3
{
	public Vector3 start;
	public Vector3 control;
	public Vector3 end;

	public void Set(Vector3 start, Vector3 control, Vector3 end)
	{
		this.start = start;
		this.control = control;
		this.end = end;
	}

	public void OnDrawGizmos()
	{
	}
}
