using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
namespace cs
{
	// Check resolution and resize widget to fit it.
	[RequireComponent( typeof( CanvasScaler ) )]
	[ExecuteInEditMode]
	public class GuiCanvasAdaptation : MonoBehaviour
	{
		public int designWidth = 1366;
		public int designHeight = 768;

		private int m_nLastWidth;
		private int m_nLastHeight;

		private CanvasScaler m_canvasScaler = null;

		void Start()
		{
			m_nLastWidth = Screen.width;
			m_nLastHeight = Screen.height;
			_Setup();
		}

		void _Setup()
		{
			// designRatio is the design's width over height, screenRatio the screen's. With a
			// 1366x768 design (about 1.78), a 2340x1080 screen (about 2.17) matches height, and a
			// 4:3 screen (1.33) matches width.
			float designRatio = designWidth * 1.0f / designHeight;
			float screenRatio = Screen.width * 1.0f / Screen.height;

			if( m_canvasScaler == null )
			{
				m_canvasScaler = GetComponent<CanvasScaler>();
			}
			m_canvasScaler.referenceResolution = new Vector2( designWidth, designHeight );
			if( screenRatio > designRatio )
			{
				m_canvasScaler.matchWidthOrHeight = 1;
			}
			else
			{
				m_canvasScaler.matchWidthOrHeight = 0;
			}
		}
	}
}
