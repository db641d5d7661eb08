/*
 * Recycles a fixed pool of child items in an NGUI scroll view, mapping each child's position
 * straight to a data index by dividing by itemSize. Start runs Awaken, which lays the children out
 * itemSize apart and hooks OnMove to the panel's onClipMove, so scrolling runs WrapContent.
 * WrapContent jumps children that drift more than half the pool's length from the view center to
 * the other end and refreshes them through UpdateItem. ResetContents and RefreshContents take no
 * count and read maxIndex as the caller left it. SetCenter also moves the panel so the chosen item
 * sits in the middle of the view.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("GALNEVEX/UTIL/Custom Wrap Content")]
public class CustomUIWrapTableContent : MonoBehaviour
{
    /// <summary>
    /// Spacing between items; GetRealIndex divides positions by it, so with 100 a child at 300 maps
    /// to index 3.
    /// </summary>
    public int itemSize = 100;
    /// <summary>
    /// When set, WrapContent shows only children inside the clip area widened by one itemSize on
    /// each side; this culling looks at position only, not at the data index.
    /// </summary>
    public bool cullContent = true;
    
    //루핑처리 시 데이터 인덱스의 최소 최대
    [HideInInspector]
    public int minIndex;
    /// <summary>
    /// Only OnValidate changes it here, so callers assign it before ResetContents or
    /// RefreshContents use it.
    /// </summary>
    [HideInInspector]
    public int maxIndex;

    /// <summary>
    /// wrapIndex is the child's slot in mChildren; realIndex is the data index from its position.
    /// </summary>
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
    [HideInInspector]
    public OnInitializeItem onInitializeItem;

    //루핑 사용
    public bool IsLoop;

    /// <summary>
    /// Forces WrapContent to refresh every child; the re-layout methods raise it around their
    /// WrapContent call.
    /// </summary>
    bool mFirstTime = true;
    List<Transform> mChildren = new List<Transform>();
    Transform mTrans;
    UIPanel mPanel;
    UIScrollView mScroll;
    bool mHorizontal;

    /// <summary>
    /// Child count captured once in Awaken, inactive children included; it fixes WrapContent's jump
    /// distance.
    /// </summary>
    int mOriginalCount;

    protected virtual void Start() { Awaken(true); }

    protected virtual void OnMove(UIPanel panel) { WrapContent(); }

    [ContextMenu("Sort Based on Scroll Movement")]
    public void SortBasedOnScrollMovement()
    {
        // Leaves the children untouched when there is no scroll view or it is not locked to a
        // single axis.
        if (!CacheScrollView()) 
            return;

        mChildren.Clear();
        
        for (int i = 0; i < mTrans.childCount; ++i)
            mChildren.Add(mTrans.GetChild(i));

        //재정렬을 해줌
        if (mHorizontal) 
            mChildren.Sort(UIGrid.SortHorizontal);
        else
            mChildren.Sort(UIGrid.SortVertical);

        ResetChildPositions();
    }

    /// <summary>
    /// Needs a UIPanel among the parents; returns false when the panel lacks a UIScrollView or
    /// moves on neither single axis.
    /// </summary>
    protected bool CacheScrollView()
    {
        mTrans = transform;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel.GetComponent<UIScrollView>();

        if (mScroll == null) 
            return false;

        if (mScroll.movement == UIScrollView.Movement.Horizontal) 
            mHorizontal = true;
        else if (mScroll.movement == UIScrollView.Movement.Vertical) 
            mHorizontal = false;
        else return false;

        return true;
    }

    void ResetChildPositions()
    {
        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            // Child i goes to i*itemSize on x, or -i*itemSize on y.
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }

    void Awaken(bool is_first)
    {
        // The body runs only once, because CacheScrollView sets mPanel; an early Awaken(false)
        // from ResetContents or SetCenter means Start later skips the sort.
        if (mPanel != null) 
            return;

        mOriginalCount = transform.childCount;

        CacheScrollView();

        if (is_first)
        {
            SortBasedOnScrollMovement();
            WrapContent();

            mFirstTime = false;
        }
        else
        {
            if (mChildren.Count == 0)
            {
                for (int i = 0; i < mTrans.childCount; ++i)
                {
                    Transform t = mTrans.GetChild(i);
                    mChildren.Add(t);
                }
            }
        }
        if (mScroll != null)
            mScroll.GetComponent<UIPanel>().onClipMove = OnMove;
    }

    public void SetLoop(bool is_loop)
    {
        IsLoop = is_loop;
    }

    /// <summary>
    /// With IsLoop off, children past maxIndex are hidden, so maxIndex 2 with 8 children keeps 0 to
    /// 2 active. The scroll view is then reset before wrapping.
    /// </summary>
    public void ResetContents()
    {
        if (mPanel == null)
            Awaken(false);

        mFirstTime = true;

        mChildren.Clear();

        for (int i = 0; i < mTrans.childCount; ++i)
        {
            Transform t = mTrans.GetChild(i);
            if (!IsLoop && i > maxIndex)
            {
                t.gameObject.SetActive(false);
            }
            else
            {
                t.gameObject.SetActive(true);
                mChildren.Add(t);
            }
        }

        ResetChildPositions();

        mScroll.ResetPosition();
        WrapContent();

        mFirstTime = false;
    }

    public void RefreshContents()
    {
        mFirstTime = true;

        // Non-looping only: active children now mapped past maxIndex shift the run back. For
        // example, indices 4..7 with maxIndex 5 give two overflows and a start of 2, so they are
        // relaid as 2..5.
        if (!IsLoop)
        {
            int idx_count = 0;
            int idx_min = int.MaxValue;
            for (int i = 0, imax = mTrans.childCount; i < imax; ++i)
            {
                Transform t = mTrans.GetChild(i);
                if (!t.gameObject.activeSelf)
                    continue;

                int idx = GetRealIndex(t.localPosition);
                idx_min = Mathf.Min(idx_min, idx);
                if (idx > maxIndex)
                    idx_count++;
            }

            if (idx_count > 0)
            {
                bool restrict = false;
                int idx = idx_min - idx_count;
                // While the start index would be negative, children are dropped from the front,
                // each raising it by one and enabling restriction.
                while (idx < 0 && mChildren.Count > 0)
                {
                    mChildren[0].gameObject.SetActive(false);
                    mChildren.RemoveAt(0);

                    idx++;
                    restrict = true;
                }

                if (!mScroll.restrictWithinPanel)
                    mScroll.restrictWithinPanel = restrict;

                for (int i = 0, imax = mChildren.Count; i < imax; ++i)
                    mChildren[i].localPosition = mHorizontal ? new Vector3((i + idx) * itemSize, 0f, 0f) : new Vector3(0f, -((i + idx) * itemSize), 0f);

                mScroll.Press(false);
            }
        }

        WrapContent();
        mFirstTime = false;
    }

    //센터 세팅 하기
    public GameObject SetCenter(int data_index)
    {
        if (mPanel == null)
            Awaken(false);

        // center_idx is the middle slot (7 children give 3), and idx is chosen so that slot lands
        // at data_index: with data_index 10 the children take 7..13.
        int center_idx = mChildren.Count / 2;
        int idx = data_index - center_idx;

        mFirstTime = true;

        mScroll.ResetPosition();
        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3((i + idx) * itemSize, 0f, 0f) : new Vector3(0f, -(i + idx) * itemSize, 0f);
        }

        // Finds where the center child sits relative to the panel's view midpoint, then moves the
        // panel by the opposite amount and sets clipOffset to match, which brings that child to
        // the middle.
        Transform panelTrans = mPanel.transform;
        Vector3 rel, localOffset, localCursor, worldOffset;

        Vector3[] corners = mPanel.worldCorners;
        {
            rel = (corners[2] + corners[0]) * 0.5f;
        }

        localCursor = panelTrans.InverseTransformPoint((mChildren[center_idx].position) - mTrans.position);
        localOffset = panelTrans.InverseTransformPoint(rel);

        worldOffset = (localCursor - localOffset);
        panelTrans.localPosition = -worldOffset;

        Vector2 clipOffset = mPanel.clipOffset;
        // When the clip offset already matches within 0.001, it is left unchanged and WrapContent
        // is called directly to refresh the items.
        if (Mathf.Abs(clipOffset.x - worldOffset.x) > 0.001f || Mathf.Abs(clipOffset.y - worldOffset.y) > 0.001f)
        {
            clipOffset.x = worldOffset.x;
            clipOffset.y = worldOffset.y;
            mPanel.clipOffset = clipOffset;
        }
        else
        {
            WrapContent();
        }

        // Forces the panel's Update so its corners reflect the new position; the same alignment is
        // then computed once more.
        mPanel.SendMessage("Update");

        corners = mPanel.worldCorners;
        {
            rel = (corners[2] + corners[0]) * 0.5f;
        }

        localCursor = panelTrans.InverseTransformPoint((mChildren[center_idx].position) - mTrans.position);
        localOffset = panelTrans.InverseTransformPoint(rel);

        worldOffset = (localCursor - localOffset);

        clipOffset = mPanel.clipOffset;
        if (Mathf.Abs(clipOffset.x - worldOffset.x) > 0.001f || Mathf.Abs(clipOffset.y - worldOffset.y) > 0.001f)
        {
            clipOffset.x = worldOffset.x;
            clipOffset.y = worldOffset.y;
            mPanel.clipOffset = clipOffset;
        }
        else
        {
            WrapContent();
        }

        mFirstTime = false;
        return mChildren[center_idx].gameObject;
    }

    //실제 데이터 인덱스 가져오기
    int GetRealIndex(Vector3 pos)
    {
        // The index is position divided by itemSize and rounded: y -300 at 100 gives -3, flipped
        // to 3 for top pivots; x 300 gives 3, flipped for right-side pivots.
        int realIndex = 0;

        if (mScroll.movement == UIScrollView.Movement.Vertical)
        {
            realIndex = Mathf.RoundToInt(pos.y / itemSize);
            if (mScroll.contentPivot == UIWidget.Pivot.TopLeft ||
                mScroll.contentPivot == UIWidget.Pivot.Top ||
                mScroll.contentPivot == UIWidget.Pivot.TopRight)
            {
                realIndex = -realIndex;
            }
        }
        else//(UIScrollView.Movement.Horizontal)
        {
            realIndex = Mathf.RoundToInt(pos.x / itemSize);
            if (mScroll.contentPivot == UIWidget.Pivot.BottomRight ||
                mScroll.contentPivot == UIWidget.Pivot.Right ||
                mScroll.contentPivot == UIWidget.Pivot.TopRight)
            {
                realIndex = -realIndex;
            }
        }

        return realIndex;
    }

    bool IsInIndexRange(int index)
    {
        // A looping list accepts every index; otherwise it must lie within minIndex..maxIndex
        // inclusive.
        if (IsLoop)
            return true;

        if (minIndex <= index && index <= maxIndex)
            return true;

        return false;
    }

    bool CheckItem(Transform t, Vector3 next_pos, int index, ref bool is_update_item)
    {
        // Moves t only when next_pos maps to an allowed index; a rejected child is still refreshed
        // if its current index is allowed.
        int idx = GetRealIndex(next_pos);
        if (IsInIndexRange(idx))
        {
            t.localPosition = next_pos;

            is_update_item = true;

            return true;
        }
        else
        {
            idx = GetRealIndex(t.localPosition);
            if (IsInIndexRange(idx))
                is_update_item = true;
        }
        return false;
    }

    /// <summary>
    /// With 8 children at itemSize 100, range is 400 and ext2 800, so a child 450 behind the view
    /// center jumps to 350 ahead of it.
    /// </summary>
    void WrapContent()
    {
        //범위 구하기
        float range = itemSize * mOriginalCount * 0.5f;
        //패널의 월드코너 구하기
        Vector3[] corners = mPanel.worldCorners;

        //패널 코너의 월드 좌표를 랩컨텐츠 로컬 좌표로 변경한다.
        for (int i = 0; i < 4; ++i)
        {
            Vector3 v = corners[i];
            v = mTrans.InverseTransformPoint(v);
            corners[i] = v;
        }

        //중간 좌표 로컬 가져오기
        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
        bool allWithinRange = true;
        float ext2 = range * 2f;
        bool needItemUpdate;

        if (mHorizontal)
        {
            // Visible bounds in local space, widened by one itemSize on each side.
            float min = corners[0].x - itemSize;
            float max = corners[2].x + itemSize;
            //아이템 갯수 문앞갯수 비교 후 루핑
            for (int i = 0, imax = mChildren.Count; i < imax; ++i)
            {
                Transform t = mChildren[i];

                float distance = t.localPosition.x - center.x;
                needItemUpdate = false;

                //텔레포트 처리
                if (distance < -(range))
                {
                    // Jumps forward by the full pool length, subject to CheckItem's range test;
                    // the next branch jumps backward.
                    Vector3 pos = t.localPosition;
                    pos.x += ext2;
                    distance = pos.x - center.x;
                    allWithinRange = CheckItem(t, pos, i, ref needItemUpdate);
                }
                else if (distance > range)
                {
                    Vector3 pos = t.localPosition;
                    pos.x -= ext2;
                    distance = pos.x - center.x;
                    allWithinRange = CheckItem(t, pos, i, ref needItemUpdate);
                }

                if (cullContent)
                {
                    // Offsets the distance by the clip offset and base clip region, minus this
                    // object's position, before the bounds test; pressed children keep their
                    // state.
                    distance += mPanel.clipOffset.x + mPanel.baseClipRegion.x - mTrans.localPosition.x;
                    if (!UICamera.IsPressed(t.gameObject))
                        NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                }

                // Only children that jumped, or all of them on a forced refresh, reach UpdateItem.
                if (needItemUpdate || mFirstTime)
                {
                    UpdateItem(t, i);
                }
            }
        }
        else
        {
            // The same steps on the y axis for vertical lists.
            float min = corners[0].y - itemSize;
            float max = corners[2].y + itemSize;
            for (int i = 0, imax = mChildren.Count; i < imax; ++i)
            {
                Transform t = mChildren[i];
                float distance = t.localPosition.y - center.y;
                needItemUpdate = false;

                if (distance < -range)
                {
                    Vector3 pos = t.localPosition;
                    pos.y += ext2;
                    distance = pos.y - center.y;
                    allWithinRange = CheckItem(t, pos, i, ref needItemUpdate);
                }
                else if (distance > range)
                {
                    Vector3 pos = t.localPosition;
                    pos.y -= ext2;
                    distance = pos.y - center.y;
                    allWithinRange = CheckItem(t, pos, i, ref needItemUpdate);
                }

                if (cullContent)
                {
                    distance += mPanel.clipOffset.y + mPanel.baseClipRegion.y - mTrans.localPosition.y;
                    if (!UICamera.IsPressed(t.gameObject))
                        NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                }

                if (needItemUpdate || mFirstTime)
                {
                    UpdateItem(t, i);
                }
            }
        }

        // Restriction is enabled after every wrap.
        mScroll.restrictWithinPanel = true;
    }

    void OnValidate()
    {
        // Keeps maxIndex at least minIndex after Inspector edits.
        if (maxIndex < minIndex)
            maxIndex = minIndex;

        if (minIndex > maxIndex)
            maxIndex = minIndex;
    }

    /// <summary>
    /// Does nothing without a callback. Outside a loop, only indices above maxIndex hide the child;
    /// negative indices are still named and passed on.
    /// </summary>
    protected virtual void UpdateItem(Transform item, int index)
    {
        if (null != onInitializeItem)
        {
            int realIndex = GetRealIndex(item.localPosition);
            if (!IsLoop && realIndex > maxIndex)
            {
                NGUITools.SetActive(item.gameObject, false, false);
            }
            else
            {
                item.name = realIndex.ToString();
                onInitializeItem(item.gameObject, index, realIndex);
            }
        }
    }
}
