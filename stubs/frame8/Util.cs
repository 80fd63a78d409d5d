// Stand-in for the scroll-view adapter's helpers: the params with the item prefab (and the
// items' data) and the behaviour that expands or collapses an item when it is clicked.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace frame8.ScrollRectItemsAdapter.Util
{
    [Serializable]
    public class BaseParamsWithPrefab
    {
        public RectTransform itemPrefab;
    }

    [Serializable]
    public class BaseParamsWithPrefabAndData<TData> : BaseParamsWithPrefab
    {
        public List<TData> Data = new List<TData>();
    }

    /// <summary>
    /// A click asks sizeChangesHandler at once (no animation) for the other size: expendSize
    /// (nonExpandedSize times expandFactor while it is unset) to expand, nonExpandedSize to
    /// collapse. When the handler takes the request, expanded flips and the handler is told.
    /// </summary>
    public class ExpandCollapseOnClick : MonoBehaviour, IPointerClickHandler
    {
        public interface ISizeChangesHandler
        {
            bool HandleSizeChangeRequest(RectTransform rt, float newSize);
            void OnExpandedStateChanged(RectTransform rt, bool expanded);
        }

        public bool expanded;
        public float expandFactor = 2f;
        public float expendSize;
        public float nonExpandedSize;
        public ISizeChangesHandler sizeChangesHandler;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (sizeChangesHandler == null)
            {
                return;
            }
            RectTransform rt = transform as RectTransform;
            float size = expanded ? nonExpandedSize : (expendSize > 0f ? expendSize : nonExpandedSize * expandFactor);
            if (sizeChangesHandler.HandleSizeChangeRequest(rt, size))
            {
                expanded = !expanded;
                sizeChangesHandler.OnExpandedStateChanged(rt, expanded);
            }
        }
    }
}
