/*
 * Turns raw Unity input into touch-style UnityEvents that game code subscribes to through the
 * InputManager singleton. InputManager holds one InputImpl, which _Initialize creates as the touch
 * backend with multi-touch turned off. It passes Tick on to that backend and exposes the backend's
 * event objects. The mouse backend raises the same events from the left button and the scroll
 * wheel. In both backends a click fires on release only if no movement was seen since the press.
 * The event properties read straight from m_impl, so subscribing needs _Initialize to have run
 * first.
 */
using UnityEngine;
using UnityEngine.Events;

namespace cs
{
    public class InputManager : Singleton<InputManager>, IUpdate
    {
        /// <summary>
        /// Backend that owns every event; while it is null, Tick does nothing and IsPointOverGUI
        /// returns false.
        /// </summary>
        private InputImpl m_impl;

        public InputManager()
        {
        }

        //Touch开始
        public class TouchBeginEvent : UnityEvent<Vector2>
        {
        }

        //Touch移动
        public class TouchMoveEvent : UnityEvent<Vector2>
        {
        }

        //Touch缩放
        public class TouchScaleEvent : UnityEvent<float>
        {
        }

        //Touch结束
        public class TouchEndEvent : UnityEvent<Vector2>
        {
        }

        // 单击
        public class ClickEvent : UnityEvent
        {
        }

        /// <summary>
        /// Each event property returns the backend's own event object, so listeners added here are
        /// bound to that backend instance.
        /// </summary>
        public TouchBeginEvent OnTouchBegin
        {
            get
            {
                return m_impl.OnTouchBegin;
            }
        }

        public TouchMoveEvent OnTouchMove
        {
            get
            {
                return m_impl.OnTouchMove;
            }
        }

        public TouchScaleEvent OnTouchScale
        {
            get
            {
                return m_impl.OnTouchScale;
            }
        }

        public TouchEndEvent OnTouchEnd
        {
            get
            {
                return m_impl.OnTouchEnd;
            }
        }

        public ClickEvent OnClick
        {
            get
            {
                return m_impl.OnClick;
            }
        }
        public class TouchDragEvent : UnityEvent<Vector2>
        {
        }

        public TouchDragEvent OnTouchDrag
        {
            get
            {
                return m_impl.OnTouchDrag;
            }
        }

        public class TouchCanceledEvent : UnityEvent
        {
        }

        public TouchCanceledEvent OnTouchCanceled
        {
            get
            {
                return m_impl.OnTouchCanceled;
            }
        }

        public Vector3 GetMousePosition()
        {
            return Input.mousePosition;
        }

        /// <summary>
        /// Looks up the named camera through CameraManager and converts the pointer position, whose
        /// screen z is 0, so the point lies at distance 0 from the camera; returns Vector3.zero
        /// when the lookup returns null.
        /// </summary>
        public Vector3 GetWorldPosition(string a_strCameraName)
        {
            CameraController cameraController = Singleton<CameraManager>.Get().GetCamera(a_strCameraName);
            if (cameraController != null)
            {
                return cameraController.Camera.ScreenToWorldPoint(this.GetMousePosition());
            }

            return Vector3.zero;
        }

        public bool IsPointOverGUI()
        {
            if (m_impl != null)
            {
                return m_impl.IsPointOverGUI();
            }

            return false;
        }

        public void Tick(float a_fElapsed)
        {
            if (m_impl != null)
            {
                m_impl.Tick(a_fElapsed);
            }
        }

        protected override void _Initialize()
        {
            //统一使用InputTouchImpl
            m_impl = new InputTouchImpl();
            // Sets Unity's global Input.multiTouchEnabled through the property on InputImpl.
            m_impl.multiTouchEnable = false;
        }

        protected override void _Clear()
        {
        }
    }

    /// <summary>
    /// Base for input backends: each instance creates its own event objects once, and subclasses
    /// raise them from Tick.
    /// </summary>
    public abstract class InputImpl:IUpdate
    {
        protected InputManager.TouchBeginEvent m_onTouchBegin = new InputManager.TouchBeginEvent();
        protected InputManager.TouchMoveEvent m_onTouchMove = new InputManager.TouchMoveEvent();
        protected InputManager.TouchScaleEvent m_onTouchScale = new InputManager.TouchScaleEvent();
        protected InputManager.TouchEndEvent m_onTouchEnd = new InputManager.TouchEndEvent();
        protected InputManager.ClickEvent m_onClick = new InputManager.ClickEvent();

