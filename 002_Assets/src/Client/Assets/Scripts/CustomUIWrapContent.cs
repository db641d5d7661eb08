/*
 * Recycles a fixed pool of child items inside an NGUI scroll view so they can show a longer or
 * looping data list. Start runs Awaken, which caches the panel and scroll view and lays the
 * children out itemSize apart along the scroll axis. It also hooks OnMove to the panel's
 * onClipMove, so every clip move runs WrapContent. WrapContent jumps any child that drifts more
 * than half the pool's length from the view center to the other end, culls it against the visible
 * area, and hands it to UpdateItem. UpdateItem turns the child's position into a data index
 * through GetRealIndex and calls onInitializeItem. ResetContents, RefreshContents and SetCenter
 * re-lay the pool and raise mFirstTime around their WrapContent call so every child is refreshed.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("GALNEVEX/UTIL/Custom Wrap Content")]
public class CustomUIWrapContent : MonoBehaviour
{
    /// <summary>
    /// Spacing in local units between neighbouring items; GetRealIndex divides positions by it, so
    /// it must not be zero.
    /// </summary>
    public int itemSize = 100;
    /// <summary>
    /// When set, WrapContent deactivates children outside the clip area (widened by one itemSize on
    /// each side) and, unless looping, those whose data index falls outside 0 to maxIndex.
    /// </summary>
    public bool cullContent = true;

    //루핑처리 시 데이터 인덱스의 최소 최대
    [HideInInspector]
    public int minIndex;
    /// <summary>
    /// Last valid data index; ResetContents, RefreshContents and SetCenter set it to their count
    /// minus one, and it bounds IsInIndexRange and culling while IsLoop is off.
    /// </summary>
    [HideInInspector]
    public int maxIndex;

    /// <summary>
    /// wrapIndex is the child's slot in mChildren; realIndex is the data index derived from its
    /// position.
    /// </summary>
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
    [HideInInspector]
    public OnInitializeItem onInitializeItem;

    //루핑 사용
    public bool IsLoop;

    /// <summary>
    /// While true, WrapContent refreshes every child through UpdateItem instead of only those that
    /// jumped; the re-layout methods raise it just around their WrapContent call.
    /// </summary>
    bool mFirstTime = true;
    /// <summary>
    /// Pooled item transforms in layout order; only these are positioned, culled and refreshed.
    /// </summary>
    List<Transform> mChildren = new List<Transform>();
    Transform mTrans;
    UIPanel mPanel;
    UIScrollView mScroll;
    bool mHorizontal;
    /// <summary>
    /// Parent of the pooled children; its local position is added in GetRealIndex and GetCenterItem
    /// so indices follow the content's own offset.
    /// </summary>
    Transform mTransWrapContent;

    /// <summary>
    /// Data index last centered by SetCenter; -1 means none, and GetRealIndex then adds no center
    /// term.
    /// </summary>
    int mCenterIndex = -1;
    int mSelectedIndex;
    /// <summary>
    /// Child count captured once in Awaken, inactive children included; WrapContent's jump distance
    /// stays based on it even after ResetContents hides some children.
    /// </summary>
    int mOriginalCount;

    /// <summary>
    /// Scroll-axis clip value captured by SetCenter, added to each child's position there and
    /// subtracted again in GetRealIndex.
    /// </summary>
    float mAddOffsetValue;
    /// <summary>
    /// Panel clip offset and scroll view position saved by the first Awaken and restored by
    /// ResetPosition.
    /// </summary>
    Vector2 mDefaultClipOffset;
    Vector3 mDefaultPos;

    protected virtual void Start() { Awaken(true); }

    /// <summary>
    /// Registered as the panel's onClipMove in Awaken, so scrolling drives wrapping.
    /// </summary>
    protected virtual void OnMove(UIPanel panel) { WrapContent(); }

    [ContextMenu("Sort Based on Scroll Movement")]
    public void SortBasedOnScrollMovement()
    {
        // Leaves the children untouched when there is no scroll view or it does not move on a
        // single axis.
        if (!CacheScrollView()) 
            return;

        mChildren.Clear();
        
        for (int i = 0; i < mTrans.childCount; ++i)
            mChildren.Add(mTrans.GetChild(i));

        if(0 < mChildren.Count)
            mTransWrapContent = mChildren[0].parent;

        //재정렬을 해줌
        if (mHorizontal) 
            mChildren.Sort(UIGrid.SortHorizontal);
        else
            mChildren.Sort(UIGrid.SortVertical);
        ResetChildPositions();
    }

    /// <summary>
    /// Needs a UIPanel among the parents; returns false when that panel has no UIScrollView or
    /// moves on neither single axis, leaving mHorizontal as it was.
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
            // Child i goes to i*itemSize on x, or -i*itemSize on y, so with itemSize 100 the third
            // child sits at x 200 or y -200.
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }

    void Awaken(bool is_first)
    {
        // The body runs only once, because CacheScrollView sets mPanel. If ResetContents or
        // SetCenter called Awaken(false) before Start, the later Awaken(true) returns here and the
        // children are never sorted.
        if (mPanel != null) 
            return;

        // Taken before any children are hidden, so inactive children count toward the wrap range.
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
            // Without sorting, the children are taken in hierarchy order.
            if (mChildren.Count == 0)
            {
                for (int i = 0; i < mTrans.childCount; ++i)
                {
                    Transform t = mTrans.GetChild(i);
                    mChildren.Add(t);
                }
            }
        }

        if(0 < mChildren.Count)
            mTransWrapContent = mChildren[0].parent;

        if (mScroll != null)
            mScroll.GetComponent<UIPanel>().onClipMove = OnMove;

        // Anchors are updated first so the defaults recorded below include any anchor-driven
        // change.
        mPanel.UpdateAnchors();

        // 초기 상태 저장
        mDefaultClipOffset = mPanel.clipOffset;
        mDefaultPos = mScroll.gameObject.transform.localPosition;
    }

    public void SetLoop(bool is_loop)
    {
        IsLoop = is_loop;
    }

    public void ResetContents(int max_count)
    {
        if (mPanel == null)
            Awaken(false);

        // A max_count of 0 gives maxIndex -1, which hides every child unless looping.
        maxIndex = max_count - 1;

        mFirstTime = true;

        mChildren.Clear();

        for (int i = 0; i < mTrans.childCount; ++i)
        {
            Transform t = mTrans.GetChild(i);
            // With IsLoop off, only the first max_count children stay: 10 children and max_count 4
            // keep children 0 to 3 active and hide 4 to 9.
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

        if (0 < mChildren.Count)
            mTransWrapContent = mChildren[0].parent;
        ResetChildPositions();
        // Restores the saved scroll state after the re-layout so index 0 lines up with the panel's
        // starting view before wrapping.
        ResetPosition();
        WrapContent();
        
        mFirstTime = false;
    }

    private void ResetPosition()
    {
        mPanel.clipOffset = mDefaultClipOffset;
        mScroll.gameObject.transform.localPosition = mDefaultPos;

        // Stops any running scroll motion before NGUI's ResetPosition repositions the content.
        mScroll.Stop();
        mScroll.ResetPosition();
    }

    public void RefreshContents(int max_count)
    {
        mFirstTime = true;
        maxIndex = max_count - 1;

        // Only a non-looping list needs its run shifted; a looping one is just rewrapped.
        if (!IsLoop)
        {
            // Counts active children whose data index now lies past maxIndex and finds the lowest
            // index still shown.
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
                // The shown run is shifted back by the overflow. Children showing 5..9 with a new
                // count of 8 give maxIndex 7 and two overflows, so idx is 3 and they are relaid as
                // 3..7. With 0..4 and a count of 3, idx is -2, so two children are dropped from
                // the front and the remaining three take 0..2.
                int idx = idx_min - idx_count;
                while (idx < 0 && mChildren.Count > 0)
                {
                    mChildren[0].gameObject.SetActive(false);
                    mChildren.RemoveAt(0);

                    idx++;
                    restrict = true;
                }

                // Restriction is switched on here only if children were dropped.
                if (!mScroll.restrictWithinPanel)
                {
                    mScroll.restrictWithinPanel = restrict;
                }

                for (int i = 0, imax = mChildren.Count; i < imax; ++i)
                    mChildren[i].localPosition = mHorizontal ? new Vector3((i + idx) * itemSize, 0f, 0f) : new Vector3(0f, -((i + idx) * itemSize), 0f);

                mScroll.Press(false);
            }
        }

        WrapContent();
        mFirstTime = false;
    }

    public GameObject SetCenter(int max_count, int data_index, bool reset = true)
    {
        maxIndex = max_count - 1;

        return SetCenter(data_index, reset);
    }

    //센터 세팅 하기
    public GameObject SetCenter(int data_index, bool reset = true)
    {
        if (mPanel == null)
            Awaken(false);

        // Middle slot of the pool: 5 children give 2, 6 give 3.
        int center_idx = (int)(mChildren.Count * 0.5f);
        // Offsets the layout so the middle child gets data_index modulo the pool size; for 5
        // children and data_index 7 this is 2 - 2 = 0. The modulo needs at least one child.
        int idx = data_index % mChildren.Count - center_idx;

        // With reset off and the same index already centered, the layout is kept and only
        // rewrapped.
        if (!reset && mCenterIndex == data_index)
        {
            WrapContent();
            return mChildren[center_idx].gameObject;
        }

        mCenterIndex = data_index;

        mFirstTime = true;

        // Returns to the saved default scroll state first, so the clip value read below is the
        // default one.
        ResetPosition();

        if (mScroll.movement == UIScrollView.Movement.Vertical)
        {
            // Vertical lists take the clip offset's y, horizontal ones the final clip region's x.
            mAddOffsetValue = mPanel.clipOffset.y;
        }
        else if(mScroll.movement == UIScrollView.Movement.Horizontal)
        {
            mAddOffsetValue = mPanel.finalClipRegion.x;
        }
        else
        {
            mAddOffsetValue = 0.0f;
        }

        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            // Child i goes to (i + idx) * itemSize plus the captured clip value; on the vertical
            // axis the product is negated before the value is added.
            t.localPosition = mHorizontal ? new Vector3((i + idx) * itemSize + mAddOffsetValue, 0f, 0f) : new Vector3(0f, -(i + idx) * itemSize + mAddOffsetValue, 0f);
        }

        WrapContent();

        mFirstTime = false;
        // Returns the child in the middle slot of the pool.
        return mChildren[center_idx].gameObject;
    }

    //실제 데이터 인덱스 가져오기
    int GetRealIndex(Vector3 pos)
    {
        // The content parent's local position is added first so the index follows where the child
        // actually sits in the scroll view.
        int realIndex = 0;

        //프리팹 중심 좌표 + 진행한 거리(pos) + 가운데 위치한 인덱스를 위치거리로 환산 + 보정값
        pos += null != mTransWrapContent ? mTransWrapContent.localPosition : Vector3.zero;

        if (mScroll.movement == UIScrollView.Movement.Vertical)
        {
            // Index = round((y + mCenterIndex*itemSize - mAddOffsetValue) / itemSize), with the
            // center term left out while mCenterIndex is -1. With itemSize 100, no center and zero
            // offsets, y -300 gives -3, which the top-pivot check flips to 3.
            realIndex = Mathf.RoundToInt((pos.y + ((mCenterIndex == -1) ? 0 : mCenterIndex * itemSize) - mAddOffsetValue) / itemSize);
            if (mScroll.contentPivot == UIWidget.Pivot.TopLeft || 
                mScroll.contentPivot == UIWidget.Pivot.Top || 
                mScroll.contentPivot == UIWidget.Pivot.TopRight)
            {
                realIndex = -realIndex;
            }
        }
        else//(UIScrollView.Movement.Horizontal)
        {
            realIndex = Mathf.RoundToInt((pos.x + ((mCenterIndex == -1) ? 0 : mCenterIndex * itemSize) - mAddOffsetValue) / itemSize);
            // Right-side pivots flip the horizontal index the same way.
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
        // A looping list accepts any index; otherwise the index must lie within minIndex..maxIndex
        // inclusive.
        if (IsLoop)
            return true;

        if (minIndex <= index && index <= maxIndex)
            return true;

        return false;
    }

    bool CheckItem(Transform t, Vector3 next_pos, int index, ref bool is_update_item)
    {
        // Moves t to next_pos only if that spot maps to an allowed index, then returns true.
        // Otherwise t stays where it is but is still flagged for update when its current index is
        // allowed.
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
    /// range is half the pool's length (itemSize × mOriginalCount / 2) and ext2 the full length.
    /// With 6 children at itemSize 100, a child more than 300 from the view center jumps 600 to the
    /// other end, for example from 350 to -250.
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
            // Visible bounds in local space, widened by one itemSize on each side so items just
            // past the edge stay active.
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
                    // The child has fallen behind the view, so it is moved a full pool length
                    // ahead. CheckItem rejects the move when the new index is out of range in a
                    // non-looping list.
                    Vector3 pos = t.localPosition;
                    pos.x += ext2;
                    distance = pos.x - center.x;
                    allWithinRange = CheckItem(t, pos, i, ref needItemUpdate);
                }
                else if (distance > range)
                {
                    // The same jump in the other direction, for a child too far ahead.
                    Vector3 pos = t.localPosition;
                    pos.x -= ext2;
                    distance = pos.x - center.x;
                    allWithinRange = CheckItem(t, pos, i, ref needItemUpdate);
                }

                if (cullContent)
                {
                    // In a non-looping list, a child mapping below 0 or past maxIndex is hidden
                    // whatever its position.
                    int realIdx = GetRealIndex(t.localPosition);
                    if (!IsLoop && (realIdx > maxIndex || realIdx < 0))
                    {
                        NGUITools.SetActive(t.gameObject, false);
                    }
                    else
                    {
                        // Shifts the distance by the panel's clip offset and base clip region,
                        // minus this object's offset, before comparing with min and max.
                        distance += mPanel.clipOffset.x + mPanel.baseClipRegion.x - mTrans.localPosition.x;
                        // A pressed child keeps its current active state, so a drag or tap on it
                        // is not cut off.
                        if (!UICamera.IsPressed(t.gameObject))
                        {
                            NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                        }
                    }
                }

                // Refreshes the child when it jumped, when it is in range after a rejected jump,
                // or on a forced full refresh.
                UpdateItem(needItemUpdate || mFirstTime, t, i);
            }
        }
        else
        {
            // The vertical branch repeats the horizontal steps on the y axis.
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
                    int realIdx = GetRealIndex(t.localPosition);
                    if (!IsLoop && (realIdx > maxIndex || realIdx < 0))
                    {
                        NGUITools.SetActive(t.gameObject, false);
                    }
                    else
                    {
                        distance += mPanel.clipOffset.y + mPanel.baseClipRegion.y - mTrans.localPosition.y;
                        if (!UICamera.IsPressed(t.gameObject))
                        {
                            NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                        }
                    }
                }

                UpdateItem(needItemUpdate || mFirstTime, t, i);
            }
        }

        // Restriction is switched on after every wrap.
        mScroll.restrictWithinPanel = true;
    }

    void OnValidate()
    {
        // Keeps maxIndex from falling below minIndex when values change in the Inspector.
        if (maxIndex < minIndex)
            maxIndex = minIndex;

        if (minIndex > maxIndex)
            maxIndex = minIndex;
    }

    /// <summary>
    /// Picks the child whose axis position plus the content parent's offset is nearest the panel's
    /// clip offset. For other movement types child 0 is returned; with no children, the final
    /// access throws.
    /// </summary>
    public GameObject GetCenterItem()
    {
        int centerIndex = 0;
        float minValue = 999999.0f;

        for (int i = 0; i < mChildren.Count; i++)
        {
            if (mScroll.movement == UIScrollView.Movement.Horizontal)
            {
                if (Mathf.Abs(mChildren[i].localPosition.x + mTransWrapContent.localPosition.x - mPanel.clipOffset.x) < Mathf.Abs(minValue))
                {
                    minValue = Mathf.Abs(mChildren[i].localPosition.x + mTransWrapContent.localPosition.x - mPanel.clipOffset.x);
                    centerIndex = i;
                }
            }
            else if(mScroll.movement == UIScrollView.Movement.Vertical)
            {
                if (Mathf.Abs(mChildren[i].localPosition.y + mTransWrapContent.localPosition.y - mPanel.clipOffset.y) < Mathf.Abs(minValue))
                {
                    minValue = Mathf.Abs(mChildren[i].localPosition.y + mTransWrapContent.localPosition.y - mPanel.clipOffset.y);
                    centerIndex = i;
                }
            }
        }
        return mChildren[centerIndex].gameObject;
    }

    protected virtual void UpdateItem(bool isUpdate, Transform item, int index)
    {
        // Outside a loop, a child whose index is below 0 or past maxIndex is hidden and gets no
        // callback. Otherwise, when isUpdate is set, it is renamed to its index and passed to
        // onInitializeItem.
        int realIndex = GetRealIndex(item.localPosition);
        if (!IsLoop)
        {
            if (realIndex > maxIndex || realIndex < 0)
            {
                NGUITools.SetActive(item.gameObject, false);
                return;
            }
        }
        if (isUpdate)
        {
            item.name = realIndex.ToString();
            if (onInitializeItem != null)
            {
                onInitializeItem(item.gameObject, index, realIndex);
            }
        }
    }
}
