/*
 * Builds small UI hierarchies under a fresh "Window" GuiObject for each test and checks the Gui
 * controls. Areas covered: text routing, size fitting by width, Lua callbacks, scroll-list
 * recycling, radar shapes, tab elements, timeline effects, canvas scaling and phone adaptation
 * data. xUnit creates a new instance for each test, so the fields start empty, and Dispose tears
 * down the window, the GuiManager singleton and any Lua state. Controls are added first and the
 * window is initialized afterwards with _Init, which links them to their owner. Lua callbacks
 * write into a global Rec table that the test reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using cs;
using LuaInterface;
using Scripts.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GuiTests : IDisposable
    {
        /// <summary>
        /// Every control added by _Add goes under this window unless another parent is given.
        /// </summary>
        private readonly GameObject m_root = new GameObject("Window", typeof(RectTransform), typeof(GuiObject));
        private LuaState m_lua;
        private LuaTable m_rec;

        public void Dispose()
        {
            // DestroyImmediate removes the window now rather than at the end of a frame, before
            // the next test starts.
            UnityEngine.Object.DestroyImmediate(m_root);
            Singleton<GuiManager>.Destroy();
            if (m_lua != null)
            {
                m_lua.Dispose();
            }
        }

        /// <summary>
        /// A Lua state bound as the game binds it, running a_strCode; Rec is its record table.
        /// </summary>
        private LuaState _Lua(string a_strCode)
        {
            // Kept in m_lua so Dispose can release it. The binder exposes C# types to scripts,
            // which the cs.GuiTabPage.Element calls below rely on.
            m_lua = new LuaState();
            LuaBinder.Bind(m_lua);
            m_lua.DoString("Rec = { log = '' }\n" + a_strCode);
            m_rec = m_lua.GetTable("Rec");
            return m_lua;
        }

        private T _Add<T>(string a_strName, Transform a_parent = null) where T : Component
        {
            GameObject go = new GameObject(a_strName, typeof(RectTransform));
            // worldPositionStays false keeps the local layout as created instead of compensating
            // for the parent's transform.
            go.transform.SetParent(a_parent ?? m_root.transform, false);
            return go.AddComponent<T>();
        }

        private bool _Init()
        {
            // Initialization runs after the children exist, so each control can pick up the window
            // as its Owner.
            return m_root.GetComponent<GuiObject>().Initialize("Window", EGuiObjectType.UI, true);
        }

        [Fact]
        public void LabelWritesToItsTextAndColoursOnlyASuperText()
        {
            GuiLabel plain = _Add<GuiLabel>("plain");
            plain.gameObject.AddComponent<Text>();
            GuiLabel super = _Add<GuiLabel>("super");
            super.gameObject.AddComponent<Text>();
            SuperTextMesh stm = super.gameObject.AddComponent<SuperTextMesh>();
            Assert.True(_Init());
            Assert.Same(m_root.GetComponent<GuiObject>(), plain.Owner);

            plain.text = "hp";
            plain.SetColor(1f, 0f, 0f);
            super.text = "mp";
            super.SetColor(0f, 1f, 0f, 0.5f);
            super.SetEffectColor(0f, 0f, 1f);
            // When a SuperTextMesh is present, the text goes there and the plain Text stays empty.
            Assert.Equal(("hp", "", "mp"), (plain.GetComponent<Text>().text, super.GetComponent<Text>().text, stm.text));
            // SetColor on a label without a SuperTextMesh leaves the Text colour white.
            Assert.Equal(Color.white, plain.GetComponent<Text>().color);
            Assert.Equal((new Color(0f, 1f, 0f, 0.5f), Color.blue), (stm.color, stm.effectColor));
        }

        [Fact]
        public void ChatLabelPadsShortTextKeepsOneLineAndWrapsLongText()
        {
            GuiChatLabel label = _Add<GuiChatLabel>("chat");
            ContentSizeFitter fitter = label.gameObject.AddComponent<ContentSizeFitter>();
            label.GetComponent<Text>().fontSize = 20;
            label.GetComponent<RectTransform>().sizeDelta = new Vector2(10f, 20f);
            Assert.True(_Init());
            label.minWidth = 50;
            label.maxWidth = 100;
            RectTransform rt = label.GetComponent<RectTransform>();

            // The three texts cover the three sizing cases. At font size 20 each character
            // measures 10 here, so "abc" (30) is padded to minWidth 50 with both fitters off.
            label.text = "abc";
            label.AjustSize();
            FrameLoop.RunFrame(0.1f);
            Assert.Equal((50f, 20f, ContentSizeFitter.FitMode.Unconstrained, ContentSizeFitter.FitMode.Unconstrained), (rt.sizeDelta.x, rt.sizeDelta.y, fitter.horizontalFit, fitter.verticalFit));

            // Eight characters measure 80, which lies between the limits, so the width follows the
            // text on a single line.
            label.text = "abcdefgh";
            label.AjustSize();
            FrameLoop.RunFrame(0.1f);
            Assert.Equal((80f, 20f, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.Unconstrained), (rt.sizeDelta.x, rt.sizeDelta.y, fitter.horizontalFit, fitter.verticalFit));

            // Fifteen characters would need 150, more than maxWidth 100, so the width is pinned
            // and the text wraps onto two 20-unit lines.
            label.text = new string('x', 15);
            label.AjustSize();
            FrameLoop.RunFrame(0.1f);
            Assert.Equal((100f, 40f, ContentSizeFitter.FitMode.Unconstrained, ContentSizeFitter.FitMode.PreferredSize), (rt.sizeDelta.x, rt.sizeDelta.y, fitter.horizontalFit, fitter.verticalFit));
        }

        [Fact]
        public void InputFieldForwardsEveryEditToLua()
        {
            GuiInputFiled input = _Add<GuiInputFiled>("input");
            Assert.True(_Init());
            input.onValueChanged = _Lua("function OnEdit(s) Rec.log = Rec.log .. s .. ';' end").GetFunction("OnEdit");
            // An edit on the InputField and an assignment to Text both reach OnEdit; assigning the
            // same value again does not.
            input.GetComponent<InputField>().text = "hello";
            input.Text = "bye";
            input.Text = "bye";
            input.Hide();
            Assert.False(input.gameObject.activeSelf);
            input.Show();
            Assert.Equal(("hello;bye;", "bye", true), (m_rec["log"], input.Text, input.gameObject.activeSelf));
        }

        [Fact]
        public void ScrollViewHandsLuaEachVisibleItemAndTheSelection()
        {
            GuiScrollView view = _Add<GuiScrollView>("list");
            // A 100-unit viewport over 40-unit rows, with the content pivot at its top edge.
            view.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
            ScrollRect scroll = view.GetComponent<ScrollRect>();
            scroll.horizontal = false;
            scroll.content = _Add<RectTransform>("content", view.transform);
            scroll.content.pivot = new Vector2(0.5f, 1f);
            scroll.content.localPosition = new Vector3(0f, 50f, 0f);
            GuiObject template = _Add<GuiObject>("item", scroll.content);
            template.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 40f);
            template.gameObject.AddComponent<Image>();
            _Add<GuiLabel>("name", template.transform).gameObject.AddComponent<Text>();
            Assert.True(_Init());
            _Lua(@"function OnItem(obj, i) Rec['item' .. i] = obj Rec.log = Rec.log .. i .. ';' end
function OnSelect(i) Rec.selected = i end");
            view.AddListener(m_lua.GetFunction("OnItem"));
            view.AddSelectListener(m_lua.GetFunction("OnSelect"));

            // Five rows make 200 units of content. Rows 0 to 2 overlap the first 100 units, so
            // only those three are built.
            view.SetCount(5);
            Assert.Equal(("0;1;2;", 200f), (m_rec["log"], view.contentSize.y));
            GuiObject second = Assert.IsType<GuiObject>(m_rec["item1"]);
            Assert.Same(second, second.GetComponentInChildren<GuiLabel>().Owner);
            // Scrolling to the bottom builds rows 3 and 4, and row 4 reuses the object that had
            // shown row 1.
            view.verticalNormalizedPosition = 0f;
            Assert.Equal("0;1;2;3;4;", m_rec["log"]);
            Assert.Same(second, m_rec["item4"]);
            Assert.Equal(4, scroll.content.childCount);
            // Touch input goes through the GuiManager, so it has to exist before the finger
            // frames.
            Singleton<GuiManager>.Get();
            // A tap 30 units below centre, after scrolling to the bottom, is expected to select
            // row 4.
            Finger.Frame(TouchPhase.Began, 0f, -30f);
            Finger.Frame(TouchPhase.Ended, 0f, -30f);
            Assert.Equal(4.0, m_rec["selected"]);
            Assert.Same(view, Utility.FindGuiScrollOwner(second.transform));
        }

        [Fact]
        public void AttrRadarCallsItsListenerAndShapesTheWeights()
        {
            GuiAttrRadar radar = _Add<GuiAttrRadar>("radar");
            radar.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
            Assert.True(_Init());
            radar.AddListener(_Lua("function OnRadar() Rec.log = Rec.log .. 'drawn;' end").GetFunction("OnRadar"));
            // The radius is 50 and weights run clockwise from the top. Weight 0.5 gives 25 on the
            // right, 2 is held to the full 50, and 0 puts its vertex at the centre.
            radar.SetWeights(new[] { 1f, 0.5f, 2f, 0f });
            List<Vector2> vertices = radar.GetComponent<PolygonImage>().vertices;
            Assert.Equal(new[] { new Vector2(0f, 50f), new Vector2(25f, 0f), new Vector2(0f, -50f), Vector2.zero }, vertices);
            radar.SetWeights(new[] { 1f, 1f, 1f });
            // There is one vertex per weight.
            Assert.Equal(3, radar.GetComponent<PolygonImage>().vertices.Count);
            radar.RemoverListener();
            // The Lua listener has run exactly once across these calls.
            Assert.Equal("drawn;", m_rec["log"]);
        }

        [Fact]
        public void TabPageElementsAreMadeAndSelectedFromLua()
        {
            GuiTabPage page = _Add<GuiTabPage>("tabs");
            _Add<GuiObject>("tab0", page.transform);
            GuiObject tab1 = _Add<GuiObject>("tab1", page.transform);
            Assert.True(_Init());
            // a is selected at first; selecting b deselects a. b takes logic index 7 while a,
            // given none, reports -1. b's Obj is the window's second child, and Element.New
            // without a page fails with the binding's ctor error.
            _Lua(@"function MakeTabs(page)
    local Element = cs.GuiTabPage.Element
    local a, b = Element.New(page), Element.New(page)
    a:Initialize(true, 0)
    b:Initialize(false, 1, 7)
    Rec.before = a.IsSelect
    b.IsSelect = true
    Rec.a, Rec.b, Rec.logicA, Rec.logicB, Rec.obj = a.IsSelect, b.IsSelect, a.LogicIndex, b.LogicIndex, b.Obj
    Rec.err = select(2, pcall(Element.New))
end").GetFunction("MakeTabs").Call(page);
            Assert.Equal((true, false, true, -1.0, 7.0), (m_rec["before"], m_rec["a"], m_rec["b"], m_rec["logicA"], m_rec["logicB"]));
            Assert.Same(tab1, m_rec["obj"]);
            Assert.Contains("invalid arguments to ctor method: cs.GuiTabPage.Element.New", (string)m_rec["err"]);
        }

        [Fact]
        public void AdjustTextSwitchesItsFitterByWidth()
        {
            Text text = _Add<Text>("adjust");
            ContentSizeFitter fitter = text.gameObject.AddComponent<ContentSizeFitter>();
            AdjustText adjust = text.gameObject.AddComponent<AdjustText>();
            adjust.MinWidth = 40;
            adjust.MaxWidth = 70;
            text.fontSize = 10;
            List<(ContentSizeFitter.FitMode, ContentSizeFitter.FitMode)> modes = new List<(ContentSizeFitter.FitMode, ContentSizeFitter.FitMode)>();
            foreach (string s in new[] { "abcdefgh", "abcdefghijkl", "abcdefghijklmnopq" })
            {
                text.text = s;
                FrameLoop.RunFrame(0.1f);
                modes.Add((fitter.horizontalFit, fitter.verticalFit));
            }
            Assert.Equal(new[] { (ContentSizeFitter.FitMode.Unconstrained, ContentSizeFitter.FitMode.Unconstrained),
                (ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.Unconstrained),
                (ContentSizeFitter.FitMode.Unconstrained, ContentSizeFitter.FitMode.PreferredSize) }, modes);
            Assert.Equal(70f, text.rectTransform.rect.width);
        }

        [Fact]
        public void EffectsPlayForTheirTimelineWhenValid()
        {
            GuiEffector effector = _Add<GuiEffector>("fx");
            Assert.True(_Init());
            GuiEffect show = new GuiEffect { strName = "in", timelineAsset = new TimelineAsset { fixedDuration = 0.5 } };
            GuiEffect hide = new GuiEffect { strName = "", timelineAsset = new TimelineAsset() };
            // An effect counts as valid only with a non-empty name and a timeline.
            Assert.Equal((true, false, false), (show.IsValid(), hide.IsValid(), new GuiEffect { strName = "x" }.IsValid()));
            // The show and hide effects are private fields of GuiControl, so they are set by
            // reflection.
            typeof(GuiControl).GetField("m_showEffect", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(effector, show);
            typeof(GuiControl).GetField("m_hideEffect", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(effector, hide);
            List<string> log = new List<string>();
            show.onFinished = n => log.Add("finished " + n);

            // Show on an inactive object activates it and plays the 0.5 s timeline.
            effector.gameObject.SetActive(false);
            effector.Show(true, () => log.Add("shown"));
            FrameLoop.RunFrame(0.3f);
            Assert.True(effector.gameObject.activeSelf && effector.IsPlaying());
            // After 0.6 s the timeline has ended. onFinished fires with the effect's name before
            // the Show callback runs.
            FrameLoop.RunFrame(0.3f);
            Assert.False(effector.IsPlaying());
            // The hide effect is invalid, so Hide calls back and deactivates the object at once.
            effector.Hide(true, () => log.Add("hidden"));
            Assert.Equal(new[] { "finished in", "shown", "hidden" }, log);
            Assert.False(effector.gameObject.activeSelf);
        }

        [Fact]
        public void GuiManagerFitsTheCanvasAndFindsTheTopmostUi()
        {
            int width = Screen.width, height = Screen.height;
            try
            {
                // 2340/1080 is wider than the 1366/768 reference, so the scaler matches height
                // (1).
                Screen.width = 2340;
                Screen.height = 1080;
                GuiManager gui = Singleton<GuiManager>.Get();
                FrameLoop.RunFrame(0.1f);
                CanvasScaler scaler = gui.UIRoot.GetComponent<CanvasScaler>();
                Assert.Equal((1f, new Vector2(1366f, 768f)), (scaler.matchWidthOrHeight, scaler.referenceResolution));
                // The UI camera maps a screen point to the same x and y at depth -100.
                Assert.Equal(new Vector3(100f, 200f, -100f), gui.uiCamera.ScreenToWorldPoint(new Vector3(100f, 200f, 0f)));

                Image back = _Add<Image>("back", gui.UIRoot.transform);
                back.rectTransform.sizeDelta = new Vector2(400f, 400f);
                Image front = _Add<Image>("front", back.transform);
                front.rectTransform.sizeDelta = new Vector2(100f, 100f);
                back.transform.localPosition = Vector3.zero;
                List<RaycastResult> hits = new List<RaycastResult>();
                // The canvas scale is 1080/768 ≈ 1.41. At the centre both images are hit, child
                // first. 130 pixels to the right lies past front's half width of about 70 but
                // inside back's half width of about 281.
                PointerEventData data = new PointerEventData(gui.InputHandler) { position = new Vector2(1170f, 540f) };
                gui.InputHandler.RaycastAll(data, hits);
                Assert.Equal(new[] { "front", "back" }, hits.ConvertAll(h => h.gameObject.name));
                data.position = new Vector2(1300f, 540f);
                gui.InputHandler.RaycastAll(data, hits);
                Assert.Equal(new[] { "back" }, hits.ConvertAll(h => h.gameObject.name));

                // A fresh GuiManager at 1024/768, narrower than the reference, matches width (0)
                // after one frame.
                Singleton<GuiManager>.Destroy();
                Screen.width = 1024;
                Screen.height = 768;
                scaler = Singleton<GuiManager>.Get().UIRoot.GetComponent<CanvasScaler>();
                FrameLoop.RunFrame(0.1f);
                Assert.Equal(0f, scaler.matchWidthOrHeight);
            }
            finally
            {
                Singleton<GuiManager>.Destroy();
                Screen.width = width;
                Screen.height = height;
            }
        }

        [Fact]
        public void AdaptDataFindsPhonesByNameAndExactResolution()
        {
            string path = Application.dataPath;
            string dir = AppContext.BaseDirectory;
            // Walks up from the test binaries to the folder holding Game.csproj so the project's
            // real asset files are read.
            while (!File.Exists(Path.Combine(dir, "Game.csproj")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Application.dataPath = Path.Combine(dir, "Assets");
            try
            {
                GuiAdaptData data = GuiAdaptData.Get();
                // Phones are looked up by name. Lookup by resolution needs width and height in the
                // stored order, so the swapped pair finds nothing.
                Assert.Equal((2436, 1125), (data.GetPhoneDataByName("iPhone X").width, data.GetPhoneDataByName("iPhone X").height));
                Assert.Equal("iPhone XR", data.GetPhoneDataByResolution(1792, 828).name);
                Assert.Null(data.GetPhoneDataByResolution(828, 1792));
                Assert.Null(data.GetPhoneDataByName("nobody"));
            }
            finally
            {
                // The AssetManager singleton is destroyed so later tests do not keep loading from
                // this data path.
                Singleton<AssetManager>.Destroy();
                Application.dataPath = path;
            }
        }
    }
}