        protected InputManager.TouchDragEvent m_onTouchDrag = new InputManager.TouchDragEvent();
        protected InputManager.TouchCanceledEvent m_onTouchCanceled = new InputManager.TouchCanceledEvent();

        public InputManager.TouchBeginEvent OnTouchBegin
        {
            get
            {
                return m_onTouchBegin;
            }
        }

        public InputManager.TouchMoveEvent OnTouchMove
        {
            get
            {
                return m_onTouchMove;
            }
        }

        public InputManager.TouchScaleEvent OnTouchScale
        {
            get
            {
                return m_onTouchScale;
            }
        }

        public InputManager.TouchEndEvent OnTouchEnd
        {
            get
            {
                return m_onTouchEnd;
            }
        }

        public InputManager.ClickEvent OnClick
        {
            get
            {
                return m_onClick;
            }
        }

        public InputManager.TouchDragEvent OnTouchDrag
        {
            get
            {
                return m_onTouchDrag;
            }
        }

        public InputManager.TouchCanceledEvent OnTouchCanceled
        {
            get
            {
                return m_onTouchCanceled;
            }
        }

        public bool multiTouchEnable
        {
            get
            {
                return Input.multiTouchEnabled;
            }
            set
            {
                Input.multiTouchEnabled = value;
            }
        }

        public abstract bool IsPointOverGUI();
        public abstract void Tick(float a_fElapsed);
    }

    //input
    public class InputMouseImpl : InputImpl
    {
        public enum EMouseTypeEnum
        {
            /// <summary>
            /// LeftButton is 0, the index that Input.GetMouseButtonDown/Up use for the left button.
            /// </summary>
            LeftButton,
        }

        private float m_scrollDistance = 0;
        /// <summary>
        /// True from the left-button down frame until its up frame; while true, every Tick reports
        /// movement and drag.
        /// </summary>
        private bool m_mousePressStatus = false;
        /// <summary>
        /// Set once any mouse axis delta is nonzero during a press, which stops the click on
        /// release.
        /// </summary>
        private bool m_bMoved = false;

        /// <summary>
        /// Raycasts the mouse position through the GUI input handler into a pooled list, and any
        /// hit counts as over the GUI; the list goes back to the pool before returning.
        /// </summary>
        public override bool IsPointOverGUI()
        {
            var eventData = new UnityEngine.EventSystems.PointerEventData(GuiManager.Get().InputHandler);
            eventData.pressPosition = Input.mousePosition;
            eventData.position = Input.mousePosition;

            var bPointOverGUI = false;
            var list = ListPool<UnityEngine.EventSystems.RaycastResult>.Get();
            GuiManager.Get().InputHandler.RaycastAll(eventData, list);
            bPointOverGUI = list.Count > 0;
            ListPool<UnityEngine.EventSystems.RaycastResult>.Release(list);

            return bPointOverGUI;
        }

