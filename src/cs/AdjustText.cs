/*
 * Switches a Text's ContentSizeFitter every frame between three modes based on the text's
 * preferred width. Below MinWidth the rect is left as it is. Up to MaxWidth the width follows the
 * text. Beyond that, the width is pinned to MaxWidth and the height is fitted to the content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace cs
{
    public class AdjustText : MonoBehaviour
    {
        /// <summary>
        /// A value of zero or less turns off the minimum-width case. MaxWidth at zero or less turns
        /// off all adjusting in Update.
        /// </summary>
        public int MinWidth = -1;
        public int MaxWidth = -1;

        private Text                m_text;
        private ContentSizeFitter   m_sizeFitter;

        void Awake()
        {
            m_text = GetComponent<Text>();
            m_sizeFitter = GetComponent<ContentSizeFitter>();
        }

        void Start()
        {
        }

        void Update()
        {
            if (MaxWidth > 0 && m_text != null && m_sizeFitter != null)
            {
                if (MinWidth > 0 && m_text.preferredWidth <= MinWidth)
                {
                    m_sizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                    m_sizeFitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                }
                else if (m_text.preferredWidth <= MaxWidth)
                {
                    m_sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    m_sizeFitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                }
                else
                {
                    // The width is set to MaxWidth before horizontal fitting stops, so the fitter
                    // then sizes only the height, at that fixed width.
                    m_text.rectTransform.sizeDelta = new Vector2(MaxWidth, m_text.rectTransform.sizeDelta.y);
                    m_sizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                    m_sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                }
            }
        }
    }
}
