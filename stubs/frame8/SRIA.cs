// Stand-in for the scroll-view adapter (SRIA): a vertical list over the ScrollRect on the same
// object, with a views holder made from the item prefab for every item (no recycling).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter
{
    public enum ItemCountChangeMode
    {
        RESET,
        INSERT,
        REMOVE,
    }

    public abstract class AbstractViewsHolder
    {
        public RectTransform root;
        internal bool m_bMarkedForRebuild;

        public virtual int ItemIndex { get; set; }

        /// <summary>
        /// The root is a copy of the prefab.
        /// </summary>
        public virtual void Init(RectTransform rootPrefab, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            root = UnityEngine.Object.Instantiate(rootPrefab);
            if (activateRootGameObject)
            {
                root.gameObject.SetActive(true);
            }
            ItemIndex = itemIndex;
            if (callCollectViews)
            {
                CollectViews();
            }
        }

        public virtual void CollectViews()
        {
        }

        /// <summary>
        /// The next twin pass lays the root out again and reports its height.
        /// </summary>
        public virtual void MarkForRebuild()
        {
            m_bMarkedForRebuild = true;
        }
    }

    public class BaseItemViewsHolder : AbstractViewsHolder
    {
    }

    /// <summary>
    /// Every item has a holder, so every item counts as visible. Items are laid top to bottom in
    /// the ScrollRect's content, which takes their total height; an item's height is its root's.
    /// The viewport is this object's RectTransform.
    /// </summary>
    public abstract class SRIA<TParams, TItemViewsHolder> : MonoBehaviour
        where TParams : class, new()
        where TItemViewsHolder : AbstractViewsHolder
    {
        [SerializeField]
        protected TParams _Params = new TParams();

        private ScrollRect m_scrollRect = null;
        private readonly List<TItemViewsHolder> m_listHolders = new List<TItemViewsHolder>();
        private Vector2 m_viewSize;
        private bool m_bTwinPass = false;
        private bool m_bSmoothScrolling = false;
        private float m_fSmoothFrom, m_fSmoothTo, m_fSmoothTime, m_fSmoothDuration;
        private Func<float, bool> m_onSmoothProgress = null;

        public void Init()
        {
            m_scrollRect = GetComponent<ScrollRect>();
            m_viewSize = _ViewSize();
        }

        protected virtual void Start()
        {
            Init();
        }

        public virtual int GetItemsCount()
        {
            return m_listHolders.Count;
        }

        public TItemViewsHolder GetItemViewsHolderIfVisible(int withItemIndex)
        {
            return withItemIndex >= 0 && withItemIndex < m_listHolders.Count ? m_listHolders[withItemIndex] : null;
        }

        public TItemViewsHolder GetItemViewsHolderIfVisible(RectTransform withRoot)
        {
            return m_listHolders.Find(vh => vh.root == withRoot);
        }

        public virtual void ResetItems(int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            ChangeItemsCount(ItemCountChangeMode.RESET, itemsCount, -1, contentPanelEndEdgeStationary, keepVelocity);
        }

        public virtual void InsertItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            ChangeItemsCount(ItemCountChangeMode.INSERT, itemsCount, index, contentPanelEndEdgeStationary, keepVelocity);
        }

        public virtual void RemoveItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            ChangeItemsCount(ItemCountChangeMode.REMOVE, itemsCount, index, contentPanelEndEdgeStationary, keepVelocity);
        }

        /// <summary>
        /// Removed items' holders are destroyed, inserted items get new ones, and every item from
        /// the change on is updated with its (new) index. The content stays where it is.
        /// </summary>
        public virtual void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            int first = changeMode == ItemCountChangeMode.RESET ? 0 : indexIfInsertingOrRemoving;
            if (changeMode != ItemCountChangeMode.INSERT)
            {
                int count = changeMode == ItemCountChangeMode.RESET ? m_listHolders.Count : itemsCount;
                for (int i = first; i < first + count; i++)
                {
                    OnBeforeRecycleOrDisableViewsHolder(m_listHolders[i], -1);
                    Destroy(m_listHolders[i].root.gameObject);
                }
                m_listHolders.RemoveRange(first, count);
            }
            if (changeMode != ItemCountChangeMode.REMOVE)
            {
                for (int i = first; i < first + itemsCount; i++)
                {
                    TItemViewsHolder vh = CreateViewsHolder(i);
                    vh.root.SetParent(m_scrollRect.content, false);
                    m_listHolders.Insert(i, vh);
                }
            }
            _UpdateFrom(first);
        }

        /// <summary>
        /// Sets the item's height and lays the list out again; returns the height set.
        /// </summary>
        public float RequestChangeItemSizeAndUpdateLayout(TItemViewsHolder withViewsHolder, float requestedSize, bool itemEndEdgeStationary = false, bool computeVisibility = true)
        {
            RectTransform rt = withViewsHolder.root;
            rt.sizeDelta += new Vector2(0f, requestedSize - rt.rect.height);
            _Layout();
            return requestedSize;
        }

        public float RequestChangeItemSizeAndUpdateLayout(int itemIndex, float requestedSize, bool itemEndEdgeStationary = false, bool computeVisibility = true)
        {
            return RequestChangeItemSizeAndUpdateLayout(m_listHolders[itemIndex], requestedSize, itemEndEdgeStationary, computeVisibility);
        }

        /// <summary>
        /// The twin pass runs in this frame's LateUpdate (or the next frame's, outside a frame).
        /// </summary>
        protected void ScheduleComputeVisibilityTwinPass(bool preferContentSizeFitterOverLayoutRebuild = false)
        {
            m_bTwinPass = true;
        }

        /// <summary>
        /// Scrolls at once so that the item's point at normalizedPositionOfItemPivotToUse (0 its
        /// top, 1 its bottom) sits at normalizedOffsetFromViewportStart of the viewport (0 top).
        /// </summary>
        public virtual void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            _SetScrollOffset(_OffsetOf(itemIndex, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse));
        }

        /// <summary>
        /// The same over duration seconds, stepped in Update. onProgress gets the progress (0 to 1)
        /// each step and stops the scroll by returning false. False when a smooth scroll is
        /// running and is not to be overridden.
        /// </summary>
        public virtual bool SmoothScrollTo(int itemIndex, float duration, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f, Func<float, bool> onProgress = null, bool overrideCurrentScrollingAnimation = false)
        {
            if (m_bSmoothScrolling && !overrideCurrentScrollingAnimation)
            {
                return false;
            }
            m_bSmoothScrolling = true;
            m_fSmoothFrom = _GetScrollOffset();
            m_fSmoothTo = _OffsetOf(itemIndex, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse);
            m_fSmoothTime = 0f;
            m_fSmoothDuration = duration;
            m_onSmoothProgress = onProgress;
            return true;
        }

        protected abstract TItemViewsHolder CreateViewsHolder(int itemIndex);

        protected abstract void UpdateViewsHolder(TItemViewsHolder newOrRecycled);

        /// <summary>
        /// Called in the twin pass for each item marked for rebuild, once its layout has run.
        /// </summary>
        protected virtual void OnItemHeightChangedPreTwinPass(TItemViewsHolder viewsHolder)
        {
        }

        /// <summary>
        /// Called before an item's holder is destroyed (newItemIndex -1).
        /// </summary>
        protected virtual void OnBeforeRecycleOrDisableViewsHolder(TItemViewsHolder inRecycleBinOrVisible, int newItemIndex)
        {
        }

        /// <summary>
        /// Called from Update when the viewport's size changed: every item is updated again.
        /// </summary>
        protected virtual void RebuildLayoutDueToScrollViewSizeChange()
        {
            _UpdateFrom(0);
        }

        private void Update()
        {
            if (m_scrollRect == null)
            {
                return;
            }
            Vector2 size = _ViewSize();
            if (size != m_viewSize)
            {
                m_viewSize = size;
                RebuildLayoutDueToScrollViewSizeChange();
            }
            if (m_bSmoothScrolling)
            {
                m_fSmoothTime += Time.deltaTime;
                float progress = m_fSmoothDuration > 0f ? Mathf.Clamp01(m_fSmoothTime / m_fSmoothDuration) : 1f;
                _SetScrollOffset(Mathf.Lerp(m_fSmoothFrom, m_fSmoothTo, progress));
                bool bGoOn = m_onSmoothProgress == null || m_onSmoothProgress(progress);
                m_bSmoothScrolling = bGoOn && progress < 1f;
            }
        }

        /// <summary>
        /// The twin pass: each item marked for rebuild gets its layout now (its enabled
        /// ContentSizeFitter runs, as the engine's layout pass would) and is reported.
        /// </summary>
        private void LateUpdate()
        {
            if (!m_bTwinPass)
            {
                return;
            }
            m_bTwinPass = false;
            foreach (TItemViewsHolder vh in m_listHolders.ToArray())
            {
                if (vh.m_bMarkedForRebuild)
                {
                    vh.m_bMarkedForRebuild = false;
                    ContentSizeFitter fitter = vh.root.GetComponent<ContentSizeFitter>();
                    if (fitter != null && fitter.enabled)
                    {
                        FrameLoop.SendMessage(fitter, "LateUpdate");
                    }
                    OnItemHeightChangedPreTwinPass(vh);
                }
            }
            _Layout();
        }

        private void _UpdateFrom(int a_nFirst)
        {
            for (int i = a_nFirst; i < m_listHolders.Count; i++)
            {
                m_listHolders[i].ItemIndex = i;
                UpdateViewsHolder(m_listHolders[i]);
            }
            _Layout();
        }

        private void _Layout()
        {
            RectTransform content = m_scrollRect.content;
            float total = 0f;
            foreach (TItemViewsHolder vh in m_listHolders)
            {
                total += vh.root.rect.height;
            }
            content.sizeDelta += new Vector2(0f, total - content.rect.height);
            float top = content.rect.yMax;
            foreach (TItemViewsHolder vh in m_listHolders)
            {
                Rect rc = vh.root.rect;
                vh.root.localPosition = new Vector3(vh.root.localPosition.x, top - rc.yMax, 0f);
                top -= rc.height;
            }
        }

        private Vector2 _ViewSize()
        {
            Rect rc = ((RectTransform)transform).rect;
            return new Vector2(rc.width, rc.height);
        }

        /// <summary>
        /// How far the content is scrolled down from its top for the item to sit there.
        /// </summary>
        private float _OffsetOf(int a_nIndex, float a_fViewportPos, float a_fItemPos)
        {
            float start = 0f;
            for (int i = 0; i < a_nIndex; i++)
            {
                start += m_listHolders[i].root.rect.height;
            }
            return start + a_fItemPos * m_listHolders[a_nIndex].root.rect.height - a_fViewportPos * m_viewSize.y;
        }

        private float _GetScrollOffset()
        {
            float hidden = m_scrollRect.content.rect.height - m_viewSize.y;
            return hidden > 0f ? (1f - m_scrollRect.verticalNormalizedPosition) * hidden : 0f;
        }

        private void _SetScrollOffset(float a_fOffset)
        {
            float hidden = m_scrollRect.content.rect.height - m_viewSize.y;
            m_scrollRect.verticalNormalizedPosition = hidden > 0f ? 1f - Mathf.Clamp01(a_fOffset / hidden) : 1f;
        }
    }
}
