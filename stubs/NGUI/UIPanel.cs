// Stands in for NGUI's UIPanel and UIRoot: a panel keeps its depth, alpha and clipping region (offset, region and
// its corners in the world, from its transform); UIRoot marks the top of a UI tree. Nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	public OnClippingMoved onClipMove;

	[SerializeField] float m_alpha = 1f;
	[SerializeField] Vector2 m_clipOffset;

	[field: SerializeField] public int depth { get; set; }

	// x, y: center; z, w: size.
	[field: SerializeField] public Vector4 baseClipRegion { get; set; }

	public override float alpha
	{
		get { return m_alpha; }
		set { m_alpha = Mathf.Clamp01(value); }
	}

	public Vector2 clipOffset
	{
		get { return m_clipOffset; }
		set
		{
			if (m_clipOffset != value)
			{
				m_clipOffset = value;
				if (onClipMove != null)
					onClipMove(this);
			}
		}
	}

	public Vector4 finalClipRegion
	{
		get
		{
			Vector4 cr = baseClipRegion;
			return new Vector4(cr.x + m_clipOffset.x, cr.y + m_clipOffset.y, cr.z, cr.w);
		}
	}

	// Bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - 0.5f * cr.z;
			float y0 = cr.y - 0.5f * cr.w;
			float x1 = x0 + cr.z;
			float y1 = y0 + cr.w;
			Transform t = transform;
			return new Vector3[]
			{
				t.TransformPoint(new Vector3(x0, y0, 0f)),
				t.TransformPoint(new Vector3(x0, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y0, 0f)),
			};
		}
	}
}

public class UIRoot : MonoBehaviour
{
}
