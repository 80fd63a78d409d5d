/*
 * Wraps a Text component for chat and sets its width between a minimum and a maximum. AjustSize
 * picks how an optional ContentSizeFitter behaves based on the text's preferred width. Initialize
 * must run first, since it caches the components.
 */
using UnityEngine.Scripting;
using UnityEngine;
using UnityEngine.UI;
namespace cs
{
	[RequireComponent( typeof( Text ) )]
	[RequireComponent( typeof( RectTransform ) )]
	public class GuiChatLabel : GuiControl
	{
		public string text
		{
			set
			{
				m_text.text = value;
			}
			get
			{
				return m_text.text;
			}
		}

		public int minWidth
		{
			get
			{
				return m_minWidth;
			}
			set
			{
				m_minWidth = value;
			}
		}

		public int maxWidth
		{
			get
			{
				return m_maxWidth;
			}
			set
			{
				m_maxWidth = value;
			}
		}

		public float preferredWidth
		{
			get
			{
				return m_text.preferredWidth;
			}
		}

		public void AjustSize()
		{
			// Nothing changes unless maxWidth is positive and a ContentSizeFitter is present.
			if( maxWidth > 0 && m_sizeFitter != null )
			{
				// Example: min 100, max 300. A preferred width of 80 fixes the width at 100; 200
				// lets the fitter size the width to the text; 450 fixes the width at 300 and lets
				// the height grow to its preferred size.
				if( minWidth > 0 && m_text.preferredWidth <= minWidth )
				{
					m_text.rectTransform.sizeDelta = new Vector2( minWidth, m_text.rectTransform.sizeDelta.y );
					m_sizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
					m_sizeFitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
				}
				else if( m_text.preferredWidth <= maxWidth )
				{
					m_sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
					m_sizeFitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
				}
				else
				{
					m_text.rectTransform.sizeDelta = new Vector2( maxWidth, m_text.rectTransform.sizeDelta.y );
					m_sizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
					m_sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
				}
			}
		}

		public override bool Initialize( GuiObject a_object )
		{
			if( base.Initialize( a_object ) )
			{
				m_text = GetComponent<Text>();
				// The fitter is optional; when it is missing, AjustSize does nothing.
				m_sizeFitter = GetComponent<ContentSizeFitter>();
				return true;
			}
			return false;
		}

		public override void Clear()
		{
			base.Clear();
		}

		private int m_minWidth = 0;
		private int m_maxWidth = 0;
		private Text m_text;
		private ContentSizeFitter m_sizeFitter;

	}

}
