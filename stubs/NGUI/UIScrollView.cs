// Stands in for NGUI's UIScrollView, UICenterOnChild and UIGrid. The scroll view moves its content the NGUI way (the
// panel's transform one way, its clip offset the other) on Scroll, ResetPosition and Recenter; there is no touch
// drag, momentum or spring. UIGrid keeps its children and places them in cells on Reposition.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public bool restrictWithinPanel = true;

	UIPanel m_panel;
	Vector3 m_startPosition;

	public UIPanel panel
	{
		get
		{
			Cache();
			return m_panel;
		}
	}

	// The content's first place is where it starts.
	void Cache()
	{
		if (m_panel != null)
			return;

		m_panel = GetComponent<UIPanel>();
		m_startPosition = transform.localPosition;
	}

	void Awake()
	{
		Cache();
	}

	public void MoveRelative(Vector3 relative)
	{
		UIPanel p = panel;
		transform.localPosition = transform.localPosition + relative;
		p.clipOffset = p.clipOffset - new Vector2(relative.x, relative.y);
	}

	public void ResetPosition()
	{
		Cache();
		MoveRelative(m_startPosition - transform.localPosition);
	}

	public void Scroll(float delta)
	{
		if (movement == Movement.Horizontal)
			MoveRelative(new Vector3(delta, 0f, 0f));
		else
			MoveRelative(new Vector3(0f, delta, 0f));
	}

	// Touch dragging and its momentum need a pointer; typed input clicks, it does not drag.
	public void Press(bool pressed)
	{
	}

	public void Drag()
	{
	}

	public void Stop()
	{
	}
}

public class UICenterOnChild : MonoBehaviour
{
	// Brings the child nearest to the panel's center into the center.
	public void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		Transform panelTrans = sv.panel.transform;
		Vector3[] corners = sv.panel.worldCorners;
		Vector3 center = (corners[0] + corners[2]) * 0.5f;

		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy)
				continue;
			float distance = (t.position - center).sqrMagnitude;
			if (distance < min)
			{
				min = distance;
				closest = t;
			}
		}
		if (closest == null)
			return;

		Vector3 offset = panelTrans.InverseTransformPoint(closest.position) - panelTrans.InverseTransformPoint(center);
		if (sv.movement == UIScrollView.Movement.Horizontal)
			offset.y = 0f;
		else if (sv.movement == UIScrollView.Movement.Vertical)
			offset.x = 0f;
		offset.z = 0f;
		sv.MoveRelative(-offset);
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow;

	public static int SortHorizontal(Transform a, Transform b)
	{
		return a.localPosition.x.CompareTo(b.localPosition.x);
	}

	public static int SortVertical(Transform a, Transform b)
	{
		return b.localPosition.y.CompareTo(a.localPosition.y);
	}

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
			Reposition();
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
				list.Add(t);
		}
		return list;
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		int x = 0;
		int y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, z) :
				new Vector3(cellWidth * y, -cellHeight * x, z);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
