/*
 * Wraps a ScrollRect and a ChatSRIA on the same object as a GuiControl that Lua script drives.
 * Initialize must run first: it fetches both components, hooks the scroll value change and calls
 * ChatSRIA.Init. Item add, remove, scroll and expand calls are passed on to the ChatSRIA, and they
 * do nothing while it is null. Lua callbacks are held as LuaFunction fields that each setter
 * disposes before replacing, and Clear releases them all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using UnityEngine.EventSystems;

namespace cs {
	[RequireComponent (typeof(ScrollRect))]
	[RequireComponent (typeof(RectTransform))] 
	[RequireComponent(typeof(ChatSRIA))] 
	public class GuiChatScrollView : GuiControl, IBeginDragHandler, IEndDragHandler
	{
        /// <summary>
        /// Defaults to 5 in Initialize when it is zero or negative; no other code in this class
        /// reads it.
        /// </summary>
        private int m_preValue;
        private ChatSRIA m_chatSRIA;

        private ScrollRect m_scrollRect;
        /// <summary>
        /// Each LuaFunction field is owned here: its property setter disposes the old one, so a
        /// reference handed out by a getter becomes unusable once the property is reassigned or
        /// Clear runs.
        /// </summary>
        private LuaFunction m_onValueChanged;
        private LuaFunction m_onVisible;

        private LuaFunction m_onItemBeginDrag;
        private LuaFunction m_onItemEndDrag;

        /// <summary>
        /// 数量
        /// </summary>
        private int m_nAmount;

        #region Property
        ///<summary>
        ///Current Y axis absolute position of the content, relative to the viewport.
        ///</summary>
        public float verticalNormalizedPosition
        {
            // Unity's normalized vertical scroll, 0 at the bottom and 1 at the top; reading it
            // before Initialize sets m_scrollRect throws a NullReferenceException.
            get { return m_scrollRect.verticalNormalizedPosition; }
            set
            {
                m_scrollRect.verticalNormalizedPosition = value;
            }
        }
        public int itemsCount
        {
            get
            {
                // Reports 0 before Initialize or when the ChatSRIA lookup failed.
                if (m_chatSRIA != null)
                {
                    return m_chatSRIA.GetItemsCount();
                }
                return 0;
            }
        }
        public int PreValue
        {
            get { return m_preValue; }
            set { m_preValue = value; }
        }
        /// <summary>
        /// OnValueChanged
        /// </summary>
        public LuaFunction OnValueChanged
        {
            get
            {
                return m_onValueChanged;
            }
            set
            {
                if (m_onValueChanged != null)
                {
                    m_onValueChanged.Dispose();
                    m_onValueChanged = null;
                }

                m_onValueChanged = value;
            }
        }
        /// <summary>
        /// OnItemBeginDrag
        /// </summary>
        public LuaFunction OnItemBeginDrag
        {
            get
            {
                return m_onItemBeginDrag;
            }
            set
            {
                if (m_onItemBeginDrag != null)
                {
                    m_onItemBeginDrag.Dispose();
                    m_onItemBeginDrag = null;
                }

                m_onItemBeginDrag = value;
            }
        }

        /// <summary>
        /// OnItemEndDrag
        /// </summary>
        public LuaFunction OnItemEndDrag
        {
            get
            {
                return m_onItemEndDrag;
            }
            set
            {
                if (m_onItemEndDrag != null)
                {
                    m_onItemEndDrag.Dispose();
                    m_onItemEndDrag = null;
                }

                m_onItemEndDrag = value;
            }
        }

        ///<summary>
        /// 可见回调
        ///</summary>
            public LuaFunction OnVisible
        {
            get {return m_onVisible; } 
            set
            {
                if (m_onVisible != null)
                {
                    m_onVisible.Dispose();
                    m_onVisible = null;
                }

                m_onVisible = value;
                // If this is assigned before Initialize, only the field is stored, and ChatSRIA
                // gets no callback until the property is assigned again.
                if(m_chatSRIA != null)
                {
                    m_chatSRIA.OnVisible = m_onVisible;
                }
            }
        }

        /// <summary>
        /// 展示数量
        /// </summary>
        public int Amount
        {
            // Only SetCount writes this inside the class; the add and remove calls neither read
            // nor update it, so it can differ from itemsCount.
            get{return m_nAmount;}
            set{m_nAmount = value;}
        }

        public Transform content
        {
            get{return m_scrollRect.content;}
        }

        #endregion

        public override bool Initialize(GuiObject a_object)
        {
            if (base.Initialize(a_object))
            {
                //获得组件
                m_scrollRect = this.GetComponent<ScrollRect>();
                // Every scroll position change goes to _OnValueChanged, which calls the Lua
                // OnValueChanged handler.
                m_scrollRect.onValueChanged.AddListener(_OnValueChanged);

                m_chatSRIA = this.GetComponent<ChatSRIA>();
                // A missing ChatSRIA makes Initialize fail, and each later wrapper call then does
                // nothing because of its null check.
                if (m_chatSRIA == null)
                {
                    Logger.Error("GuiChatScrollView加载失败！");
                    return false;
                }
                m_chatSRIA.Init();

                // Example: a PreValue of 0 or -3 becomes 5, while 8 is kept.
                if(PreValue <= 0)
                {
                    PreValue = 5;
                }

                return true;
            }

            return false;
        }

        public override void Clear()
        {
            // Assigning null through each property disposes the held LuaFunction, and for
            // OnVisible it also clears the callback given to ChatSRIA.
            base.Clear();

            OnValueChanged = null;
            OnVisible = null;
            OnItemBeginDrag = null;
            OnItemEndDrag = null;
        }

        #region 跳转到index
        ///<summary>
        ///Instantly scrolls to a position where the item with the given itemIndex should be in the viewport.
        ///</summary>
        public void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            // Returns without scrolling when no ChatSRIA is set; SmoothScrollTo and the add and
            // remove calls behave the same way.
            if(m_chatSRIA != null)
            {
                m_chatSRIA.ScrollTo(itemIndex, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse);
            }
        }

        ///<summary>
        ///Smoothly scrolls to a position where the item with the given itemIndex should be in the viewport, over the passed <paramref name="duration"/>.
        ///</summary>
        public void SmoothScrollTo(int itemIndex, float duration, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f, Func<float, bool> onProgress = null, bool overrideCurrentScrollingAnimation = false)
        {
            if(m_chatSRIA != null)
            {
                m_chatSRIA.SmoothScrollTo(itemIndex, duration, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse, onProgress, overrideCurrentScrollingAnimation);
            }
        }

        /// <summary>
        /// 设置chatview的content的坐标系为（x, y）
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetSrollContentLocalPosition(float x, float y)
        {
            if(m_scrollRect != null && m_scrollRect.content != null)
            {
                // The Vector2 converts to a Vector3 with z = 0, so (10, -40) yields localPosition
                // (10, -40, 0) and any earlier z is lost.
                m_scrollRect.content.localPosition = new Vector2(x,y);
            }
        }

        #endregion

        /// <summary>
        /// 清空所有chatview上的消息
        /// </summary>
        public void RemoveAllItems()
        {
            if(m_chatSRIA != null)
            {
                m_chatSRIA.RemoveAllItems();
            }
        }

        /// <summary>
        /// 从列表上删除一条消息
        /// </summary>
        /// <param name="fromEnd">从后开始</param>
        public void RemoveItem(bool fromEnd)
        {
            if(m_chatSRIA != null)
            {
                m_chatSRIA.RemoveItem(fromEnd);
            }
        }

        /// <summary>
        /// 从列表上增加一条消息
        /// </summary>
        /// <param name="b_atEnd">在列表尾添加消息</param>
        public void AddItem(bool b_atEnd)
        {
            if(m_chatSRIA != null)
            {
                m_chatSRIA.AddItem(b_atEnd);
            }
        }

        public void SetCount(int a_nAmount)
        {
            Amount = a_nAmount;
            if (m_chatSRIA != null)
            {
                // Appends a_nAmount items at the end without removing existing ones: calling
                // SetCount(3) twice adds six items while Amount stays 3, and zero or a negative
                // count adds nothing.
                for (int i = 0; i < a_nAmount; i++)
                {
                    m_chatSRIA.AddItem(true);   
                }
            }
        }

        ///<summary>
        ///The item at this index will have its height changed to a big one
        ///</summary>
        public int expandedItemIndex
        {
            // -1 means there is no ChatSRIA; in that case the setter is ignored.
            get { return m_chatSRIA != null ? m_chatSRIA.SetExpandedItemIndex : -1; }
            set { if(m_chatSRIA != null) m_chatSRIA.SetExpandedItemIndex = value; }
        }

        public void SetItemExpanded(int index)
        {
            if(m_chatSRIA != null)
            {
                m_chatSRIA.SetItemExpanded(index);
            }
        }

        /// <summary>
        /// a_pos is the ScrollRect normalized position, each axis from 0 to 1, passed straight to
        /// Lua.
        /// </summary>
        private void _OnValueChanged(Vector2 a_pos)
        {
            if(OnValueChanged != null)
            {
                OnValueChanged.Call(a_pos);
            }
        }

        /// <summary>
        /// The ScrollRect is told about the drag before Lua's OnItemBeginDrag is called with no
        /// arguments; without a ScrollRect only the Lua call runs.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if(m_scrollRect != null)
            {
                m_scrollRect.OnBeginDrag(eventData);
            }

            if(OnItemBeginDrag != null)
            {
                OnItemBeginDrag.Call();
            }
        }

        /// <summary>
        /// Same order as OnBeginDrag: ScrollRect first, then the Lua handler.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            if(m_scrollRect != null)
            {
                m_scrollRect.OnEndDrag(eventData);
            }

            if(OnItemEndDrag != null)
            {
                OnItemEndDrag.Call();
            }
        }

    }// end class

} // end namespace
