/*
 * Label control that shows text through either a SuperTextMesh or a Unity Text on the same object,
 * preferring SuperTextMesh when Initialize found one. The color setters act only on SuperTextMesh.
 */
namespace cs
{
    using UnityEngine;
    using UnityEngine.UI;

    [RequireComponent(typeof(RectTransform))]
    public class GuiLabel : GuiControl
    {
        [SerializeField]
        private bool m_isSuperText = true;

        private SuperTextMesh m_superTextMesh = null;
        private Text m_text = null;

        public string text
        {
            // Relies on Initialize having found at least one of the two components; SuperTextMesh
            // takes priority when both exist.
            get
            {
                if (m_superTextMesh != null)
                {
                    return m_superTextMesh.text;
                }
                return m_text.text;
            }
            set
            {
                if (m_superTextMesh != null)
                {
                    m_superTextMesh.text = value;
                }
                else
                {
                    m_text.text = value;
                }
            }
        }

        public override bool Initialize(GuiObject a_object)
        {
            if (base.Initialize(a_object))
            {
                m_superTextMesh = base.gameObject.GetComponent<SuperTextMesh>();
                // Either lookup may return null; the text property chooses which component to use
                // on each access.
                m_text = GetComponent<Text>();
                return true;
            }
            return false;
        }

        public override void Clear()
        {
            base.Clear();
        }

        public void SetEffectColor(float r, float g, float b, float a = 1.0f)
        {
            // Does nothing for a label backed only by Text; alpha defaults to 1, so
            // SetEffectColor(1, 0, 0) gives opaque red.
            if (m_superTextMesh != null)
            {
                m_superTextMesh.effectColor = new Color(r, g, b, a);
            }
        }

        public void SetColor(float r, float g, float b, float a = 1.0f)
        {
            if (m_superTextMesh != null)
            {
                m_superTextMesh.color = new Color(r, g, b, a);
            }
        }
    }
}
