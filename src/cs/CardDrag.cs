/*
 * Drives one card's touch gesture and reports each stage to Lua callbacks. After AddTouchListener
 * registers with InputManager, touch events arrive at _OnTouchBegin, _OnTouchDrag and _OnTouchEnd.
 * These tell a click from a drag, and the first vertical direction of a drag picks the CHANGE or
 * the DOWN hold. Update moves root after the pointer, plays the slide chosen by ChangeCardToUp, or
 * springs the card back to where the hold began, and LateUpdate keeps a held card on screen. Start
 * must run before any touch arrives. isExtrusion tells CardExtrusion whether it may move this
 * card's slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaInterface;

namespace cs
{
    /// <summary>
    /// 卡牌拖动脚本
    /// </summary>
    public class CardDrag : MonoBehaviour
    {
        #region 公共属性
        /// <summary>
        /// 卡牌接触类型
        /// </summary>
        public enum ECardStatus
        {
            BOUND = 0, // 回弹
            CHANGE = 1, // 切牌
            RELEASE = 2, // 释放
            INVALID = 3, // 无效
        }

        /// <summary>
        /// 卡牌根物体
        /// </summary>
        public Transform root;

        /// <summary>
        /// 状态机状态
        /// </summary>
        public EComponetState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        /// <summary>
        /// 卡牌的状态
        /// </summary>
        public ECardStatus CardState
        {
            get { return m_cardStatus; }
        }

        /// <summary>
        /// 释放回调
        /// </summary>
        public LuaFunction OnRelease
        {
            get { return m_onRelease; }
            // Every callback setter here follows this pattern: the LuaFunction held before is
            // disposed before the new one is stored, so assigning null releases the current
            // callback and leaves none.
            set
            {
                if (m_onRelease != null)
                {
                    m_onRelease.Dispose();
                    m_onRelease = null;
                }

                m_onRelease = value;
            }
        }

        /// <summary>
        /// 切牌回调
        /// </summary>
        public LuaFunction OnChange
        {
            get { return m_onChange; }
            set
            {
                if (m_onChange != null)
                {
                    m_onChange.Dispose();
                    m_onChange = null;
                }

                m_onChange = value;
            }
        }

        /// <summary>
        /// 回弹回调
        /// </summary>
        public LuaFunction OnReturnFinish
        {
            get { return m_onReturnFinish; }
            set
            {
                if (m_onReturnFinish != null)
                {
                    m_onReturnFinish.Dispose();
                    m_onReturnFinish = null;
                }

                m_onReturnFinish = value;
            }
        }

        /// <summary>
        /// 鼠标移动到另一个卡牌上触发
        /// </summary>
        public LuaFunction OnSelectTarget
        {
            get { return m_onSelectTarget; }
            set
            {
                if (m_onSelectTarget != null)
                {
                    m_onSelectTarget.Dispose();
                    m_onSelectTarget = null;
                }

                m_onSelectTarget = value;
            }
        }

        /// <summary>
        /// 拖拽开始回调
        /// </summary>
        public LuaFunction OnDragBegin
        {
            get { return m_onDragBegin; }
            set
            {
                if (m_onDragBegin != null)
                {
                    m_onDragBegin.Dispose();
                    m_onDragBegin = null;
                }

                m_onDragBegin = value;
            }
        }

        /// <summary>
        /// 拖拽结束回调
        /// </summary>
        public LuaFunction OnDragEnd
        {
            get { return m_onDragEnd; }
            set
            {
                if (m_onDragEnd != null)
                {
                    m_onDragEnd.Dispose();
                    m_onDragEnd = null;
                }

                m_onDragEnd = value;
            }
        }

        /// <summary>
        /// 拖拽回调
        /// </summary>
        public LuaFunction OnDrag
        {
            get { return m_onDrag; }
            set
            {
                if (m_onDrag != null)
                {
                    m_onDrag.Dispose();
                    m_onDrag = null;
                }

                m_onDrag = value;
            }
        }

        /// <summary>
        /// 拖起回调
        /// </summary>
        public LuaFunction OnDragUp
        {
            get { return m_onDragUp; }
            set
            {
                if (m_onDragUp != null)
                {
                    m_onDragUp.Dispose();
                    m_onDragUp = null;
                }

                m_onDragUp = value;
            }
        }

        /// <summary>
        /// 拖下回调
        /// </summary>
        public LuaFunction OnDragDown
        {
            get { return m_onDragDown; }
            set
            {
                if (m_onDragDown != null)
                {
                    m_onDragDown.Dispose();
                    m_onDragDown = null;
                }

                m_onDragDown = value;
            }
        }

        /// <summary>
        /// 点击回调
        /// </summary>
        public LuaFunction OnTouchClick
        {
            get { return m_onClick; }
            set
            {
                if (m_onClick != null)
                {
                    m_onClick.Dispose();
                    m_onClick = null;
                }

                m_onClick = value;
            }
        }

        /// <summary>
        /// 兄弟节点拉伸状态
        /// </summary>
        public bool isExtrusion = true;
        #endregion

        #region 私有属性
        /// <summary>
        /// Set once the gesture has moved vertically; while it is false, touch end is reported as a
        /// click.
        /// </summary>
        private bool m_isMove;
        /// <summary>
        /// True from DragBeginHandle until the next touch end; drag and end events are ignored
        /// while it is false.
        /// </summary>
        private bool m_isBegin;
        /// <summary>
        /// Screen clamp base: the left clamp is -40, the right one -m_nClampBase + 1 = 41, the top
        /// one -m_nClampBase + 25 = 65.
        /// </summary>
        private int m_nClampBase = -40;
        /// <summary>
        /// Per-frame displacement of the slide in Update, with x forced to 0.
        /// </summary>
        private Vector3 m_distance = Vector3.zero;
        private PointerEventData m_pointerEventData; // 射线
        List<RaycastResult> m_listRaycastResult;	// 存储射线结果的容器
        /// <summary>
        /// ChangeCardToUp overwrites y with -2 times the absolute value of the clamped speed, so a
        /// slide's acceleration always points toward negative y.
        /// </summary>
        private Vector3 m_vec3Acceleration = new Vector3(-10.0f, -10f, 0f);
        /// <summary>
        /// Slide velocity: copied from the follow damping velocity while in DOWN, then integrated
        /// with the acceleration on each slide frame.
        /// </summary>
        private Vector3 currSpeed = Vector3.zero;

        private Vector2 m_beinDragPos = Vector2.zero; // 每次开始拖拽的时候的位置, 把手指刚点下的时候的坐标记录下来
        private Vector2 m_endDragPos = Vector2.zero; // 记录每次拖拽结束的时候的坐标, 手指从屏幕上抬起的时候的坐标
        /// <summary>
        /// Start position minus current touch position. Screen y grows upward, so a positive y
        /// means the finger has moved down.
        /// </summary>
        private Vector3 m_dragOffset;

        /// <summary>
        /// Card-local probe points set in Start for _InScreen. m_leftPos is negated before use, so
        /// both side probes sit 50 units above the pivot, half the rect width to its left and
        /// right, and m_veticalPos is half the rect height above it.
        /// </summary>
        private Vector3 m_leftPos;
        private Vector3 m_rightPos;
        private Vector3 m_veticalPos;

        private ECardStatus m_cardStatus; // 这个卡牌的状态  回弹  切牌   释放

        private GuiButton m_guiButton; // 点击标签
        /// <summary>
        /// Read by Update, LateUpdate and CardExtrusion: DOWN or CHANGE while held, SLIDE and
        /// RETURN while animating, NONE when idle.
        /// </summary>
        private EComponetState m_state;
        /// <summary>
        /// Sibling index saved by OnFloatUp and restored when the card is put back in order.
        /// </summary>
        private int m_curSiblingIndex;
        private Vector3 m_oldPos;
        private Vector3 m_beginPos;// 开始点下的时候的坐标
        /// <summary>
        /// Set only by ChangeCardToDown; the pointer-follow and screen-clamp code read it.
        /// </summary>
        private Camera m_camera;
        /// <summary>
        /// SmoothDamp velocity shared by the pointer follow and the return spring, so a return
        /// starts with whatever velocity the hold left.
        /// </summary>
        private Vector3 m_vec3MoveVelocity = Vector3.zero;

        private LuaFunction m_onRelease;     // 卡牌释放回调
        private LuaFunction m_onReturnFinish;// 回弹结束执行函数
        private LuaFunction m_onChange;      // 卡牌切牌回调
        private LuaFunction m_onSelectTarget; // 卡牌移动到另一个卡牌上触发
        private LuaFunction m_onDragBegin;   // 卡牌拖拽开始时触发
        private LuaFunction m_onDrag;        // 卡牌拖拽中触发
        private LuaFunction m_onDragEnd;     // 卡牌拖拽结束时触发
        private LuaFunction m_onDragUp;      // 卡牌拖起时触发
        private LuaFunction m_onDragDown;	// 卡牌拖下时触发
        private LuaFunction m_onClick;       // 卡牌点击回调
        #endregion

        #region 声明周期函数
        // Use this for initialization
        public void Start()
        {
            // 状态转换
            m_state = EComponetState.NONE;
            // Starting INVALID means the card neither follows the pointer nor takes the upward
            // drag until DragBeginHandle sets BOUND.
            m_cardStatus = ECardStatus.INVALID;

            m_isMove = false;
            m_isBegin = false;

            // This button is passed to every callback call except OnDragBegin, and its Owner
            // supplies the raycaster in _OnTouchBegin.
            m_guiButton = this.GetComponent<GuiButton>();
            if (root == null)
            {
                Logger.Error("DragComponent root is null");
            }

            // Example: a 200 by 300 rect gives side probes at (-100, 50) and (100, 50) and a top
            // probe at (0, 150).
            Rect rcTransform = this.GetComponent<RectTransform>().rect;
            m_leftPos = new Vector3(rcTransform.width / 2, -50f, 0f);
            m_rightPos = new Vector3(rcTransform.width / 2, 50f, 0f);
            m_veticalPos = new Vector3(0, rcTransform.height / 2, 0f);

            // The pointer data and result list are reused for every touch begin instead of being
            // created per raycast.
            m_pointerEventData = new PointerEventData(Singleton<GuiManager>.Get().InputHandler);
            m_listRaycastResult = new List<RaycastResult>();
        }

        public void AddTouchListener()
        {
            // Resets the hold state before subscribing the three touch handlers;
            // RemoveTouchListener unsubscribes the same method groups.
            m_state = EComponetState.NONE;
            Singleton<InputManager>.Get().OnTouchBegin.AddListener(_OnTouchBegin);
            Singleton<InputManager>.Get().OnTouchDrag.AddListener(_OnTouchDrag);
            Singleton<InputManager>.Get().OnTouchEnd.AddListener(_OnTouchEnd);
        }

        public void RemoveTouchListener()
        {
            Singleton<InputManager>.Get().OnTouchBegin.RemoveListener(_OnTouchBegin);
            Singleton<InputManager>.Get().OnTouchDrag.RemoveListener(_OnTouchDrag);
            Singleton<InputManager>.Get().OnTouchEnd.RemoveListener(_OnTouchEnd);
        }

        /// <summary>
        /// 将卡牌改为拖动状态
        /// </summary>
        public void ChangeCardToDown(bool b_change = false)
        {
            // The hold is taken only when cardControl.IsPlaying() is false or the parent group's
            // userDataInt is 0. isExtrusion is cleared either way, so CardExtrusion stops moving
            // this slot.
            GuiControl cardControl = root.GetComponentInParent<GuiControl>();
            GuiControl cardGroup = root.parent.GetComponentInParent<GuiControl>();
            if (!cardControl.IsPlaying() || cardGroup.userDataInt == 0)
            {
                m_camera = Singleton<GuiManager>.Get().UIRoot.GetComponentInChildren<Camera>();
                m_state = EComponetState.DOWN;

                if (b_change)
                {
                    // CHANGE differs from DOWN in Update: the card follows the pointer only below
                    // m_beginPos.y, and no slide speed is recorded.
                    m_state = EComponetState.CHANGE;
                }

                m_oldPos = Vector3.zero;
                // RETURN later springs the card back to this position.
                m_beginPos = root.position;
                OnFloatUp();
                // BOUND means a plain release springs back unless ChangeCardToUp sees a large
                // enough swipe.
                m_cardStatus = ECardStatus.BOUND;
            }

            isExtrusion = false;
        }

        public void SetCardInvalid()
        {
            // INVALID stops the pointer follow, sends a sliding card to RETURN and blocks the
            // upward drag path.
            m_cardStatus = ECardStatus.INVALID;
        }

        /// <summary>
        /// 回弹
        /// </summary>
        public void ChangeCardToUp()
        {
            // Classifies the finished drag from the screen positions stored at touch begin and
            // end, then leaves the card in SLIDE for Update to animate.
            m_state = EComponetState.SLIDE;

            // Atan2 of the absolute offsets gives the angle from horizontal in radians, between 0
            // and π/2. The 0.5 limit is about 29 degrees, and sqrDistance > 15000 needs a swipe
            // longer than about 122 pixels.
            float x = Mathf.Abs(m_beinDragPos.x - m_endDragPos.x);
            float y = Mathf.Abs(m_beinDragPos.y - m_endDragPos.y);
            float angle = Mathf.Atan2(y, x);
            float sqrDistance = x * x + y * y;
            // An INVALID card can only become CHANGE. Otherwise it stays INVALID, and Update then
            // sends it straight to RETURN.
            if (m_cardStatus == ECardStatus.INVALID)
            {
                if (m_beinDragPos.y > m_endDragPos.y && angle > 0.5 && sqrDistance > 15000)
                {
                    m_cardStatus = ECardStatus.CHANGE;
                    // The vertical speed is raised to at least -5 and the acceleration set to -2
                    // times its absolute value; for example, a speed of -300 becomes -5 with
                    // acceleration -10.
                    currSpeed.y = Mathf.Max(currSpeed.y, -5f);
                    m_vec3Acceleration.y = -2f * Mathf.Abs(currSpeed.y);
                }
            }
            else
            {
                m_cardStatus = ECardStatus.BOUND;
                // Example: begin (100, 400) and end (120, 200) give x 20, y 200, an angle of about
                // 1.47 and sqrDistance 40400. The finger moved down, so the card becomes CHANGE.
                if (m_beinDragPos.y > m_endDragPos.y && angle > 0.5 && sqrDistance > 15000)
                {
                    m_cardStatus = ECardStatus.CHANGE;
                    currSpeed.y = Mathf.Max(currSpeed.y, -5f);
                    m_vec3Acceleration.y = -2f * Mathf.Abs(currSpeed.y);
                }

                // An upward swipe of the same size becomes RELEASE, with speed clamped to 200..450
                // and acceleration set to -2 times it; for example, 120 becomes 200 with
                // acceleration -400. Every other drag stays BOUND and springs back.
                if (m_beinDragPos.y < m_endDragPos.y && angle > 0.5 && sqrDistance > 15000)
                {
                    m_cardStatus = ECardStatus.RELEASE;
                    currSpeed.y = Mathf.Max(currSpeed.y, 200f);
                    currSpeed.y = Mathf.Min(currSpeed.y, 450f);
                    m_vec3Acceleration.y = -2f * Mathf.Abs(currSpeed.y);
                }
            }
        }

        public void OnFinish()
        {
            // Update performs the spring-back; the sibling order is restored at once.
            m_state = EComponetState.RETURN;
            root.SetSiblingIndex(m_curSiblingIndex);
        }

        /// <summary>
        /// 将卡牌移动到开始位置
        /// </summary>
        public void CardTryMoveToBegin()
        {
            // Acts only while sliding or held in DOWN, so a CHANGE hold is left alone. The INVALID
            // mark keeps the card from following the pointer until the next DragBeginHandle.
            if (m_state == EComponetState.SLIDE || m_state == EComponetState.DOWN)
            {
                OnFinish();
                SetCardInvalid();
            }
        }

        public void OnFloatUp()
        {
            // The saved index lets OnFinish, touch end and the return put the card back. A second
            // call before a restore overwrites it with the already-raised index.
            m_curSiblingIndex = root.GetSiblingIndex();
            root.SetAsLastSibling();
        }

        public void DragBeginHandle()
        {
            // Arms this card for a new gesture, so drag and end events are accepted; BOUND also
            // allows following and the upward drag.
            m_state = EComponetState.NONE;
            m_cardStatus = ECardStatus.BOUND;
            m_isBegin = true;
            m_isMove = false;
        }

        /// <summary>
        /// 点下触发事件
        /// </summary>
        public void _OnTouchBegin(Vector2 a_pos)
        {
            // Raycasts the touch against the GraphicRaycaster on the button's Owner. Nothing is
            // armed if no UI graphic is hit.
            m_pointerEventData.pressPosition = a_pos;
            m_pointerEventData.position = a_pos;
            m_listRaycastResult.Clear();

            m_guiButton.Owner.GetComponent<GraphicRaycaster>().Raycast(m_pointerEventData, m_listRaycastResult);
            if (m_listRaycastResult.Count > 0)
            {
                // The start position is stored on this component even when the hit object belongs
                // to another card.
                m_beinDragPos = a_pos;
                // Without an OnDragBegin callback no card is armed, so the drag and end handlers
                // ignore the whole gesture.
                if (OnDragBegin != null)
                {
                    // Only the first result is used. It is armed through its own CardDrag, which
                    // need not be this one.
                    GuiButton guiButton = m_listRaycastResult[0].gameObject.GetComponent<GuiButton>();
                    if (guiButton != null)
                    {
                        OnDragBegin.Call(guiButton);

                        CardDrag cardDrag = guiButton.GetComponent<CardDrag>();
                        if (cardDrag != null)
                        {
                            cardDrag.DragBeginHandle();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 放起触发事件
        /// </summary>
        public void _OnTouchEnd(Vector2 a_pos)
        {
            // Only an armed gesture is handled, and it is disarmed first, so a second end event
            // does nothing.
            if (m_isBegin == true)
            {
                m_isBegin = false;
                // A gesture with no vertical movement counts as a click.
                if (m_isMove == false)
                {
                    if (OnTouchClick != null)
                    {
                        OnTouchClick.Call(m_guiButton);
                    }
                }
                else
                {
                    if (OnDragEnd != null)
                    {
                        OnDragEnd.Call(m_guiButton, a_pos.x, a_pos.y);
                    }

                    m_endDragPos = a_pos;
                    // A card that is not INVALID restores its sibling order and is classified. An
                    // INVALID card is only reset to BOUND for the next gesture.
                    if (m_cardStatus != ECardStatus.INVALID)
                    {
                        root.SetSiblingIndex(m_curSiblingIndex);
                        ChangeCardToUp();
                    }
                    else
                    {
                        m_cardStatus = ECardStatus.BOUND;
                    }
                }
                m_isMove = false;
            }
        }

        /// <summary>
        /// 拖拽触发事件
        /// </summary>
        public void _OnTouchDrag(Vector2 a_touchPos)
        {
            if (m_isBegin == true)
            {
                // Only the first frame with a nonzero vertical offset picks the direction; later
                // frames just report OnDrag. A purely horizontal drag leaves m_isMove false, so
                // its end counts as a click.
                m_dragOffset = m_beinDragPos - a_touchPos;

                if (m_dragOffset.y > 0 && !m_isMove)
                {
                    m_isMove = true;
                    if (OnDragDown != null)
                    {
                        OnDragDown.Call(m_guiButton);
                    }
                    // Dragging down starts a CHANGE hold even when the card is INVALID.
                    ChangeCardToDown(true);
                }
                else if (m_dragOffset.y < 0 && !m_isMove)
                {
                    m_isMove = true;
                    if (OnDragUp != null)
                    {
                        OnDragUp.Call(m_guiButton);
                    }

                    // Dragging up starts a DOWN hold only for a card that is not INVALID.
                    if (m_cardStatus != ECardStatus.INVALID)
                        ChangeCardToDown(false);
                }

                if (OnDrag != null)
                {
                    OnDrag.Call(m_guiButton, a_touchPos.x, a_touchPos.y);
                }
            }
        }

        public void LateUpdate()
        {
            // Clamping after Update stops that frame's follow move from leaving a held card off
            // screen.
            if (m_state == EComponetState.CHANGE || m_state == EComponetState.DOWN)
            {
                _InScreen();
            }
        }

        // Update is called once per frame
        public void Update()
        {
            // 拖动中跟随输入位置
            if (m_isBegin && m_isMove && m_cardStatus != ECardStatus.INVALID)
            {
                if (m_state == EComponetState.CHANGE || m_state == EComponetState.DOWN)
                {
                    Vector3 pos = Vector3.zero;
                    // The follow target is Input.mousePosition converted through m_camera with z
                    // dropped, not the position passed to the touch handlers.
                    Vector3 targetPos = m_camera.ScreenToWorldPoint(Input.mousePosition);
                    Vector3 target = new Vector3(targetPos.x, targetPos.y, 0f);

                    // Within 0.01 units the card snaps to the target, which ends SmoothDamp's slow
                    // final approach. Otherwise it eases with a smooth time of 0.04 s, capped at
                    // 5000 units per second.
                    if ((target - root.position).sqrMagnitude > 0.0001f)
                    {
                        pos = Vector3.SmoothDamp(root.position, target, ref m_vec3MoveVelocity, 0.04f, 5000f);
                    }
                    else
                    {
                        pos = target;
                    }

                    if (m_state == EComponetState.CHANGE)
                    {
                        // In CHANGE the card moves only while the new position is below where the
                        // hold began; upward moves are dropped.
                        if (pos.y < m_beginPos.y)
                        {
                            root.position = pos;
                        }
                    }

                    if (m_state == EComponetState.DOWN)
                    {
                        root.position = pos;
                        // The follow velocity becomes the starting slide speed that ChangeCardToUp
                        // clamps.
                        currSpeed = m_vec3MoveVelocity;
                    }
                }
            }

            if (m_state == EComponetState.SLIDE)
            {
                // BOUND and INVALID cards do not slide; they go straight to RETURN.
                if (m_cardStatus == ECardStatus.BOUND || m_cardStatus == ECardStatus.INVALID)
                {
                    m_state = EComponetState.RETURN;
                }
                else
                {
                    // Displacement per frame is v·dt + a·dt², with x dropped so the slide is
                    // purely vertical.
                    m_distance = currSpeed * Time.deltaTime + m_vec3Acceleration * Time.deltaTime * Time.deltaTime;
                    m_distance.x = 0f;
                    float step = Mathf.Abs(m_distance.y);
                    float y = root.position.y;

                    // && binds tighter than ||. RELEASE keeps moving while the frame step exceeds
                    // 5 units; CHANGE keeps moving while it exceeds 80 units and y ≥ -500. With v
                    // 450, a -900 and dt 0.016, the step is 7.2 - 0.23 ≈ 6.97, so a RELEASE slide
                    // continues.
                    if (step > 5f && m_cardStatus == ECardStatus.RELEASE || step > 80f && m_cardStatus == ECardStatus.CHANGE && y >= -500f)
                    {
                        currSpeed += m_vec3Acceleration * Time.deltaTime;
                        root.position = root.position + m_distance;
                        if (m_cardStatus == ECardStatus.RELEASE)
                        {
                            _InScreen();
                        }
                    }
                    else
                    {
                        // The slide ends in NONE, not RETURN, so the card is left where it
                        // stopped.
                        m_state = EComponetState.NONE;

                        if (m_cardStatus == ECardStatus.CHANGE)
                        {
                            if (OnChange != null)
                            {
                                OnChange.Call(m_guiButton);
                            }
                        }
                        else
                        {
                            if (OnRelease != null)
                            {
                                OnRelease.Call(m_guiButton);
                            }
                        }
                    }
                }
            }

            //回弹
            if (m_state == EComponetState.RETURN)
            {
                // Springs back to m_beginPos with the same damping as the follow. Within 0.01
                // units it snaps, restores sibling order, lets CardExtrusion move the slot again
                // and reports OnReturnFinish.
                if (Vector3.SqrMagnitude(m_beginPos - root.position) > 0.0001f)
                {
                    root.position = Vector3.SmoothDamp(root.position, m_beginPos, ref m_vec3MoveVelocity, 0.04f, 5000f);
                }
                else
                {
                    root.SetSiblingIndex(m_curSiblingIndex);
                    root.position = m_beginPos;
                    m_state = EComponetState.NONE;

                    isExtrusion = true;
                    if (OnReturnFinish != null)
                    {
                        OnReturnFinish.Call(m_guiButton);
                    }
                }
            }
        }

        public void InitStat()
        {
            // Resets only the state machine; card status, flags and position are kept.
            m_state = EComponetState.NONE;
        }

        #endregion

        // 约束在屏幕内
        private void _InScreen()
        {
            // Returns at once unless InputManager reports the pointer over the GUI.
            if (!Singleton<InputManager>.Get().IsPointOverGUI())
            {
                return;
            }

            // Each probe goes from card space to world space, then to viewport space, where 0..1
            // on both axes is on screen.
            Vector3 worldPointLeft = root.TransformPoint(-m_leftPos);
            Vector3 viewportLeft = m_camera.WorldToViewportPoint(worldPointLeft);

            Vector3 worldPointRight = root.TransformPoint(m_rightPos);
            Vector3 viewportRight = m_camera.WorldToViewportPoint(worldPointRight);

            Vector3 worldPointVertical = root.TransformPoint(m_veticalPos);
            Vector3 viewportVertical = m_camera.WorldToViewportPoint(worldPointVertical);

            float y = root.position.y;
            float x = root.position.x;
            // A probe outside the viewport sets that axis to a fixed world coordinate from
            // m_nClampBase, not to the nearest edge. The right check runs after the left one, so
            // it wins when both fail.
            if (!(viewportLeft.x > 0 && viewportLeft.x < 1 && viewportLeft.y > 0 && viewportLeft.y < 1))
            {
                x = m_nClampBase;
            }

            if (!(viewportRight.x > 0 && viewportRight.x < 1 && viewportRight.y > 0 && viewportRight.y < 1))
            {
                x = -m_nClampBase + 1;
            }

            if (!(viewportVertical.x > 0 && viewportVertical.x < 1 && viewportVertical.y > 0 && viewportVertical.y < 1))
            {
                y = -m_nClampBase + 25;
            }
            // Every call that passes the GUI check writes z = 0, even when no probe was outside.
            root.position = new Vector3(x, y, 0f);
        }
    }
}
