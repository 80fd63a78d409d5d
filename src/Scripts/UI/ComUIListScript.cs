/*
 * Keeps only as many element objects as the view needs for a list of any length. Initialize must
 * run first: it sets the template, measures one item along the scroll axis and hooks the
 * ScrollRect's scroll event. Every change of scroll position, whether from code or from the user,
 * ends in _Refresh. _Refresh works out which item indexes are in view and moves elements between
 * the shown and unused lists. Offsets are kept in content units and are turned into the
 * ScrollRect's 0–1 normalized position only inside _GetOffset and _SetOffset. Update eases toward
 * a target that MoveElementInScrollArea sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Scripts.UI
{
    /// <summary>
    /// A list over a ScrollRect that makes elements only for the items in view, copying the
    /// template (by default the content's first child) and reusing elements that scroll out.
    /// Items run down from the content's top, or right from its left for a horizontal-only
    /// ScrollRect. The offset used below is the distance scrolled from that first edge.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ComUIListScript : MonoBehaviour
    {
        /// <summary>
        /// When left unset, Initialize takes the ScrollRect on this GameObject.
        /// </summary>
        public ScrollRect m_scrollRect = null;
        /// <summary>
        /// If this is unset, the content must have a child before Initialize runs. Initialize hides
        /// the template, so only its copies are ever seen.
        /// </summary>
        public GameObject m_elementTemplate = null;
        /// <summary>
        /// Gap between neighbouring items along the scroll axis; there is none after the last item.
        /// </summary>
        public float m_fSpacing = 0f;
        /// <summary>
        /// Lerp factor per second used by Update. At 60 fps, 10 × 1/60 ≈ 0.17, so each frame covers
        /// about a sixth of the remaining distance.
        /// </summary>
        public float m_fMoveSpeed = 10f;

        /// <summary>
        /// Raised whenever an element is given a new item index, so the caller can fill it for
        /// element.m_index.
        /// </summary>
        public Action<ComUIListElementScript> onItemVisiable;
        public Action<ComUIListElementScript> onItemSelected;
        public Action<ComUIListElementScript> OnItemBeginDrag;
        public Action<ComUIListElementScript> OnItemEndDrag;

        private bool m_bInitialized = false;
        private int m_nElementAmount = 0;
        /// <summary>
        /// The template's height (vertical) or width, measured once in Initialize. Every item is
        /// assumed to be this size.
        /// </summary>
        private float m_fElementSize = 0f;
        /// <summary>
        /// Not kept in index order; _Refresh matches elements by m_index.
        /// </summary>
        private List<ComUIListElementScript> m_listShown = new List<ComUIListElementScript>();
        /// <summary>
        /// Works as a stack: _TakeElement reuses the element recycled most recently.
        /// </summary>
        private List<ComUIListElementScript> m_listUnused = new List<ComUIListElementScript>();
        private bool m_bMoving = false;
        private float m_fMoveTarget = 0f;

        public Vector2 contentSize
        {
            get
            {
                Rect rc = m_scrollRect.content.rect;
                return new Vector2(rc.width, rc.height);
            }
        }

        /// <summary>
        /// Runs once; later calls do nothing.
        /// </summary>
        public void Initialize()
        {
            if (m_bInitialized)
            {
                return;
            }
            m_bInitialized = true;
            if (m_scrollRect == null)
            {
                m_scrollRect = GetComponent<ScrollRect>();
            }
            RectTransform content = m_scrollRect.content;
            if (m_elementTemplate == null && content.childCount > 0)
            {
                m_elementTemplate = content.GetChild(0).gameObject;
            }
            // Clones copy the template's components, so every element made from it carries a
            // ComUIListElementScript.
            if (m_elementTemplate.GetComponent<ComUIListElementScript>() == null)
            {
                m_elementTemplate.AddComponent<ComUIListElementScript>();
            }
            // Copies made from an inactive template start inactive; _Refresh activates them only
            // after placing them.
            m_elementTemplate.SetActive(false);
            Rect rc = m_elementTemplate.GetComponent<RectTransform>().rect;
            m_fElementSize = _IsVertical() ? rc.height : rc.width;
            // User drags and inertia reach _Refresh through this listener.
            m_scrollRect.onValueChanged.AddListener(_OnScroll);
        }

        /// <summary>
        /// Sizes the content to hold a_nAmount items and shows those in view.
        /// </summary>
        public void SetElementAmount(int a_nAmount)
        {
            // The offset is read before resizing, so the same scrolled distance is restored
            // afterwards, clamped to the new range.
            float offset = _GetOffset();
            m_nElementAmount = Math.Max(0, a_nAmount);
            // For example, 5 items of size 100 with spacing 10 give 5 × 110 − 10 = 540; zero items
            // give 0.
            float length = m_nElementAmount > 0 ? m_nElementAmount * (m_fElementSize + m_fSpacing) - m_fSpacing : 0f;
            RectTransform content = m_scrollRect.content;
            content.sizeDelta = _IsVertical() ? new Vector2(content.sizeDelta.x, length) : new Vector2(length, content.sizeDelta.y);
            // All elements are recycled, so every visible item is reported through onItemVisiable
            // again and can be refilled with new data. The loop runs backwards because _Recycle
            // removes by position.
            for (int i = m_listShown.Count - 1; i >= 0; --i)
            {
                _Recycle(i);
            }
            _SetOffset(offset);
        }

        public void SetContentSize(Vector2 a_size)
        {
            m_scrollRect.content.sizeDelta = a_size;
            // Keeps the same distance in content units after the resize. Only the normalized
            // position is recomputed from it.
            _SetOffset(_GetOffset());
        }

        /// <summary>
        /// Puts item a_nIndex at the view's first edge, moved on by a_offset's y (vertical) or x.
        /// </summary>
        public void SetScrollPosition(int a_nIndex, Vector2 a_offset)
        {
            // Stops any easing, so Update does not pull the list away from this position.
            m_bMoving = false;
            // Index 3, size 100, spacing 10 and an offset of 20 give 350. _SetOffset then clamps
            // this to the scrollable range.
            _SetOffset(a_nIndex * (m_fElementSize + m_fSpacing) + (_IsVertical() ? a_offset.y : a_offset.x));
        }

        /// <summary>
        /// Scrolls the least that brings item a_nIndex wholly into view, at once or over the next
        /// frames.
        /// </summary>
        public void MoveElementInScrollArea(int a_nIndex, bool a_bMoveImmediately)
        {
            float start = a_nIndex * (m_fElementSize + m_fSpacing);
            float offset = _GetOffset();
            float view = _ViewLength();
            float target = offset;
            // Example: size 100, spacing 10, view 250, offset 0, index 3. Start is 330 and its
            // end, 430, passes 250, so the target becomes 180, which brings the item's far edge to
            // the view's far edge. An item that is already fully visible leaves the target
            // unchanged.
            if (start < offset)
            {
                target = start;
            }
            else if (start + m_fElementSize > offset + view)
            {
                target = start + m_fElementSize - view;
            }
            if (a_bMoveImmediately)
            {
                m_bMoving = false;
                _SetOffset(target);
            }
            else
            {
                // Update moves toward m_fMoveTarget over the following frames.
                m_bMoving = true;
                m_fMoveTarget = target;
            }
        }

        public void AutoScroll2Bottom()
        {
            m_bMoving = false;
            // When the content fits in the view this value is negative, and _SetOffset turns it
            // into 0.
            _SetOffset(_ContentLength() - _ViewLength());
        }

        private void Update()
        {
            if (m_bMoving)
            {
                float offset = Mathf.Lerp(_GetOffset(), m_fMoveTarget, m_fMoveSpeed * Time.deltaTime);
                // Lerp only approaches the target geometrically, so the move snaps to it once
                // within half a unit and stops.
                if (Mathf.Abs(offset - m_fMoveTarget) < 0.5f)
                {
                    offset = m_fMoveTarget;
                    m_bMoving = false;
                }
                _SetOffset(offset);
            }
        }

        private bool _IsVertical()
        {
            // Counts as vertical unless only horizontal scrolling is enabled; both flags set or
            // neither set also mean vertical.
            return m_scrollRect.vertical || !m_scrollRect.horizontal;
        }

        private float _ContentLength()
        {
            Vector2 size = contentSize;
            return _IsVertical() ? size.y : size.x;
        }

        private float _ViewLength()
        {
            // The view length is measured from the ScrollRect's own RectTransform.
            Rect rc = m_scrollRect.GetComponent<RectTransform>().rect;
            return _IsVertical() ? rc.height : rc.width;
        }

        private float _GetOffset()
        {
            float hidden = _ContentLength() - _ViewLength();
            if (hidden <= 0f)
            {
                return 0f;
            }
            // A vertical normalized position of 1 is the top, so it is inverted. With 300 hidden,
            // a position of 0.25 gives (1 − 0.25) × 300 = 225.
            return _IsVertical() ? (1f - m_scrollRect.verticalNormalizedPosition) * hidden : m_scrollRect.horizontalNormalizedPosition * hidden;
        }

        private void _SetOffset(float a_fOffset)
        {
            float hidden = _ContentLength() - _ViewLength();
            // An offset of 450 with 300 hidden clamps to 1. When nothing is hidden, the position
            // is pinned to the first edge.
            float value = hidden > 0f ? Mathf.Clamp01(a_fOffset / hidden) : 0f;
            if (_IsVertical())
            {
                m_scrollRect.verticalNormalizedPosition = 1f - value;
            }
            else
            {
                m_scrollRect.horizontalNormalizedPosition = value;
            }
            // Refreshes at once, so the elements match the new position within this call.
            _Refresh();
        }

        private void _OnScroll(Vector2 a_position)
        {
            _Refresh();
        }

        /// <summary>
        /// Elements whose item left the view go back unused, the rest are placed again, and each
        /// item that came into view gets an element, reported through onItemVisiable.
        /// </summary>
        private void _Refresh()
        {
            float step = m_fElementSize + m_fSpacing;
            // Guards the divisions below when Initialize has not run or the item size plus spacing
            // is not positive.
            if (step <= 0f)
            {
                return;
            }
            float offset = _GetOffset();
            // Offset 250, step 110 and view 300 give first = floor(2.27) = 2 and last = ceil(550 /
            // 110) − 1 = 4. Item 5 starts exactly at the view's end, so it is excluded. With zero
            // items, last is −1, nothing is shown and every element is recycled.
            int first = Math.Max(0, (int)Math.Floor(offset / step));
            int last = Math.Min(m_nElementAmount - 1, (int)Math.Ceiling((offset + _ViewLength()) / step) - 1);
            // Goes backwards because _Recycle removes by position. Kept elements are placed again
            // because the content size may have changed.
            for (int i = m_listShown.Count - 1; i >= 0; --i)
            {
                if (m_listShown[i].m_index < first || m_listShown[i].m_index > last)
                {
                    _Recycle(i);
                }
                else
                {
                    _Place(m_listShown[i], m_listShown[i].m_index * step);
                }
            }
            for (int index = first; index <= last; ++index)
            {
                // Items that already have an element keep it and are not reported again.
                if (m_listShown.Exists(e => e.m_index == index))
                {
                    continue;
                }
                ComUIListElementScript element = _TakeElement();
                element.m_index = index;
                _Place(element, index * step);
                m_listShown.Add(element);
                element.gameObject.SetActive(true);
                if (onItemVisiable != null)
                {
                    onItemVisiable(element);
                }
            }
        }

        private ComUIListElementScript _TakeElement()
        {
            ComUIListElementScript element;
            if (m_listUnused.Count > 0)
            {
                element = m_listUnused[m_listUnused.Count - 1];
                m_listUnused.RemoveAt(m_listUnused.Count - 1);
            }
            else
            {
                GameObject go = Object.Instantiate(m_elementTemplate);
                // Passing false keeps the template's local position, rotation and scale under the
                // content.
                go.transform.SetParent(m_scrollRect.content, false);
                element = go.GetComponent<ComUIListElementScript>();
            }
            // Set on every take, so pooled and new elements both point back at this list.
            element.m_list = this;
            return element;
        }

        private void _Recycle(int a_nShown)
        {
            ComUIListElementScript element = m_listShown[a_nShown];
            m_listShown.RemoveAt(a_nShown);
            element.gameObject.SetActive(false);
            // −1 marks an element that shows no item.
            element.m_index = -1;
            m_listUnused.Add(element);
        }

        /// <summary>
        /// Sets the element's top-left corner a_fStart along the content from its top-left.
        /// </summary>
        private void _Place(ComUIListElementScript a_element, float a_fStart)
        {
            // This placement works for any pivot: rt.rect is relative to the pivot, so subtracting
            // its xMin and yMax puts the element's top-left corner at (x, y). Along the cross
            // axis, each element lines up with the content's left or top edge.
            Rect content = m_scrollRect.content.rect;
            RectTransform rt = a_element.GetComponent<RectTransform>();
            Rect rc = rt.rect;
            float x = content.xMin + (_IsVertical() ? 0f : a_fStart);
            float y = content.yMax - (_IsVertical() ? a_fStart : 0f);
            rt.localPosition = new Vector3(x - rc.xMin, y - rc.yMax, 0f);
        }
    }
}
