// Stands in for NGUI's UIRect (the base of widgets and panels): alpha and anchors kept as state; nothing is laid
// out on a screen.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();

	public abstract float alpha { get; set; }

	// Anchors place the rect against its target on the screen; with nothing drawn there is nothing to place.
	public void UpdateAnchors()
	{
	}
}
