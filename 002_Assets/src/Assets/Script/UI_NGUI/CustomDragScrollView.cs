using UnityEngine;

/// <summary>
/// Attaching this script to a child of a draggable object allows the user to drag the parent object by pressing on this child.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Custom Drag Scroll View")]
public class CustomDragScrollView : MonoBehaviour
{
	/// <summary>
	/// Reference to the ScrollView that will be dragged by the script.
	/// </summary>

	public UIScrollView scrollView;
    public bool isOnlyCheckDrag = false;
    public UICenterOnChild centerChild;

    [SerializeField][UnityEngine.HideInInspector]
    UIScrollView draggablePanel;    // backwards compatability

	Transform mTrans;
	UIScrollView mScroll;
	bool mAutoFind = false;
	bool mStarted = false;

	/// <summary>
	/// Automatically find the scroll view if possible.
	/// </summary>

	void OnEnable()
	{
		// Cached before FindScrollView can run; FindInParents starts its search from mTrans.
		mTrans = transform;

		// Legacy functionality
		if (scrollView == null && draggablePanel != null)
		{
			scrollView = draggablePanel;
			draggablePanel = null;
		}

		// Before Start has run, the lookup is left to Start. On later enables it runs again if the
		// view was auto-found, since the parent may have changed while disabled.
		if (mStarted)
		{
			if (mAutoFind || mScroll == null) FindScrollView();
		}
	}

	/// <summary>
	/// Find the scroll view to work with.
	/// </summary>

	void Start()
	{
		mStarted = true;
		FindScrollView();
	}

	/// <summary>
	/// Find the scroll view.
	/// </summary>

	void FindScrollView()
	{
		// If the scroll view is on a parent, don't try to remember it (as we want it to be dynamic in case of re-parenting)
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(mTrans);

		// mAutoFind is true when the view is, or equals, the one found in the parents. Only then
		// is it looked up again after a release.
		if (scrollView == null)
		{
			scrollView = sv;
			mAutoFind = true;
		}
		else if (scrollView == sv)
		{
			mAutoFind = true;
		}
		mScroll = scrollView;
	}

	/// <summary>
	/// Pass the press state on to the scroll view.
	/// </summary>

	void OnPress (bool pressed)
	{
		// If scrollView was reassigned from outside since the last lookup, the new one is kept and
		// auto-finding stops.
		if (mAutoFind && mScroll != scrollView)
		{
			mScroll = scrollView;
			mAutoFind = false;
		}

		if (scrollView && enabled && NGUITools.GetActive(gameObject))
		{
			scrollView.Press(pressed);

			// Looked up again on release, so re-parenting during a drag takes effect on the next
			// press.
			if (!pressed && mAutoFind)
			{
				scrollView = NGUITools.FindInParents<UIScrollView>(mTrans);
				mScroll = scrollView;
			}
		}
        // Recentring happens on every release while isOnlyCheckDrag is set, even when scrollView
        // is null.
        if( isOnlyCheckDrag && centerChild != null && pressed == false )
        {
            centerChild.Recenter();
        }
    }

	/// <summary>
	/// Drag the object along the plane.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
		if (scrollView && NGUITools.GetActive(this)) scrollView.Drag();
	}

	/// <summary>
	/// If the object should support the scroll wheel, do it.
	/// </summary>

	void OnScroll (float delta)
	{
		if (scrollView && NGUITools.GetActive(this)) scrollView.Scroll(delta);
	}
}