        /// <summary>
        /// Down is handled before up, so a press and release in the same frame raise begin, then
        /// click and end, and the press flag is already cleared before the move block.
        /// </summary>
        public override void Tick(float a_fElapsed)
        {
            if (Input.GetMouseButtonDown((int)EMouseTypeEnum.LeftButton))
            {
                m_mousePressStatus = true;
                m_bMoved = false;
                m_onTouchBegin.Invoke(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }

            if (Input.GetMouseButtonUp((int)EMouseTypeEnum.LeftButton))
            {
                if (!m_bMoved)
                {
                    m_onClick.Invoke();
                }

                m_bMoved = false;
                m_mousePressStatus = false;
                m_onTouchEnd.Invoke(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }

            // Also runs on the press frame, so move and drag fire on every held frame even when
            // the delta is zero.
            if (m_mousePressStatus)
            {
                // The Mouse X/Y axes give per-frame deltas, so TouchMove carries a delta while
                // TouchDrag carries the absolute pointer position.
                var ptDelta = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
                if (!m_bMoved && ptDelta.sqrMagnitude > 0.0f)
                {
                    m_bMoved = true;
                }
                m_onTouchMove.Invoke(ptDelta);
                m_onTouchDrag.Invoke(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }

            //检测鼠标滚轮滚动
            m_scrollDistance = Input.GetAxis("Mouse ScrollWheel");
            // Any nonzero wheel delta, positive or negative, is passed on unchanged as the scale
            // amount.
            if (m_scrollDistance != 0 && m_onTouchScale != null)
            {
                m_onTouchScale.Invoke(m_scrollDistance);
            }
        }
    }

    //inputTouch
    public class InputTouchImpl : InputImpl
    {
        /// <summary>
        /// Id of the one finger being followed, or -1 when none; only this finger's touches raise
        /// events.
        /// </summary>
        private int m_fingerId = -1;
        /// <summary>
        /// Divisor for TouchMove deltas: a 50-pixel move reports 2 units.
        /// </summary>
        private float m_fRate = 25f;

        private float lastScaleDistance;
        private float scaleDistance;
        private bool m_bMoved = false;

        /// <summary>
        /// Same UGUI raycast test as the mouse backend, sampled at Input.mousePosition.
        /// </summary>
        public override bool IsPointOverGUI()
        {
            //Only for UGUI
            var eventData = new UnityEngine.EventSystems.PointerEventData(GuiManager.Get().InputHandler);
            eventData.pressPosition = Input.mousePosition;
            eventData.position = Input.mousePosition;

            var bPointOverGUI = false;
            var list = ListPool<UnityEngine.EventSystems.RaycastResult>.Get();
            GuiManager.Get().InputHandler.RaycastAll(eventData, list);
            bPointOverGUI = list.Count > 0;
            ListPool<UnityEngine.EventSystems.RaycastResult>.Release(list);

            return bPointOverGUI;
        }

        public override void Tick(float a_fElapsed)
        {
            //单点触摸, 水平上下移动
            if (m_fingerId < 0 && Input.touchCount == 1)
            {
                // Reached only when no finger is tracked and exactly one touch is down; a second
                // finger added later is ignored, and if two land together nothing is tracked until
                // only one remains.
                var t = Input.GetTouch(0);
                m_fingerId = t.fingerId;
            }

            // Searches this frame's touches for the tracked finger, handles its first match and
            // stops.
            if (m_fingerId >= 0)
            {
                bool bHasFingerId = false;
                for (int i = 0; i < Input.touches.Length; i++)
                {
                    if (Input.touches[i].fingerId == m_fingerId)
                    {
                        Touch t = Input.touches[i];

                        // Began is seen when the finger is taken up on its first frame; a finger
                        // taken up after another lifted is already past Began and never raises
                        // TouchBegin.
                        if (t.phase == TouchPhase.Began)
                        {
                            m_bMoved = false;
                            m_onTouchBegin.Invoke(t.position);
                        }
                        else if (t.phase == TouchPhase.Moved)
                        {
                            // Any Moved frame, however small, marks movement and cancels the
                            // click.
                            m_bMoved = true;
                            m_onTouchMove.Invoke(new Vector2(t.deltaPosition.x, t.deltaPosition.y) / m_fRate);
                            m_onTouchDrag.Invoke(new Vector2(t.position.x, t.position.y));
                        }
                        else if (t.phase == TouchPhase.Ended)
                        {
                            if (!m_bMoved)
                            {
                                m_onClick.Invoke();
                            }
                            m_bMoved = false;
                            m_onTouchEnd.Invoke(t.position);
                        }
                        else if (t.phase == TouchPhase.Canceled)
                        {
                            // A canceled touch raises only TouchCanceled, not TouchEnd or Click.
                            m_bMoved = false;
                            m_onTouchCanceled.Invoke();
                        }
                        bHasFingerId = true;
                        break;
                    }
                }

                // Once the finger is gone from Input.touches, tracking resets so the next lone
                // touch can be taken up; stationary frames keep it tracked without raising
                // anything.
                if (!bHasFingerId)
                {
                    m_fingerId = -1;
                }
            }
        }
    }

}
