// Stand-in for the quadratic Bezier curve helper used by CurveGizmo: Set takes the start, control and end points;
// OnDrawGizmos is the editor's curve drawing, which a player never draws, so it draws nothing here.
using UnityEngine;

public class Bezier3
{
	private Vector3 m_start;
	private Vector3 m_control;
	private Vector3 m_end;

	public void Set(Vector3 start, Vector3 control, Vector3 end)
	{
		m_start = start;
		m_control = control;
		m_end = end;
	}

	public void OnDrawGizmos()
	{
	}
}
