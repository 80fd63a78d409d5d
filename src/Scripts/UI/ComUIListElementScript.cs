using cs;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Scripts.UI
{
    /// <summary>
    /// One shown item of a ComUIListScript; m_index is the item it shows now. A click selects it,
    /// and a drag on it scrolls the list as well as being reported; a DragCuisine on the item does
    /// that scrolling itself, so the drag is then only reported.
    /// </summary>
    public class ComUIListElementScript : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public int m_index = -1;
        internal ComUIListScript m_list = null;

        public void OnPointerClick(PointerEventData a_eventData)
        {
            if (m_list.onItemSelected != null)
            {
                m_list.onItemSelected(this);
            }
        }

        public void OnBeginDrag(PointerEventData a_eventData)
        {
            if (GetComponent<DragCuisine>() == null)
            {
                m_list.m_scrollRect.OnBeginDrag(a_eventData);
            }
            if (m_list.OnItemBeginDrag != null)
            {
                m_list.OnItemBeginDrag(this);
            }
        }

        public void OnDrag(PointerEventData a_eventData)
        {
            if (GetComponent<DragCuisine>() == null)
            {
                m_list.m_scrollRect.OnDrag(a_eventData);
            }
        }

        public void OnEndDrag(PointerEventData a_eventData)
        {
            if (GetComponent<DragCuisine>() == null)
            {
                m_list.m_scrollRect.OnEndDrag(a_eventData);
            }
            if (m_list.OnItemEndDrag != null)
            {
                m_list.OnItemEndDrag(this);
            }
        }
    }
}
