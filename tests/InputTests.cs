/*
 * Drives the game's touch, mouse, card-drag, curve and list-item input code by setting the static
 * Input state and stepping frames, then checks the events each part raises. _Tick is the
 * heartbeat: it sets Input.touches, ticks the InputManager and runs one FrameLoop frame, so every
 * touch sequence is fed one 0.05 s frame at a time. C# listeners write into m_log through _Record,
 * while card and list callbacks are Lua functions from _Lua that write into the Lua table held in
 * m_rec. Dispose resets the shared Input values and destroys the singletons, so each test starts
 * from fresh managers.
 */
using System;
using System.Collections.Generic;
using cs;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so the fields below
    /// never carry over between tests, but the static Input values and singletons do.
    /// </summary>
    public class InputTests : IDisposable
    {
        /// <summary>
        /// Entries from the C# listeners hooked by _Record, flushed by _Log.
        /// </summary>
        private readonly List<string> m_log = new List<string>();
        /// <summary>
        /// Created on the first _Lua call and still null in tests that never use Lua, hence the
        /// null check in Dispose.
        /// </summary>
        private LuaState m_lua;
        /// <summary>
        /// The Lua global Rec, set only once _Lua has built the state.
        /// </summary>
        private LuaTable m_rec;

        public void Dispose()
        {
            // Input is static, so every value a test may have set is put back; multiTouchEnabled
            // goes back to true so the next test can see the InputManager switch it off again.
            Input.touches = new Touch[0];
            Input.axes.Clear();
            Array.Clear(Input.mouseButtonsDown);
            Array.Clear(Input.mouseButtonsUp);
            Input.mousePosition = Vector3.zero;
            Input.multiTouchEnabled = true;
            // Destroying the singletons makes the next Get build new managers with no listeners
            // left from this test.
            Singleton<InputManager>.Destroy();
            Singleton<CameraManager>.Destroy();
            Singleton<GuiManager>.Destroy();
            FrameLoop.Clear();
            if (m_lua != null)
            {
                m_lua.Dispose();
            }
        }

        /// <summary>
        /// Each entry is the event name followed by its argument's ToString, which for a Vector2
        /// gives one decimal, e.g. "begin(100.0, 100.0)", and for the scale float gives e.g.
        /// "scale-0.5".
        /// </summary>
        private void _Record(UnityEvent<Vector2> a_begin, UnityEvent<Vector2> a_move, UnityEvent<Vector2> a_drag, UnityEvent<Vector2> a_end, UnityEvent a_click, UnityEvent a_cancel, UnityEvent<float> a_scale)
        {
            a_begin.AddListener(p => m_log.Add("begin" + p));
            a_move.AddListener(p => m_log.Add("move" + p));
            a_drag.AddListener(p => m_log.Add("drag" + p));
            a_end.AddListener(p => m_log.Add("end" + p));
            a_click.AddListener(() => m_log.Add("click"));
            a_cancel.AddListener(() => m_log.Add("cancel"));
            a_scale.AddListener(f => m_log.Add("scale" + f));
        }

        private string _Log()
        {
            // Joining with spaces and clearing means each assertion sees only the events raised
            // since the previous _Log call.
            string log = string.Join(" ", m_log);
            m_log.Clear();
            return log;
        }

        private static Touch _T(TouchPhase a_phase, float a_x, float a_y, int a_nId = 0, float a_dx = 0f)
        {
            // Only the x part of deltaPosition can be set; fingerId defaults to 0, the first
            // finger.
            return new Touch { fingerId = a_nId, phase = a_phase, position = new Vector2(a_x, a_y), deltaPosition = new Vector2(a_dx, 0f) };
        }

        /// <summary>
        /// One frame with these touches down, the first one also being the mouse position.
        /// </summary>
        private static void _Tick(params Touch[] a_touches)
        {
            // Calling with no touches empties Input.touches but leaves mousePosition where the
            // last touch put it.
            Input.touches = a_touches;
            if (a_touches.Length > 0)
            {
                Input.mousePosition = a_touches[0].position;
            }
            // The InputManager is ticked before the frame runs, both with the same 0.05 s step.
            Singleton<InputManager>.Get().Tick(0.05f);
            FrameLoop.RunFrame(0.05f);
        }

        /// <summary>
        /// Sets the left-button flags and ticks the mouse directly, with no InputManager or frame
        /// loop; the flags stay as set until the next call.
        /// </summary>
        private static void _Mouse(InputMouseImpl a_mouse, bool a_bDown, bool a_bUp)
        {
            Input.mouseButtonsDown[0] = a_bDown;
            Input.mouseButtonsUp[0] = a_bUp;
            a_mouse.Tick(0.05f);
        }

        private LuaFunction _Lua(string a_strName)
        {
            // The state is built once per test instance; later calls only look the function up.
            if (m_lua == null)
            {
                m_lua = new LuaState();
                m_lua.BeginModule(null);
                // Join takes a List<string> from stack slot 1 and pushes it back as one
                // comma-separated string, returning 1 result to Lua.
                m_lua.RegFunction("Join", L => { ToLua.Push(L, string.Join(",", (List<string>)ToLua.ToObject(L, 1))); return 1; });
                m_lua.EndModule();
                // Each recorder named in the list appends its name and ';' to Rec.log and stores
                // its argument under Rec[name]; OnUp stores the index and the joined names.
                m_lua.DoString(@"Rec = { log = '' }
for _, n in ipairs({ 'begin', 'up', 'down', 'click', 'change', 'release', 'back', 'add' }) do
  _G[n] = function(b) Rec.log = Rec.log .. n .. ';' Rec[n] = b end
end
function OnUp(i, names) Rec.index, Rec.names = i, Join(names) end");
                m_rec = m_lua.GetTable("Rec");
            }
            return m_lua.GetFunction(a_strName);
        }

        /// <summary>
        /// The RectTransform is required at creation, so asking for RectTransform returns that
        /// existing component instead of adding another.
        /// </summary>
        private static T _UI<T>(string a_strName, Transform a_parent, float a_x, float a_y, float a_w, float a_h) where T : Component
        {
            GameObject go = new GameObject(a_strName, typeof(RectTransform));
            // With worldPositionStays false the local position below is relative to the parent.
            go.transform.SetParent(a_parent, false);
            go.transform.localPosition = new Vector3(a_x, a_y, 0f);
            ((RectTransform)go.transform).sizeDelta = new Vector2(a_w, a_h);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// A hand window, copied from its prefab as the game opens windows, holding Card1 to Card4
        /// in a row at y 130, each a button with a card drag.
        /// </summary>
        private CardDrag[] _Hand(bool a_bExtrusion)
        {
            // Getting the GuiManager creates it before the window is built and initialized.
            Singleton<GuiManager>.Get();
            GameObject prefab = new GameObject("Hand", typeof(RectTransform), typeof(GuiObject), typeof(GraphicRaycaster), typeof(GuiControl));
            if (a_bExtrusion)
            {
                prefab.AddComponent<CardExtrusion>();
            }
            for (int i = 0; i < 4; i++)
            {
                // Cards are placed at x = 150 + 110 × i, so at 150, 260, 370 and 480, the
                // positions the card tests press and check.
                GuiButton button = _UI<GuiButton>("Card" + (i + 1), prefab.transform, 150f + 110f * i, 130f, 100f, 140f);
                button.gameObject.AddComponent<Image>();
                button.gameObject.AddComponent<CardDrag>().root = button.transform;
            }
            AssetBundle.Provide(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Hand.prefab"), prefab);
            // The cards are taken from this copy, not from the prefab; GetChild(i) follows
            // creation order, so cards[i] is Card(i + 1).
            GameObject hand = UnityEngine.Object.Instantiate(prefab);
            CardDrag[] cards = new CardDrag[4];
            for (int i = 0; i < 4; i++)
            {
                cards[i] = hand.transform.GetChild(i).GetComponent<CardDrag>();
                cards[i].OnDragUp = _Lua("up");
                cards[i].OnDragDown = _Lua("down");
                cards[i].OnTouchClick = _Lua("click");
                cards[i].OnChange = _Lua("change");
                cards[i].OnRelease = _Lua("release");
                cards[i].OnReturnFinish = _Lua("back");
                // The touch listener is added after every callback has been assigned.
                cards[i].AddTouchListener();
            }
            cards[0].OnDragBegin = _Lua("begin");
            // Initialize must report success for the hand to count as a UI window.
            Assert.True(hand.GetComponent<GuiObject>().Initialize("Hand", EGuiObjectType.UI, false));
            FrameLoop.RunFrame(0.05f);
            return cards;
        }

        /// <summary>
        /// Press, move once, hold still for a while, let go, then frames without touches.
        /// </summary>
        private static void _Drag(float a_x, float a_y, float a_x2, float a_y2)
        {
            _Tick(_T(TouchPhase.Began, a_x, a_y));
            // Move and hold happen only when y changes; with the same y the touch goes straight
            // from Began to Ended, which the card tests use as a tap.
            if (a_y2 != a_y)
            {
                _Tick(_T(TouchPhase.Moved, a_x2, a_y2));
                // Ten stationary frames hold the card for 0.5 s at 0.05 s per frame.
                for (int i = 0; i < 10; i++)
                {
                    _Tick(_T(TouchPhase.Stationary, a_x2, a_y2));
                }
            }
            _Tick(_T(TouchPhase.Ended, a_x2, a_y2));
            // Thirty frames with no touch, 1.5 s, run after release before the caller checks
            // positions and the log.
            for (int i = 0; i < 30; i++)
            {
                _Tick();
            }
        }

        private string _RecLog()
        {
            // Reading and clearing Rec.log means each call returns only the entries since the
            // previous call.
            string log = (string)m_rec["log"];
            m_rec["log"] = string.Empty;
            return log;
        }

        [Fact]
        public void TouchesBecomeBeginMoveDragEndAndATapClicks()
        {
            InputManager input = Singleton<InputManager>.Get();
            // Getting the InputManager turns multitouch off; Dispose sets it back to true.
            Assert.False(Input.multiTouchEnabled);
            _Record(input.OnTouchBegin, input.OnTouchMove, input.OnTouchDrag, input.OnTouchEnd, input.OnClick, input.OnTouchCanceled, input.OnTouchScale);

            // Move reports a scaled delta rather than pixels: a deltaPosition x of 50 gives
            // move(2.0, 0.0) here, and 25 gives move(1.0, 0.0) below.
            _Tick(_T(TouchPhase.Began, 100f, 100f));
            _Tick(_T(TouchPhase.Moved, 150f, 100f, 0, 50f));
            _Tick(_T(TouchPhase.Ended, 150f, 100f));
            _Tick();
            Assert.Equal("begin(100.0, 100.0) move(2.0, 0.0) drag(150.0, 100.0) end(150.0, 100.0)", _Log());

            // A touch that ends where it began raises click before end; a canceled touch raises
            // cancel and no end.
            _Tick(_T(TouchPhase.Began, 10f, 10f));
            _Tick(_T(TouchPhase.Ended, 10f, 10f));
            _Tick();
            _Tick(_T(TouchPhase.Began, 5f, 5f, 1));
            _Tick(_T(TouchPhase.Canceled, 5f, 5f, 1));
            _Tick();
            Assert.Equal("begin(10.0, 10.0) click end(10.0, 10.0) begin(5.0, 5.0) cancel", _Log());

            // Two fingers landing together: the first one is the touch.
            _Tick(_T(TouchPhase.Began, 20f, 20f), _T(TouchPhase.Began, 30f, 30f, 1));
            _Tick(_T(TouchPhase.Ended, 20f, 20f));
            _Tick();
            Assert.Equal("begin(20.0, 20.0) click end(20.0, 20.0)", _Log());

            // Only the first finger counts; one latched after it began raises no begin.
            _Tick(_T(TouchPhase.Began, 1f, 1f));
            // Finger 0 ends while finger 1 lands in the same frame; of finger 1's two Moved frames
            // the log holds one move and one drag, the drag at the second position (59, 9).
            _Tick(_T(TouchPhase.Ended, 1f, 1f), _T(TouchPhase.Began, 9f, 9f, 1));
            _Tick(_T(TouchPhase.Moved, 34f, 9f, 1, 25f));
            _Tick(_T(TouchPhase.Moved, 59f, 9f, 1, 25f));
            Assert.Equal("begin(1.0, 1.0) click end(1.0, 1.0) move(1.0, 0.0) drag(59.0, 9.0)", _Log());
        }

        [Fact]
        public void MouseGivesAxisMovesClicksAndWheelScale()
        {
            InputMouseImpl mouse = new InputMouseImpl();
            _Record(mouse.OnTouchBegin, mouse.OnTouchMove, mouse.OnTouchDrag, mouse.OnTouchEnd, mouse.OnClick, mouse.OnTouchCanceled, mouse.OnTouchScale);
            // Pressing at (10, 20) raises begin, a zero move and a drag in the same tick; the move
            // then takes its x from the "Mouse X" axis, 1.5, not from the 20 px position change.
            Input.mousePosition = new Vector3(10f, 20f, 0f);
            _Mouse(mouse, true, false);
            Input.axes["Mouse X"] = 1.5f;
            Input.mousePosition = new Vector3(30f, 20f, 0f);
            _Mouse(mouse, false, false);
            Input.axes.Clear();
            // The release after movement raises end with no click.
            _Mouse(mouse, false, true);
            Assert.Equal("begin(10.0, 20.0) move(0.0, 0.0) drag(10.0, 20.0) move(1.5, 0.0) drag(30.0, 20.0) end(30.0, 20.0)", _Log());

            // A press and release without movement add a click before end; the wheel axis of -0.5
            // is reported as scale-0.5 on a tick with no button change.
            _Mouse(mouse, true, false);
            _Mouse(mouse, false, true);
            Input.axes["Mouse ScrollWheel"] = -0.5f;
            _Mouse(mouse, false, false);
            Assert.Equal("begin(30.0, 20.0) move(0.0, 0.0) drag(30.0, 20.0) click end(30.0, 20.0) scale-0.5", _Log());
        }

        [Fact]
        public void PointerFindsTheGuiAndTheWorldPoint()
        {
            InputManager input = Singleton<InputManager>.Get();
            // A 100 × 100 panel at the UI root's origin, which the pointer at (640, 360) hits and
            // (100, 50) misses.
            _UI<Image>("Panel", Singleton<GuiManager>.Get().UIRoot.transform, 0f, 0f, 100f, 100f);
            Input.mousePosition = new Vector3(640f, 360f, 0f);
            Assert.True(input.IsPointOverGUI());
            Input.mousePosition = new Vector3(100f, 50f, 0f);
            Assert.False(input.IsPointOverGUI());
            Assert.False(new InputMouseImpl().IsPointOverGUI());
            // The screen point (100, 50) maps to (100, 50, -100) through the camera named
            // "UICamera"; an unknown camera name gives Vector3.zero.
            Assert.Equal(new Vector3(100f, 50f, -100f), input.GetWorldPosition("UICamera"));
            Assert.Equal(Vector3.zero, input.GetWorldPosition("NoCamera"));
        }

        [Fact]
        public void CardsSwapReleaseReturnAndClickAsTheyAreDragged()
        {
            CardDrag[] cards = _Hand(false);
            // A tap on x 480 hits Card4, and the click callback receives that card's GuiButton.
            _Drag(480f, 130f, 480f, 130f);
            Assert.Equal("begin;click;", _RecLog());
            Assert.Same(cards[3].GetComponent<GuiButton>(), m_rec["click"]);

            // Dragging Card1 down from y 130 to 5 raises down then change, and the card stays at y
            // 5 in the CHANGE state.
            _Drag(150f, 130f, 150f, 5f);
            Assert.Equal("begin;down;change;", _RecLog());
            Assert.Same(cards[0].GetComponent<GuiButton>(), m_rec["change"]);
            Assert.Equal((CardDrag.ECardStatus.CHANGE, 5f), (cards[0].CardState, cards[0].root.position.y));

            // Dragging Card3 up by 130 px raises up then release, and the card ends above the
            // finger, between y 270 and 300.
            _Drag(370f, 130f, 370f, 260f);
            Assert.Equal("begin;up;release;", _RecLog());
            Assert.Same(cards[2].GetComponent<GuiButton>(), m_rec["release"]);
            Assert.InRange(cards[2].root.position.y, 270f, 300f);

            // Dragging Card2 up by only 40 px raises up then back instead, and the card returns to
            // (260, 130) at sibling index 1 with State NONE.
            _Drag(260f, 130f, 260f, 170f);
            Assert.Equal("begin;up;back;", _RecLog());
            Assert.Equal((new Vector3(260f, 130f, 0f), 1, EComponetState.NONE), (cards[1].root.position, cards[1].root.GetSiblingIndex(), cards[1].State));
        }

        [Fact]
        public void HandSqueezesAroundAHeldCardAndRefillsAfterOneLeaves()
        {
            CardDrag[] cards = _Hand(true);
            CardExtrusion extrusion = cards[0].root.parent.GetComponent<CardExtrusion>();
            extrusion.OnAddCard = _Lua("add");
            // Card2 is pressed and raised by 10 px, then held for 1 s.
            _Tick(_T(TouchPhase.Began, 260f, 130f));
            _Tick(_T(TouchPhase.Moved, 260f, 140f));
            for (int i = 0; i < 20; i++)
            {
                _Tick(_T(TouchPhase.Stationary, 260f, 140f));
            }
            // While it is held the neighbours are pushed out: Card1 from 150 to 144.5, Card3 from
            // 370 to 375.5 and Card4 from 480 to 484, while Card2 stays at 260.
            Assert.Equal(new[] { 144.5f, 260f, 375.5f, 484f }, Array.ConvertAll(cards, c => (float)Math.Round(c.root.position.x, 2)));
            _Tick(_T(TouchPhase.Ended, 260f, 140f));
            for (int i = 0; i < 30; i++)
            {
                _Tick();
            }
            // After release and 1.5 s with no touch every card is back at its starting x.
            Assert.Equal(new[] { 150f, 260f, 370f, 480f }, Array.ConvertAll(cards, c => c.root.position.x));

            GuiControl group = extrusion.GetComponent<GuiControl>();
            // The group's userDataInt is set to 1 and Card2's GuiControl is marked "played" to
            // start the refill.
            group.userDataInt = 1;
            cards[1].GetComponent<GuiControl>().userDataString = "played";
            FrameLoop.RunFrames(3, 0.125f);
            // The log still holds the earlier drag's begin, up and back; the three 0.125 s frames
            // add nothing.
            Assert.Equal("begin;up;back;", _RecLog());
            FrameLoop.RunFrame(0.125f);
            // The fourth frame raises add with Card2's GuiControl and resets userDataInt to 0.
            Assert.Equal(("add;", 0), (_RecLog(), group.userDataInt));
            Assert.Same(cards[1].GetComponent<GuiControl>(), m_rec["add"]);
            extrusion.AddCardFinishHandle();
            FrameLoop.RunFrames(30, 0.125f);
            // After AddCardFinishHandle and 30 frames Card2 has moved to the end of the row at x
            // 480, sibling index 3, and Card3 and Card4 have shifted left into 260 and 370.
            Assert.Equal(new[] { 150f, 480f, 260f, 370f }, Array.ConvertAll(cards, c => c.root.position.x));
            Assert.Equal(new[] { 0, 3, 1, 2 }, Array.ConvertAll(cards, c => c.root.GetSiblingIndex()));
        }

        [Fact]
        public void ACardHeldRightOfTheMiddleStaysWhereItIsHeld()
        {
            CardDrag[] cards = _Hand(false);
            // Card4 is pressed at its place, then moved far right and slightly down for 20 frames.
            _Tick(_T(TouchPhase.Began, 480f, 130f));
            for (int i = 0; i < 20; i++)
            {
                _Tick(_T(TouchPhase.Moved, 700f, 124f));
            }
            Assert.Equal(new Vector3(700f, 124f, 0f), cards[3].root.position);
        }

        [Fact]
        public void DragCardEasesToItsTarget()
        {
            // The card starts at the origin with zero velocity and a target 200 to the right.
            DragCard card = new GameObject("DragCard").AddComponent<DragCard>();
            card.targetPosition = new Vector3(200f, 0f, 0f);
            card.velocity = Vector3.zero;
            FrameLoop.RunFrame(0.1f);
            // After one 0.1 s frame it has moved part of the way, between 1 and 60; after 60 more
            // frames it sits at 200 to two decimals.
            Assert.InRange(card.transform.position.x, 1f, 60f);
            FrameLoop.RunFrames(60, 0.1f);
            Assert.Equal(200f, card.transform.position.x, 2);
        }

        [Fact]
        public void ArrowAndPointsFollowTheDrag()
        {
            // The GuiManager is created before the curve, and one frame runs before Show.
            Singleton<GuiManager>.Get();
            GuiCardCurve curve = new GameObject("Curve").AddComponent<GuiCardCurve>();
            curve.arrow = new GameObject("Arrow").transform;
            curve.points = new Transform[5];
            for (int i = 0; i < 5; i++)
            {
                curve.points[i] = new GameObject("Point" + i).transform;
            }
            FrameLoop.RunFrame(0.05f);
            curve.Show();
            // The first move only places the start, so the arrow stays hidden.
            _Tick(_T(TouchPhase.Moved, 100f, 100f));
            Assert.False(curve.arrow.gameObject.activeSelf);
            _Tick(_T(TouchPhase.Moved, 130f, 100f));
            // A 30 px drag shows the first four of the five points, puts the arrow at the finger's
            // x of 130 and points[3] near the start at x 100 to 101.
            Assert.Equal(new[] { true, true, true, true, false }, Array.ConvertAll(curve.points, p => p.gameObject.activeSelf));
            Assert.Equal(130f, curve.arrow.position.x, 1);
            Assert.InRange(curve.points[3].position.x, 100f, 101f);
            Vector3 dir = curve.arrow.position - curve.points[0].position;
            // The dot product of two unit vectors is 1 only when they point the same way, so the
            // arrow's up axis points from points[0] to the arrow.
            Assert.Equal(1f, Vector3.Dot(curve.arrow.rotation * Vector3.up, dir) / dir.magnitude, 3);
            Assert.InRange(curve.arrow.localScale.x, 1f, 1.05f);
            // The points shrink along the curve: points[2] is larger than points[3], which is
            // between 0.4 and 0.5, while the arrow stays near scale 1.
            Assert.InRange(curve.points[3].localScale.x, 0.4f, 0.5f);
            Assert.True(curve.points[2].localScale.x > curve.points[3].localScale.x);

            // A 10 px drag shows only points[0]; after Hide, later moves show neither the arrow
            // nor any point.
            _Tick(_T(TouchPhase.Moved, 110f, 100f));
            Assert.Equal(new[] { true, false, false, false, false }, Array.ConvertAll(curve.points, p => p.gameObject.activeSelf));
            curve.Hide();
            _Tick(_T(TouchPhase.Moved, 140f, 100f));
            Assert.False(curve.arrow.gameObject.activeSelf || curve.points[0].gameObject.activeSelf);
        }

        [Fact]
        public void ListItemScrollsUpwardAndDragsACopyDownToLua()
        {
            GuiManager gui = Singleton<GuiManager>.Get();
            // A full-window panel at the root's origin; Hero at local y -200 sits at screen y 160,
            // where the second drag ends.
            GuiObject window = _UI<GuiObject>("Window", gui.UIRoot.transform, 0f, 0f, 1280f, 720f);
            _UI<Image>("Hero", window.transform, 0f, -200f, 200f, 100f);
            GuiScrollView view = _UI<GuiScrollView>("List", window.transform, 0f, 100f, 100f, 100f);
            ScrollRect scroll = view.GetComponent<ScrollRect>();
            scroll.horizontal = false;
            // The content is anchored by its top edge and has no height until SetCount adds items.
            scroll.content = _UI<RectTransform>("Content", view.transform, 0f, 50f, 100f, 0f);
            scroll.content.pivot = new Vector2(0.5f, 1f);
            GuiObject template = _UI<GuiObject>("Item", scroll.content, 0f, 0f, 100f, 40f);
            template.gameObject.AddComponent<Image>();
            template.gameObject.AddComponent<DragCuisine>();
            Assert.True(window.Initialize("Window", EGuiObjectType.UI, true));
            // SetCount(2) makes copies of the template, so child 1 is named "Item(Clone)".
            view.SetCount(2);
            DragCuisine item = scroll.content.GetChild(1).GetComponent<DragCuisine>();
            item.SetIndex(7);
            item.AddPointUpListener(_Lua("OnUp"));

            // The drag begins 10 px from the press, and scrolls from there.
            _Tick(_T(TouchPhase.Began, 640f, 490f));
            _Tick(_T(TouchPhase.Moved, 640f, 500f));
            _Tick(_T(TouchPhase.Moved, 630f, 510f));
            _Tick(_T(TouchPhase.Ended, 630f, 510f));
            // The content moves from y 50 to 60, the 10 px from the drag start at 500 to the
            // release at 510; the index comes back from Lua as the number 7.0, and the names are
            // the objects under the pointer at release.
            Assert.Equal((60f, 7.0, "Item(Clone)"), (scroll.content.localPosition.y, m_rec["index"], m_rec["names"]));

            // Pressing and moving mostly downward drags out a copy of the item, added as the
            // window's last child.
            _Tick(_T(TouchPhase.Began, 640f, 500f));
            _Tick(_T(TouchPhase.Moved, 650f, 400f));
            Transform copy = window.transform.GetChild(window.transform.childCount - 1);
            string copyName = copy.name;
            _Tick(_T(TouchPhase.Moved, 640f, 160f));
            // The copy follows the finger to (640, 160) while the list stays scrolled at 60.
            Assert.Equal((new Vector3(640f, 160f, 0f), 60f), (copy.position, scroll.content.localPosition.y));
            _Tick(_T(TouchPhase.Ended, 640f, 160f));
            // At release the pointer-up callback gets the copy and Hero, which lies under (640,
            // 160); the copy is destroyed afterwards, so it compares equal to null.
            Assert.Equal(copyName + ",Hero", m_rec["names"]);
            Assert.True(copy == null);
        }
    }
}
