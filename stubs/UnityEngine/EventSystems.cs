// Stand-in for the Unity engine's event system: UI behaviours, pointer data and the raycast that
// finds the UI objects under a screen point. UI world positions are screen pixels (an overlay canvas).
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem : UIBehaviour
    {
        /// <summary>
        /// Every active Graphic whose rect holds the point, topmost (last drawn) first.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            _Raycast(null, eventData.position, raycastResults);
        }

        /// <summary>
        /// Draw order is the hierarchy walked depth first, roots in creation order; a_root limits
        /// the walk to one subtree.
        /// </summary>
        internal static void _Raycast(Transform a_root, Vector2 a_pos, List<RaycastResult> a_results)
        {
            List<GameObject> hits = new List<GameObject>();
            if (a_root != null)
            {
                _Collect(a_root, a_pos, hits);
            }
            else
            {
                foreach (GameObject go in FrameLoop.ms_listGameObjects.ToArray())
                {
                    if (go.transform.parent == null && !go.m_bIsAsset)
                    {
                        _Collect(go.transform, a_pos, hits);
                    }
                }
            }
            for (int i = hits.Count - 1; i >= 0; i--)
            {
                a_results.Add(new RaycastResult { gameObject = hits[i] });
            }
        }

        private static void _Collect(Transform a_trans, Vector2 a_pos, List<GameObject> a_hits)
        {
            if (!a_trans.gameObject.activeInHierarchy)
            {
                return;
            }
            Graphic graphic = a_trans.GetComponent<Graphic>();
            if (graphic != null && graphic.enabled && graphic.raycastTarget && graphic._Contains(a_pos))
            {
                a_hits.Add(a_trans.gameObject);
            }
            foreach (Transform child in a_trans)
            {
                _Collect(child, a_pos, a_hits);
            }
        }
    }
}
