using System;
using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using frame8.ScrollRectItemsAdapter.Util;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// <para>Adapter for a list/<see cref="ListView"/> that shows a vertical scrolling list containing rows of rich text-based messages.</para>
    /// <para>The items are supposed to have a prefab with a layout setup that makes them resize themselves to expand to the full size required by their content (see the provided prefab for an example)</para>
    /// <para>It uses a modified/simplified version of <see cref="ExpandCollapseOnClick"/> (kept as a separate file), for toggling between its collapsed and expanded state.
    /// It has been extended with an overridable virtual delegate called everytime the size of the item is changed, as well as the ability to request a size for it</para>
    /// Basic rules for items heights when it expands/collapses
    /// <para>- 1. We need to change its height in <see cref="OnExpandedStateChanged(RectTransform, bool)"/> (which is called on both expand/collapse events).
    /// The way to do this in this case is <see cref="IScrollRectItemsAdapter.RequestChangeItemSizeAndUpdateLayout(BaseItemViewsHolder, float, bool, bool)"/> </para>
    /// <para>- 2. now, when <see cref="OnExpandedStateChanged(RectTransform, bool)"/> happens, we calculated a new height.
    /// This is counted as a "height change" from the adapter's perspective, even if visually, no height is changed by the user - there is a script which internally calls a callback so the adapter knows
    /// (<see cref="ExpandCollapseOnClick"/>)</para>
    /// <para>- 3. all we need to do now is override <see cref="OnItemHeightChangedPreTwinPass(BaseItemViewsHolder)"/> and re-set the height that we've just received.
    /// Remember: that if we don't do this, the height you've previously received will just be ignored by the adapter! </para>
    /// </summary>
    [Serializable]
    public class ChatSRIA : SRIA<MyParams, ChatMessageViewsHolder>, ExpandCollapseOnClick.ISizeChangesHandler
    {
        /// <summary>
        /// Index of the single tracked expanded item, or -1 when none is expanded.
        /// </summary>
        private int _IndexOfCurrentlyExpandedItem = -1;
        /// <summary>
        /// The holder most recently expanded. It may since have been recycled to show another
        /// index.
        /// </summary>
        private ChatMessageViewsHolder m_lastVH = null;		    //上次展开
        private ObjectPool<ChatMessageModel> m_modelPool=new ObjectPool<ChatMessageModel>(null,null,null);
        /// <summary>
        /// Set by SetItemExpanded, so that the next UpdateViewsHolder of the expanded index applies
        /// its expand size once and then clears the flag.
        /// </summary>
        private bool m_bPendingExpandSize = false;
        private LuaInterface.LuaFunction m_onVisible = null;            //回调可见性插页
        /// <summary>
        /// The adapter owns the Lua callback: assigning a new one disposes the previous one.
        /// </summary>
        public LuaInterface.LuaFunction OnVisible
        {
            get { return m_onVisible; }
            set
            {
                //释放之前的回调
                if (null != m_onVisible)
                {
                    m_onVisible.Dispose();
                    m_onVisible = null;
                }
                m_onVisible = value;
            }
        }

        #region ListView.IListViewItemsProvider implementation 
        /// <summary>
        /// Overridden empty, so the base Start does not run from here.
        /// </summary>
        protected override void Start()
        {

        }
        #endregion

        #region ItemViewsHolder lifecycle
        /// <summary>
        /// Every new holder registers this adapter as its size-change handler and takes its expand
        /// factor from the params.
        /// </summary>
        protected override ChatMessageViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ChatMessageViewsHolder();
            instance.Init(_Params.itemPrefab, itemIndex);
            instance.expanded = false;
            instance.expandCollapseOnClickBehaviour.sizeChangesHandler = this;
            instance.expandCollapseOnClickBehaviour.expandFactor = _Params.expandableItemExpandFactor;
            return instance;
        }

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        protected override void UpdateViewsHolder(ChatMessageViewsHolder newOrRecycled)
        {
            var model = _Params.Data[newOrRecycled.ItemIndex];

            // Lua is told which GuiObject now shows which index, before the model is applied.
            if (OnVisible != null && newOrRecycled.ItemIndex < _Params.Data.Count)
            {
                OnVisible.Call<GuiObject, int>(newOrRecycled.Obj, newOrRecycled.ItemIndex);
            }

            // A recycled holder may have shown another index, so its flag is reset and only the
            // tracked index is marked expanded again.
            newOrRecycled.expanded = false;
            if (newOrRecycled.ItemIndex == _IndexOfCurrentlyExpandedItem)
            {
                newOrRecycled.expanded = true;
                if (m_bPendingExpandSize)
                {
                    m_bPendingExpandSize = false;
                    // For example, nonExpandedSize 80 with factor 2 gives an expand size of 160.
                    float requiredNonTransientSize = newOrRecycled.nonExpandedSize * _Params.expandableItemExpandFactor;
                    newOrRecycled.expandCollapseOnClickBehaviour.expendSize = requiredNonTransientSize;
                }
                
            }
            // This copies expanded and nonExpandedSize onto the behaviour, so both must be set
            // before this call.
            newOrRecycled.UpdateFromModel(model);
            // The fitter stays off except during a pending size rebuild, so layout is not
            // recomputed every frame.
            if (newOrRecycled.contentSizeFitter && newOrRecycled.contentSizeFitter.enabled)
                newOrRecycled.contentSizeFitter.enabled = false;

            // New models start pending, so each item's first appearance is rebuilt and measured in
            // a twin pass.
            if (model.HasPendingVisualSizeChange)
            {
                newOrRecycled.MarkForRebuild();
                ScheduleComputeVisibilityTwinPass(true);
            }
        }
        #endregion 

        #region Callbacks from views holder
        protected override void OnItemHeightChangedPreTwinPass(ChatMessageViewsHolder vh)
        {
            base.OnItemHeightChangedPreTwinPass(vh);
            // Remember: we're handling
            _Params.Data[vh.ItemIndex].HasPendingVisualSizeChange = false;
            vh.nonExpandedSize = vh.root.rect.height;
            vh.UpdateFromModel(_Params.Data[vh.ItemIndex]);
            if (vh.contentSizeFitter)
                vh.contentSizeFitter.enabled = false;
        }

        // As a contract for using this callback, we need to make sure that the item is already properly inited
        protected override void OnBeforeRecycleOrDisableViewsHolder(ChatMessageViewsHolder inRecycleBinOrVisible, int newItemIndex)
        {
            base.OnBeforeRecycleOrDisableViewsHolder(inRecycleBinOrVisible, newItemIndex);
        }
        #endregion

        // Here, we're requesting a refresh for all items, since their data has changed
        protected override void RebuildLayoutDueToScrollViewSizeChange()
        {
            // Every model is marked pending, so each is measured again at the new width when it is
            // next shown.
            foreach (var model in _Params.Data)
                model.HasPendingVisualSizeChange = true;
            base.RebuildLayoutDueToScrollViewSizeChange();
        }

        #region ISizeChangesHandler implementation
        /// <summary>
        /// Returns false when the item is not visible, meaning the request was not handled.
        /// </summary>
        bool ExpandCollapseOnClick.ISizeChangesHandler.HandleSizeChangeRequest(RectTransform rt, float newRequestedSize)
        {
            var vh = GetItemViewsHolderIfVisible(rt);
            if (vh != null)
            {
                RequestChangeItemSizeAndUpdateLayout(vh, newRequestedSize);
                // Only in single-expand mode, while another item is tracked as expanded and this
                // one is not in its expanded state.
                if (!_Params.isMulti && _IndexOfCurrentlyExpandedItem != -1 && !vh.expandCollapseOnClickBehaviour.expanded)
                {
                    // This is the ratio of the requested size to this item's full expanded size,
                    // and the tracked item gets the remaining share. For example, with 80, factor
                    // 2 and a request of 120, the ratio is 0.75 and the tracked item becomes
                    // Lerp(80, 160, 0.25) = 100, from the tracked item's own collapsed size when it
                    // is visible.
                    var expandedVH = GetItemViewsHolderIfVisible(_IndexOfCurrentlyExpandedItem);
                    float expandedNonExpandedSize = expandedVH != null ? expandedVH.nonExpandedSize : vh.nonExpandedSize;
                    float stillCollapsedSize = newRequestedSize / (vh.nonExpandedSize * _Params.expandableItemExpandFactor);
                    float newExpandedSize = Mathf.Lerp(expandedNonExpandedSize, expandedNonExpandedSize * _Params.expandableItemExpandFactor, 1f - stillCollapsedSize);
                    RequestChangeItemSizeAndUpdateLayout(_IndexOfCurrentlyExpandedItem, newExpandedSize);
                }
                return true;
            }
            return false;
        }
        #endregion

        #region ExpandCollapseOnClick.ISizeChangesHandler implementation
        public void OnExpandedStateChanged(RectTransform rt, bool expanded)
        {
            var vh = GetItemViewsHolderIfVisible(rt);
            if (vh != null)
            {
                vh.expanded = expanded;
                if (expanded)
                {
                    // Expanding a new item clears the previous holder's flag and collapses the
                    // previous index's holder if it is visible.
                    if(_IndexOfCurrentlyExpandedItem != -1)
                    {
                        var curExpandedModel = _Params.Data[_IndexOfCurrentlyExpandedItem];
                        if (m_lastVH != null)
                        {
                            // Cleared even if this holder now shows a different index.
                            m_lastVH.expanded = false;
                        }
                        ChatMessageViewsHolder curExpandedVH = GetItemViewsHolderIfVisible(_IndexOfCurrentlyExpandedItem);      //获取对应数据项的可见holder
                        if (curExpandedVH != null)
                        {
                            curExpandedVH.expanded = false;
                            curExpandedVH.UpdateFromModel(curExpandedModel);
                        }
                    }

                    _IndexOfCurrentlyExpandedItem = vh.ItemIndex;
                    m_lastVH = vh;
                }
                else if (vh.ItemIndex == _IndexOfCurrentlyExpandedItem)
                {
                    // Both branches clear the index, so collapsing any item leaves none tracked.
                    _IndexOfCurrentlyExpandedItem = -1;
                }
                else
                {
                    _IndexOfCurrentlyExpandedItem = -1;
                }
            }
        }
        #endregion

        #region ----------------不是监听可见性时，测试用-非滚动列表可用-----------------的方法
        public void RemoveAllItems()
        {
            while(_Params.Data.Count > 0)
            {
                // Removes one item at a time from the end, updating the adapter after each
                // removal.
                RemoveItem(true);
            }
            _IndexOfCurrentlyExpandedItem = -1;
        }

        public void RemoveItem(bool fromEnd)
        {
            if (_Params.Data.Count == 0)
                return;

            int index = fromEnd ? _Params.Data.Count - 1 : 0;
            _Params.Data.RemoveAt(index);
            // The tracked index follows its item, and is cleared when that item goes.
            if (index < _IndexOfCurrentlyExpandedItem)
                _IndexOfCurrentlyExpandedItem--;
            else if (index == _IndexOfCurrentlyExpandedItem)
                _IndexOfCurrentlyExpandedItem = -1;
            // The model is removed first, so the adapter's count matches Data when it updates.
            RemoveItems(index, 1, true, false);
        }

        public void AddItem(bool b_atEnd)
        {
            int index = b_atEnd ? _Params.Data.Count : 0;
            // The model is inserted before InsertItems for the same reason.
            _Params.Data.Insert(index, CreateNewModel(index));
            if (index <= _IndexOfCurrentlyExpandedItem)
                _IndexOfCurrentlyExpandedItem++;
            InsertItems(index, 1, true, false);
        }

        /// <summary>
        /// Marks an index as expanded even before it is visible. If it is not visible,
        /// m_bPendingExpandSize makes UpdateViewsHolder apply the size when it is shown.
        /// </summary>
        public void SetItemExpanded(int index)
        {
            m_bPendingExpandSize = true;
            var itemIfVisible = GetItemViewsHolderIfVisible(index);
            _IndexOfCurrentlyExpandedItem = index;
            //这里要标记下，马上要展开那个item
            if (itemIfVisible != null&& itemIfVisible.ItemIndex == index)
            {
                itemIfVisible.expanded = true;
                float requiredNonTransientSize = itemIfVisible.nonExpandedSize * _Params.expandableItemExpandFactor;
                itemIfVisible.expandCollapseOnClickBehaviour.expendSize = requiredNonTransientSize; 
            }
        }

        public int GetItemCount()
        {
            return GetItemsCount();
        }

        /// <summary>
        /// Despite the name, this both reads and writes the tracked index, with -1 meaning none.
        /// </summary>
        public int SetExpandedItemIndex
        {
            get { return _IndexOfCurrentlyExpandedItem; }
            set { _IndexOfCurrentlyExpandedItem = value; }
        }

        /// <summary>
        /// 设置列表的数据量
        /// </summary>
        public void SetCount(int a_nAmount)
        {
            // The models are built first, then Data is replaced and the adapter reset. The
            // expanded index is cleared because old indices no longer apply. An amount of 0 gives
            // an empty list.
            ChatMessageModel[] models = new ChatMessageModel[a_nAmount];

            for (int i= 0;i< a_nAmount;i++)
            {
                models[i] = CreateNewModel(i);
            }

            _Params.Data.Clear();
            _Params.Data.AddRange(models);

            ResetItems(_Params.Data.Count);
            _IndexOfCurrentlyExpandedItem = -1;
        }
        #endregion

        #region 模型
        private ChatMessageModel CreateNewModel(int itemIdex /* Not used here */)
        {
            return new ChatMessageModel();
        }
        #endregion
    }

    /** Encapsulates a row's data */
    public class ChatMessageModel
    {
        /// <summary>
        /// New models start pending, so their first display is measured.
        /// </summary>
        public ChatMessageModel() { HasPendingVisualSizeChange = true; }
        // Whether the item's visual size still needs to be recomputed
        public bool HasPendingVisualSizeChange { get; set; }
    }

    [Serializable]
    public class MyParams : BaseParamsWithPrefabAndData<ChatMessageModel>
    {
        /// <summary>
        /// When true, the code that resizes the other expanded item during an animation is skipped.
        /// </summary>
        public bool isMulti;
        /// <summary>
        /// The expanded height is nonExpandedSize times this factor; the default of 2 doubles it.
        /// </summary>
        public float expandableItemExpandFactor = 2f;
    }
}
