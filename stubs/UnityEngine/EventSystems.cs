// Stand-in for the Unity engine's event system: UI behaviours, pointer data, the raycast that
// finds the UI objects under a screen point, and the input module's part, which turns the first
// touch, else mouse button 0, into pointer calls each frame. UI world positions are screen pixels
// (an overlay canvas).
using System;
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
        public Vector2 delta { get; set; }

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
        /// How far, in pixels, the pointer moves from where it was pressed before a drag begins.
        /// </summary>
        public int pixelDragThreshold = 10;
        private PointerEventData m_pointer;
        private GameObject m_pressed;
        private GameObject m_dragged;
        private bool m_bDragging;

        /// <summary>
        /// A press goes to the nearest pointer-down handler from the topmost hit (the pressed
        /// object is that one, else the nearest click handler); a move past the threshold begins
        /// a drag on the nearest drag handler, which then gets each move; a release ends the
        /// drag, lifts the pressed object and clicks it when released over it without a drag.
        /// </summary>
        private void Update()
        {
            Vector2 pos;
            bool bDown, bUp;
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                pos = touch.position;
                bDown = touch.phase == TouchPhase.Began;
                bUp = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
            }
            else
            {
                pos = Input.mousePosition;
                bDown = Input.GetMouseButtonDown(0);
                bUp = Input.GetMouseButtonUp(0);
            }
            if (bDown)
            {
                m_pointer = new PointerEventData(this) { position = pos, pressPosition = pos };
                m_bDragging = false;
                GameObject hit = _Hit(pos);
                GameObject down = _Handler<IPointerDownHandler>(hit);
                _Execute<IPointerDownHandler>(down, h => h.OnPointerDown(m_pointer));
                m_pressed = down != null ? down : _Handler<IPointerClickHandler>(hit);
                m_dragged = _Handler<IDragHandler>(hit);
            }
            if (m_pointer == null)
            {
                return;
            }
            m_pointer.delta = pos - m_pointer.position;
            m_pointer.position = pos;
            if (!m_bDragging && m_dragged != null && (pos - m_pointer.pressPosition).sqrMagnitude >= pixelDragThreshold * pixelDragThreshold)
            {
                m_bDragging = true;
                _Execute<IBeginDragHandler>(m_dragged, h => h.OnBeginDrag(m_pointer));
            }
            if (m_bDragging && m_pointer.delta != Vector2.zero)
            {
                _Execute<IDragHandler>(m_dragged, h => h.OnDrag(m_pointer));
            }
            if (bUp)
            {
                _Execute<IPointerUpHandler>(m_pressed, h => h.OnPointerUp(m_pointer));
                if (!m_bDragging && m_pressed != null && _Handler<IPointerClickHandler>(_Hit(pos)) == m_pressed)
                {
                    _Execute<IPointerClickHandler>(m_pressed, h => h.OnPointerClick(m_pointer));
                }
                if (m_bDragging)
                {
                    _Execute<IEndDragHandler>(m_dragged, h => h.OnEndDrag(m_pointer));
                }
                m_pointer = null;
            }
        }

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

        private static GameObject _Hit(Vector2 a_pos)
        {
            List<RaycastResult> results = new List<RaycastResult>();
            _Raycast(null, a_pos, results);
            return results.Count > 0 ? results[0].gameObject : null;
        }

        /// <summary>
        /// a_go or its nearest parent with an enabled T.
        /// </summary>
        private static GameObject _Handler<T>(GameObject a_go) where T : IEventSystemHandler
        {
            for (Transform trans = a_go != null ? a_go.transform : null; trans != null; trans = trans.parent)
            {
                if (_Execute<T>(trans.gameObject, null))
                {
                    return trans.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls a_call on every enabled T of a_go; false when it has none.
        /// </summary>
        private static bool _Execute<T>(GameObject a_go, Action<T> a_call) where T : IEventSystemHandler
        {
            bool bHandled = false;
            if (a_go == null)
            {
                return false;
            }
            foreach (Component comp in a_go.m_listComponents.ToArray())
            {
                Behaviour behaviour = comp as Behaviour;
                if (comp is T && (behaviour == null || behaviour.isActiveAndEnabled))
                {
                    bHandled = true;
                    a_call?.Invoke((T)(object)comp);
                }
            }
            return bHandled;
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
