/*
 * Drives the chat list view and its ChatSRIA adapter through adding, inserting, removing and
 * measuring items, expand and collapse, scrolling and dragging. Results come back through Lua
 * callbacks that write into the Rec table, read with _Rec, and through item top edges read with
 * _Top. The constructor sets the adapter's item prefab through reflection on a private field of
 * its base class, and it does this before the window's GuiObject is initialized. Touch input
 * reaches the items only after Singleton<GuiManager> is created and the items carry an Image.
 */
using System;
using System.Reflection;
using cs;
using frame8.ScrollRectItemsAdapter.Util;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A window holding a 100x100 chat list whose content hangs from its top, over an item prefab
    /// 40 high; Lua records each shown item (Rec.item{i}, Rec.log) and the scroll position (Rec.y).
    /// </summary>
    public class ChatTests : IDisposable
    {
        /// <summary>
        /// Dispose destroys this window and the prefab, the GuiManager singleton and the Lua state.
        /// </summary>
        private readonly GameObject m_root = new GameObject("Window", typeof(RectTransform), typeof(GuiObject));
        private readonly GameObject m_prefab = new GameObject("msg", typeof(RectTransform), typeof(GuiObject), typeof(ContentSizeFitter), typeof(ExpandCollapseOnClick));
        private readonly LuaState m_lua = new LuaState();
        private readonly GuiChatScrollView m_view;
        private readonly ChatSRIA m_sria;
        private readonly RectTransform m_content;

        public ChatTests()
        {
            // The template stays inactive; items are made from it with a base height of 40.
            m_prefab.SetActive(false);
            ((RectTransform)m_prefab.transform).sizeDelta = new Vector2(100f, 40f);
            GameObject go = new GameObject("chat", typeof(RectTransform));
            go.transform.SetParent(m_root.transform, false);
            m_view = go.AddComponent<GuiChatScrollView>();
            ((RectTransform)go.transform).sizeDelta = new Vector2(100f, 100f);
            m_content = new GameObject("content", typeof(RectTransform)).GetComponent<RectTransform>();
            m_content.SetParent(go.transform, false);
            m_content.pivot = new Vector2(0.5f, 1f);
            m_content.localPosition = new Vector3(0f, 50f, 0f);
            go.GetComponent<ScrollRect>().content = m_content;
            m_sria = go.GetComponent<ChatSRIA>();
            // _Params is declared on ChatSRIA's base type, so the lookup goes through BaseType
            // with NonPublic | Instance; if that field is renamed, GetField returns null and
            // GetValue throws.
            MyParams param = (MyParams)typeof(ChatSRIA).BaseType.GetField("_Params", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_sria);
            param.itemPrefab = (RectTransform)m_prefab.transform;
            Assert.True(m_root.GetComponent<GuiObject>().Initialize("Window", EGuiObjectType.UI, true));
            LuaBinder.Bind(m_lua);
            // OnVisible stores each shown object under 'item' followed by its index and appends
            // "index;" to log, so the log keeps every report in order; OnValue keeps only the y of
            // the normalized scroll position.
            m_lua.DoString(@"Rec = { log = '' }
function OnVisible(obj, i) Rec['item' .. i] = obj Rec.log = Rec.log .. i .. ';' end
function OnValue(pos) Rec.y = pos.y end");
            m_view.OnVisible = m_lua.GetFunction("OnVisible");
            m_view.OnValueChanged = m_lua.GetFunction("OnValue");
        }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(m_root);
            UnityEngine.Object.DestroyImmediate(m_prefab);
            Singleton<GuiManager>.Destroy();
            m_lua.Dispose();
        }

        private object _Rec(string a_strKey)
        {
            return m_lua.GetTable("Rec")[a_strKey];
        }

        /// <summary>
        /// Gives an item's top edge in content space; with the content hanging from its top and
        /// items 40 high, the tops are 0, -40 and -80.
        /// </summary>
        private float _Top(int a_nIndex)
        {
            RectTransform rt = m_sria.GetItemViewsHolderIfVisible(a_nIndex).root;
            return rt.localPosition.y + rt.rect.yMax;
        }

        /// <summary>
        /// The clone is taken while the window has no items. After three adds there are three items
        /// of 40, 120 in all, and the object first reported at index 0 is reported at index 1 by
        /// the third call, which reports indices 0, 1 and 2 again.
        /// </summary>
        [Fact]
        public void AddingAndRemovingItemsTellsLuaEachItemAndItsIndexAndMeasuresNewItems()
        {
            m_prefab.AddComponent<Text>().text = new string('x', 25);
            m_prefab.GetComponent<Text>().fontSize = 20;
            m_prefab.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            GuiChatScrollView copyView = UnityEngine.Object.Instantiate(m_root).GetComponentInChildren<GuiChatScrollView>();
            m_view.AddItem(true);
            GuiObject first = Assert.IsType<GuiObject>(_Rec("item0"));
            m_view.AddItem(true);
            m_view.AddItem(false);
            Assert.Equal((3, "0;1;0;1;2;", 120f), (m_view.itemsCount, _Rec("log"), m_content.rect.height));
            Assert.Same(first, _Rec("item1"));
            Assert.Same(m_content, first.transform.parent);
            Assert.Equal((-40f, -80f), (_Top(1), _Top(2)));

            // One frame lets the fitter measure 25 characters at size 20 as 60 high for each item,
            // giving 180 in all and a top of -120 for index 2. The fitter is then disabled, so the
            // height stays fixed.
            FrameLoop.RunFrame(0.1f);
            Assert.Equal((60f, 180f, -120f), (first.GetComponent<RectTransform>().rect.height, m_content.rect.height, _Top(2)));
            Assert.False(first.GetComponent<ContentSizeFitter>().enabled);

            // RemoveItem(false) destroys the object shown at index 0 and reports the remaining two
            // again, leaving 2 × 60 = 120.
            GuiObject removed = Assert.IsType<GuiObject>(_Rec("item0"));
            m_view.RemoveItem(false);
            Assert.Equal((2, "0;1;0;1;2;0;1;", 120f), (m_view.itemsCount, _Rec("log"), m_content.rect.height));
            Assert.True(removed == null);
            Assert.Same(first, _Rec("item0"));

            // A second window made from the same one keeps its own items.
            copyView.AddItem(true);
            // The clone is destroyed here because Dispose only destroys the original window.
            Assert.Equal((1, 2), (copyView.itemsCount, m_view.itemsCount));
            UnityEngine.Object.DestroyImmediate(copyView.transform.parent.gameObject);
        }

        /// <summary>
        /// The Image lets items take raycasts, and creating GuiManager lets the finger frames reach
        /// them. A tap at y 30 expands item 0 to twice its 40, giving a content height of 40 + 80 +
        /// 40 = 160.
        /// </summary>
        [Fact]
        public void ExpandingAnItemCollapsesTheOneBeforeAndSizeRequestsResizeItems()
        {
            m_prefab.AddComponent<Image>();
            m_view.SetCount(3);
            ChatMessageViewsHolder a = m_sria.GetItemViewsHolderIfVisible(0), b = m_sria.GetItemViewsHolderIfVisible(2);
            Singleton<GuiManager>.Get();
            Finger.Frame(TouchPhase.Began, 0f, 30f);
            Finger.Frame(TouchPhase.Ended, 0f, 30f);
            Assert.Equal((80f, true, 0, 160f), (a.root.rect.height, a.expandCollapseOnClickBehaviour.expanded, m_view.expandedItemIndex, m_content.rect.height));
            // Expanding another item collapses the previous one; a second click on the same item
            // collapses it and sets the index to -1.
            b.expandCollapseOnClickBehaviour.OnPointerClick(null);
            Assert.Equal((40f, false, 80f, 2), (a.root.rect.height, a.expandCollapseOnClickBehaviour.expanded, b.root.rect.height, m_view.expandedItemIndex));
            b.expandCollapseOnClickBehaviour.OnPointerClick(null);
            Assert.Equal((40f, false, -1), (b.root.rect.height, b.expandCollapseOnClickBehaviour.expanded, m_view.expandedItemIndex));

            // A resize request on a shown item moves the items below it: 40 + 70 puts item 2's top
            // at -110 and the content at 150. A transform that isn't a list item gets false.
            ExpandCollapseOnClick.ISizeChangesHandler handler = m_sria;
            Assert.True(handler.HandleSizeChangeRequest(m_sria.GetItemViewsHolderIfVisible(1).root, 70f));
            Assert.Equal((70f, -110f, 150f), (m_sria.GetItemViewsHolderIfVisible(1).root.rect.height, _Top(2), m_content.rect.height));
            Assert.False(handler.HandleSizeChangeRequest((RectTransform)m_prefab.transform, 10f));
        }

        /// <summary>
        /// The expanded index follows its item. Inserting at the top moves it from 0 to 1 while the
        /// holder at 0, now the new item, stays collapsed. Removing from the top moves it back to
        /// 0, and removing the expanded item itself gives -1.
        /// </summary>
        [Fact]
        public void TheExpandedItemIsTrackedThroughInsertsAndRemovalsAndCollapsesWhenAnotherExpands()
        {
            m_view.SetCount(3);
            ChatMessageViewsHolder a = m_sria.GetItemViewsHolderIfVisible(0), b = m_sria.GetItemViewsHolderIfVisible(1);
            m_view.SetItemExpanded(1);
            a.expandCollapseOnClickBehaviour.OnPointerClick(null);
            Assert.Equal((0, true, false), (m_view.expandedItemIndex, a.expandCollapseOnClickBehaviour.expanded, b.expandCollapseOnClickBehaviour.expanded));
            m_view.AddItem(false);
            Assert.Equal((1, true, false), (m_view.expandedItemIndex, a.expandCollapseOnClickBehaviour.expanded, m_sria.GetItemViewsHolderIfVisible(0).expandCollapseOnClickBehaviour.expanded));
            m_view.RemoveItem(false);
            Assert.Equal((0, true), (m_view.expandedItemIndex, a.expandCollapseOnClickBehaviour.expanded));
            m_view.RemoveItem(false);
            Assert.Equal(-1, m_view.expandedItemIndex);
        }

        /// <summary>
        /// Each item measures its own text once after a frame, 15 characters to 40 and 35 to 80.
        /// Expanding doubles that height and collapsing restores it, so a goes 40→80→40 and b goes
        /// 80→160→80.
        /// </summary>
        [Fact]
        public void EachItemExpandsFromAndCollapsesToItsOwnMeasuredHeight()
        {
            m_prefab.AddComponent<Text>().fontSize = 20;
            m_prefab.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            ((RectTransform)m_prefab.transform).sizeDelta = new Vector2(100f, 30f);
            m_view.SetCount(2);
            ChatMessageViewsHolder a = m_sria.GetItemViewsHolderIfVisible(0), b = m_sria.GetItemViewsHolderIfVisible(1);
            a.root.GetComponent<Text>().text = new string('x', 15);
            b.root.GetComponent<Text>().text = new string('x', 35);
            FrameLoop.RunFrame(0.1f);
            a.expandCollapseOnClickBehaviour.OnPointerClick(null);
            Assert.Equal(80f, a.root.rect.height);
            b.expandCollapseOnClickBehaviour.OnPointerClick(null);
            Assert.Equal((40f, 160f), (a.root.rect.height, b.root.rect.height));
            b.expandCollapseOnClickBehaviour.OnPointerClick(null);
            Assert.Equal(80f, b.root.rect.height);
        }

        /// <summary>
        /// Five 40-high items fill 200, so 100 can scroll; positions run from 1 at the top to 0 at
        /// the bottom. ScrollTo(2) puts item 2's top (80) at the viewport top, 1 − 80/100 = 0.2.
        /// ScrollTo(1, 0.5f, 0.5f) puts its middle (60) at the viewport middle (50), 1 − 10/100 =
        /// 0.9. ScrollTo(4) would need 160 and stops at 0.
        /// </summary>
        [Fact]
        public void ScrollingAndDraggingReachLuaAndRemoveAllItemsEmptiesTheList()
        {
            m_view.SetCount(5);
            m_view.ScrollTo(2);
            Assert.Equal(0.2, (double)_Rec("y"), 3);
            m_view.ScrollTo(1, 0.5f, 0.5f);
            Assert.Equal(0.9, (double)_Rec("y"), 3);
            m_view.ScrollTo(4);
            Assert.Equal(0.0, (double)_Rec("y"), 3);
            m_lua.DoString("function OnBegin() Rec.log = Rec.log .. 'begin;' end function OnEnd() Rec.log = Rec.log .. 'end;' end");
            m_view.OnItemBeginDrag = m_lua.GetFunction("OnBegin");
            m_view.OnItemEndDrag = m_lua.GetFunction("OnEnd");
            Singleton<GuiManager>.Get();
            // The drag lands on the view itself, so it needs its own Image. The log then shows
            // SetCount reporting each of the five items once, one begin and one end, and no report
            // from RemoveAllItems.
            m_view.gameObject.AddComponent<Image>();
            Finger.Frame(TouchPhase.Began, 0f, 0f);
            Finger.Frame(TouchPhase.Moved, 0f, 20f);
            Finger.Frame(TouchPhase.Ended, 0f, 20f);

            m_view.RemoveAllItems();
            Assert.Equal((0, 0f, -1), (m_view.itemsCount, m_content.rect.height, m_view.expandedItemIndex));
            Assert.Equal("0;1;2;3;4;begin;end;", _Rec("log"));
        }
    }
}
