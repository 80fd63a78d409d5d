/*
 * Drives a PolygonImage as an attribute radar chart whose edge weights come from the caller. It
 * also holds one Lua listener, which is disposed when replaced or when the control is cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

namespace cs
{
	[RequireComponent( typeof( PolygonImage ) )]
	[RequireComponent( typeof( RectTransform ) )]
	public class GuiAttrRadar : GuiControl
	{
		public override bool Initialize( GuiObject a_object )
		{
			if( base.Initialize( a_object ) )
			{
				m_polygonImage = GetComponent<PolygonImage>();
				m_polygonImage.Initialize();
				return true;
			}
			return false;
		}

		public override void Clear()
		{
			base.Clear();
			RemoverListener();
		}

		public void AddListener( LuaFunction a_listener )
		{
			RemoverListener();
			m_listener = a_listener;
			// The new listener is called once at once when it is added.
			m_listener.Call();
		}

		public void RemoverListener()
		{
			if( m_listener != null )
			{
				m_listener.Dispose();
				m_listener = null;
			}
		}

		public void SetWeights( float[] a_arrWeights )
		{
			// The old vertices are cleared before the new weights are applied.
			m_polygonImage.ClearVertex();
			m_polygonImage.edgeWeights.SetWeights( a_arrWeights );
		}

		private PolygonImage m_polygonImage;
		private LuaFunction m_listener;
	}
}
