/*
 * Lets a list item either scroll its enclosing scroll view or be pulled out as a dragged copy. A
 * press caches the UI camera and root rect, the scroll owner and the start point. Each drag then
 * either goes on to the ScrollRect or clones the item and moves the clone with the pointer. On
 * release, the hit object names and the stored index go to a Lua listener and the clone is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaInterface;

namespace cs
{
	public class DragCuisine : MonoBehaviour
		, IEndDragHandler
		, IBeginDragHandler
		, IDragHandler
		, IPointerDownHandler
		, IPointerUpHandler
	{
		public void OnBeginDrag( PointerEventData eventData )
		{
			if( m_scroll != null )
			{
				m_scroll.GetComponent<ScrollRect>().OnBeginDrag( eventData );
			}
		}

		public void OnEndDrag( PointerEventData eventData )
		{
			if( m_scroll != null )
			{
				m_scroll.GetComponent<ScrollRect>().OnEndDrag( eventData );
			}
		}

		public void OnDrag( PointerEventData eventData )
		{
			m_movePos = Input.mousePosition;
			// Until a copy exists, each drag event decides between scrolling and picking the item
			// up.
			if( false == IsCreate )
			{
				if( m_movePos.y >= m_beginPos.y )
				{
					if( m_scroll != null )
					{
						m_scroll.GetComponent<ScrollRect>().OnDrag( eventData );
					}
					
				}
				else
				{
					// Example: start (100,300), pointer now (140,280): |40| > |20|, so the drag
					// scrolls; at (105,260), |5| < |40|, so the item is copied.
					if( UnityEngine.Mathf.Abs( m_movePos.x - m_beginPos.x ) > UnityEngine.Mathf.Abs( m_movePos.y - m_beginPos.y ) )
					{
						if( m_scroll != null )
						{
							m_scroll.GetComponent<ScrollRect>().OnDrag( eventData );
						}
					}
					else
					{
						GuiObject owner = Utility.FindGuiObjectOwner( transform, EGuiObjectType.UI );
						m_image = GameObject.Instantiate( gameObject );
						m_image.transform.SetParent( owner.transform, false );
						m_image.SetActive( true );
						IsCreate = true;
						// From here on, OnBeginDrag and OnEndDrag skip the scroll view until the
						// next press finds it again.
						m_scroll = null;
					}
				}
			}
			else
			{
				Vector2 localPos;
				// The screen point is turned into the UI root's local space through the UI camera;
				// if the conversion fails, the clone stays where it was.
				if( RectTransformUtility.ScreenPointToLocalPointInRectangle( m_rect, Input.mousePosition, m_camera, out localPos ) )
				{
					m_image.transform.localPosition = localPos;
				}
			}
		}

		public void OnPointerDown( PointerEventData eventData )
		{
			// OnDrag relies on these cached values, so a pointer-down must come before the drag.
			UIRoot = Singleton<cs.GuiManager>.Get().UIRoot;
			m_camera = UIRoot.GetComponentInChildren<Camera>();
			m_rect = UIRoot.GetComponent<RectTransform>();

			IsCreate = false;
			m_scroll = Utility.FindGuiScrollOwner( transform );
			m_beginPos = Input.mousePosition;
		}

		public void OnPointerUp( PointerEventData eventData )
		{
			// The raycast fills a result list that is kept and reused across releases.
			Singleton<cs.GuiManager>.Get().InputHandler.RaycastAll( eventData, m_raycastResultList );
			List<string> listHitNames = ListPool<string>.Get();
			for( int i = 0; i < m_raycastResultList.Count; ++i )
			{
				listHitNames.Add( m_raycastResultList[i].gameObject.name );
			}
			if( m_pointUpListener != null )
			{
				// The Lua function gets the item index first, then the list of hit names.
				m_pointUpListener.BeginPCall();
				m_pointUpListener.Push( m_nIndex );
				m_pointUpListener.Push( listHitNames );
				m_pointUpListener.PCall();
				m_pointUpListener.EndPCall();
			}
			GameObject.Destroy( m_image );
			ListPool<string>.Release( listHitNames );
		}

		public void RemovePointUpListener()
		{
			if( m_pointUpListener != null )
			{
				m_pointUpListener.Dispose();
				m_pointUpListener = null;
			}
		}

		public void AddPointUpListener( LuaFunction a_listener )
		{
			RemovePointUpListener();
			m_pointUpListener = a_listener;
		}

		public void SetIndex( int index )
		{
			m_nIndex = index;
		}


		private List<RaycastResult> m_raycastResultList = new List<RaycastResult>();

		private int m_nIndex = 0;
		private Vector3 m_beginPos;
		private Vector3 m_movePos;
		private bool IsCreate = false;
		private GuiScrollView m_scroll = null;
		private GameObject UIRoot;
		private Camera m_camera;
		private RectTransform m_rect;
		private GameObject m_image;
		private LuaFunction m_pointUpListener;
	}
}
