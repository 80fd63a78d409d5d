// Stand-in for Unity's UI: graphics, text with a plain font metric (each character advances half
// the font size, a line is the font size high), input field, scroll rect, layout and scaling.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : UIBehaviour
    {
        /// <summary>
        /// A plain field in this stub, so setting it queues no rebuild; Unity's color is a property
        /// that marks the vertices dirty when the value changes.
        /// </summary>
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>
        /// Whether the screen point falls in the world rect.
        /// </summary>
        internal bool _Contains(Vector2 a_pos)
        {
            RectTransform rt = rectTransform;
            Rect r = rt.rect;
            Vector3 a = rt.TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            Vector3 b = rt.TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            return a_pos.x >= Mathf.Min(a.x, b.x) && a_pos.x < Mathf.Max(a.x, b.x)
                && a_pos.y >= Mathf.Min(a.y, b.y) && a_pos.y < Mathf.Max(a.y, b.y);
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable = true;
    }

    public class Image : MaskableGraphic
    {
    }

    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField]
        protected string m_Text = string.Empty;
        public int fontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            // Null becomes an empty string, but nothing is marked dirty here; Unity's Text queues
            // a layout and vertex rebuild when the text changes, as its fontSize property also
            // does.
            set { m_Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The widest line, unwrapped.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                int widest = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    widest = Math.Max(widest, line.Length);
                }
                return widest * Font._Advance(fontSize);
            }
        }

        /// <summary>
        /// The lines, wrapped at the rect's width.
        /// </summary>
        public virtual float preferredHeight
        {
            get
            {
                // Lines break every perLine characters rather than at words as Unity's text
                // generator does; a rect narrower than one character counts each line once.
                int perLine = (int)(rectTransform.rect.width / Font._Advance(fontSize));
                int lines = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    lines += perLine > 0 ? Math.Max(1, (line.Length + perLine - 1) / perLine) : 1;
                }
                return lines * fontSize;
            }
        }

        public virtual float minWidth { get { return 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    /// <summary>
    /// Sizes its RectTransform to the layout element beside it at the end of each frame.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize,
        }

        public FitMode horizontalFit = FitMode.Unconstrained;
        public FitMode verticalFit = FitMode.Unconstrained;

        private void LateUpdate()
        {
            // Only the first layout element found is read; Unity combines the values of every
            // layout element on the object by layoutPriority.
            ILayoutElement element = GetComponent<ILayoutElement>();
            RectTransform rt = transform as RectTransform;
            if (element == null)
            {
                return;
            }
            if (horizontalFit != FitMode.Unconstrained)
            {
                // The size is written into sizeDelta outright; Unity sets the rect's size with the
                // current anchors, which differs once the anchors are spread.
                rt.sizeDelta = new Vector2(horizontalFit == FitMode.MinSize ? element.minWidth : element.preferredWidth, rt.sizeDelta.y);
            }
            if (verticalFit != FitMode.Unconstrained)
            {
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, verticalFit == FitMode.MinSize ? element.minHeight : element.preferredHeight);
            }
        }
    }

    public class InputField : UIBehaviour
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        protected string m_Text = string.Empty;
        public Text textComponent;
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        /// <summary>
        /// A change, typed or assigned, shows in the text component and raises onValueChanged.
        /// </summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? string.Empty;
                if (m_Text != value)
                {
                    m_Text = value;
                    if (textComponent != null)
                    {
                        textComponent.text = value;
                    }
                    m_OnValueChanged.Invoke(value);
                }
            }
        }
    }

    /// <summary>
    /// The viewport is the scroll rect's own RectTransform and content is its child. A drag moves
    /// the content with the pointer; there is no inertia or elasticity.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Vector2 m_velocity;
        private Vector2 m_pointerStart;
        private Vector3 m_contentStart;
        private bool m_bDragging;

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 velocity
        {
            get { return m_velocity; }
            set { m_velocity = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
        }

        /// <summary>
        /// 0 shows the content's left edge, 1 its right edge.
        /// </summary>
        public float horizontalNormalizedPosition
        {
            get { return _GetNormalized(0); }
            set { _SetNormalized(value, 0); }
        }

        /// <summary>
        /// 0 shows the content's bottom edge, 1 its top edge.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return _GetNormalized(1); }
            set { _SetNormalized(value, 1); }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            // Any pointer button begins a drag in this stub; Unity's ScrollRect ignores every
            // button but the left one.
            if (content != null)
            {
                m_pointerStart = eventData.position;
                m_contentStart = content.localPosition;
                m_bDragging = true;
            }
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_bDragging)
            {
                return;
            }
            Vector3 scale = transform.lossyScale;
            Vector2 delta = eventData.position - m_pointerStart;
            Vector3 pos = m_contentStart;
            if (horizontal)
            {
                pos.x += scale.x == 0f ? 0f : delta.x / scale.x;
            }
            if (vertical)
            {
                pos.y += scale.y == 0f ? 0f : delta.y / scale.y;
            }
            Vector3 old = content.localPosition;
            m_velocity = Time.deltaTime > 0f ? (Vector2)(pos - old) / Time.deltaTime : Vector2.zero;
            _MoveContent(pos);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_bDragging = false;
            m_velocity = Vector2.zero;
        }

        #region engine internals
        private RectTransform _ViewRect
        {
            get { return transform as RectTransform; }
        }

        private void _Bounds(int a_nAxis, out float a_fViewMin, out float a_fViewSize, out float a_fContentMin, out float a_fContentSize)
        {
            Rect view = _ViewRect.rect;
            Rect rc = content.rect;
            Vector3 a = _ViewRect.InverseTransformPoint(content.TransformPoint(new Vector3(rc.xMin, rc.yMin, 0f)));
            Vector3 b = _ViewRect.InverseTransformPoint(content.TransformPoint(new Vector3(rc.xMax, rc.yMax, 0f)));
            a_fViewMin = a_nAxis == 0 ? view.xMin : view.yMin;
            a_fViewSize = a_nAxis == 0 ? view.width : view.height;
            a_fContentMin = a_nAxis == 0 ? Mathf.Min(a.x, b.x) : Mathf.Min(a.y, b.y);
            a_fContentSize = a_nAxis == 0 ? Mathf.Abs(b.x - a.x) : Mathf.Abs(b.y - a.y);
        }

        private float _GetNormalized(int a_nAxis)
        {
            if (content == null)
            {
                return 0f;
            }
            float viewMin, viewSize, contentMin, contentSize;
            _Bounds(a_nAxis, out viewMin, out viewSize, out contentMin, out contentSize);
            if (contentSize <= viewSize)
            {
                return viewMin > contentMin ? 1f : 0f;
            }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        private void _SetNormalized(float a_fValue, int a_nAxis)
        {
            if (content == null)
            {
                return;
            }
            float viewMin, viewSize, contentMin, contentSize;
            _Bounds(a_nAxis, out viewMin, out viewSize, out contentMin, out contentSize);
            float offset = viewMin - a_fValue * (contentSize - viewSize) - contentMin;
            Vector3 pos = content.localPosition;
            if (a_nAxis == 0)
            {
                pos.x += offset;
            }
            else
            {
                pos.y += offset;
            }
            _MoveContent(pos);
        }

        private void _MoveContent(Vector3 a_pos)
        {
            // onValueChanged fires at once on each move; Unity's ScrollRect raises it from
            // LateUpdate, at most once a frame, when the content has moved.
            if (content.localPosition != a_pos)
            {
                content.localPosition = a_pos;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }
        #endregion
    }

    public class CanvasScaler : UIBehaviour
    {
        /// <summary>
        /// This stub scales nothing from these values; Unity's scaler sets the canvas scaleFactor
        /// from the screen size and reference resolution.
        /// </summary>
        public Vector2 referenceResolution = new Vector2(800f, 600f);
        public float matchWidthOrHeight = 0f;
    }

    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>
        /// Adds the Graphics under this object that hold the point, topmost first.
        /// </summary>
        public virtual void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            EventSystem._Raycast(transform, eventData.position, resultAppendList);
        }
    }
}
