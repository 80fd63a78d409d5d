/*
 * Exposes a ComUIListScript scrolling list to Lua scripts by turning the list's item and scroll
 * events into calls on stored Lua functions. Initialize fetches the list component, initializes it
 * and installs one forwarding handler per event. Each handler checks its Lua function for null at
 * call time, so the functions can be set or replaced at any point after Initialize. Every setter
 * disposes the Lua function it replaces. The other methods and properties pass straight through to
 * the list or its ScrollRect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Scripts.UI;

namespace cs {
	[RequireComponent(typeof(ComUIListScript))]
	[RequireComponent(typeof(RectTransform))]
	public class GuiScrollView : GuiControl {

		/// <summary>
		/// Assigned only in Initialize; every property and pass-through method dereferences it, so
		/// Initialize must succeed before any of them is used.
		/// </summary>
		private ComUIListScript        m_scrollList;
		/// <summary>
		/// Called with the item's GuiObject and the item index each time an item becomes visible.
		/// </summary>
		private LuaInterface.LuaFunction    m_listener;
		private LuaInterface.LuaFunction    m_selectListener;
		private LuaInterface.LuaFunction  	m_onItemBeginDrag;
		private LuaInterface.LuaFunction    m_onItemEndDrag;
		private LuaInterface.LuaFunction  	m_onValueChanged;

		public GuiScrollView() {
			
		}

		public float verticalNormalizedPosition
		{
			get
			{
				return m_scrollList.m_scrollRect.verticalNormalizedPosition;
			}
			set
			{
				m_scrollList.m_scrollRect.verticalNormalizedPosition = value;
			}
		}

		public float horizontalNormalizedPosition
		{
			get
			{
				return m_scrollList.m_scrollRect.horizontalNormalizedPosition;
			}
			set
			{
				m_scrollList.m_scrollRect.horizontalNormalizedPosition = value;
			}
		}

		public float velocityX
		{
			get
			{
				return m_scrollList.m_scrollRect.velocity.x;
			}
		}


		public float velocityY
		{
			get
			{
				return m_scrollList.m_scrollRect.velocity.y;
			}
		}

		public Vector2 contentSize
		{
			get
			{
				return m_scrollList.contentSize;
			}
		}	

		/// <summary>
		/// Only wires up the list when base initialization succeeds; on failure it returns false
		/// and the list field stays unset.
		/// </summary>
		public override bool Initialize(GuiObject a_object) {

			if (base.Initialize(a_object)) {
				
				m_scrollList = this.GetComponent<ComUIListScript>();
				m_scrollList.Initialize();

				// The item's GuiObject is reinitialized as a Node with an empty name every time
				// the item becomes visible, even when no Lua listener is set, so the item is ready
				// before Lua receives it.
				m_scrollList.onItemVisiable = (item) => {

					var UI = item.GetComponent<GuiObject>();
					UI.Initialize(string.Empty, EGuiObjectType.Node, false);
					if(m_listener != null) {
						// Arguments are pushed between BeginPCall and PCall; here the GuiObject
						// goes first and the index second, which is the parameter order the Lua
						// function sees.
						m_listener.BeginPCall();
                		m_listener.Push(UI);
                		m_listener.Push(item.m_index);
                		m_listener.PCall();
                		m_listener.EndPCall();
						}
				};

				m_scrollList.onItemSelected = (item) => {
				if (m_selectListener != null) {
					m_selectListener.BeginPCall();
					m_selectListener.Push(item.m_index);
					m_selectListener.PCall();
					m_selectListener.EndPCall();
				}
			};

				m_scrollList.OnItemBeginDrag = (item) => {
					if (m_onItemBeginDrag != null) {
						m_onItemBeginDrag.BeginPCall();
						m_onItemBeginDrag.Push(item.m_index);
						m_onItemBeginDrag.PCall();
						m_onItemBeginDrag.EndPCall();
					}
				};

				m_scrollList.OnItemEndDrag = (item) => {
					if (m_onItemEndDrag != null) {
						m_onItemEndDrag.BeginPCall();
						m_onItemEndDrag.Push(item.m_index);
						m_onItemEndDrag.PCall();
						m_onItemEndDrag.EndPCall();
					}
				};

				// The new scroll position is dropped and the Lua callback gets no arguments; it
				// can read the normalized position properties instead.
				m_scrollList.m_scrollRect.onValueChanged.AddListener((Vector2 value) => {
					if (m_onValueChanged != null) {
						m_onValueChanged.BeginPCall();
						m_onValueChanged.PCall();
						m_onValueChanged.EndPCall();
					}
				});
				return true;
			}
			return false;
		}

		public override void Clear() {
			base.Clear();
		}	

		/// <summary>
		/// Disposes any earlier listener before storing the new one, so only one Lua listener is
		/// held at a time.
		/// </summary>
		public void		AddListener(LuaInterface.LuaFunction a_listener) {
			RemoveListener();
			m_listener = a_listener;
		}
		
		public void		RemoveListener() {
		if (m_listener != null) {
				m_listener.Dispose();
				m_listener = null;
			}	
		}

		public void		AddSelectListener(LuaInterface.LuaFunction a_listener) {
			RemoveSelectListener();
			m_selectListener = a_listener;
		}
		
		public void		RemoveSelectListener() {
			if (m_selectListener != null) {
				m_selectListener.Dispose();
				m_selectListener = null;
			}	
		}
		
		/// <summary>
		/// Same replace-and-dispose rule as the listener setters, written inline.
		/// </summary>
		public void		SetItemBeginDragCallback(LuaInterface.LuaFunction a_callback) {
			if (m_onItemBeginDrag != null) {
				m_onItemBeginDrag.Dispose();
				m_onItemBeginDrag = null;
			}
			m_onItemBeginDrag = a_callback;
		}
		
		public void		SetItemEndDragCallback(LuaInterface.LuaFunction a_callback) {
			if (m_onItemEndDrag != null) {
				m_onItemEndDrag.Dispose();
				m_onItemEndDrag = null;
			}
			m_onItemEndDrag = a_callback;
		}

		public  void    RemoveOnValueChanged() {
			if (m_onValueChanged != null) {
				m_onValueChanged.Dispose();
				m_onValueChanged = null;
			}
		}

		public void		SetOnValueChanged(LuaInterface.LuaFunction a_callBack) {
			RemoveOnValueChanged();
			m_onValueChanged = a_callBack;
		}

		/// <summary>
		/// Sets how many elements the list holds; their content is filled in through the
		/// item-visible callback as they come into view.
		/// </summary>
		public void     SetCount(int a_nCount) {
			m_scrollList.SetElementAmount(a_nCount);
		}

		public void     MoveElementInScrollArea(int index,bool moveImmediately) {
			m_scrollList.MoveElementInScrollArea(index,moveImmediately);
		}

		public  void    SetScrollContent(int nWidth, int nHeight) {
			m_scrollList.SetContentSize(new Vector2(nWidth, nHeight));
		}

		/// <summary>
		/// The two offsets default to zero and reach the list as a single Vector2 (x, y).
		/// </summary>
		public  void    SetScrollPosition(int nIndex, float fOffsetX = 0.0f, float fOffsetY = 0.0f) {

			m_scrollList.SetScrollPosition(nIndex, new Vector2(fOffsetX, fOffsetY));
		}

		public void		AutoScroll2Bottom() {
			m_scrollList.AutoScroll2Bottom();
		}
	}

}
