// Stand-in for the Unity engine's text and canvas parts: fonts with the plain metric (each character
// advances half the font size), meshes, canvases, the graphic rebuild that the frame loop runs
// after LateUpdate, and the immediate-mode GUI. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic,
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight,
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow,
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow,
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear,
    }

    public struct CharacterInfo
    {
        public float advance { get; set; }
    }

    /// <summary>
    /// A dynamic font's texture holds the characters requested so far; adding new ones rebuilds
    /// it and raises textureRebuilt. A font that is not dynamic has every character.
    /// </summary>
    public class Font : Object
    {
        private readonly HashSet<char> m_setCharacters = new HashSet<char>();

        public static event Action<Font> textureRebuilt;

        public Material material { get; set; }
        public bool dynamic { get; set; } = true;
        public int fontSize { get; set; }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            bool bAdded = false;
            foreach (char ch in characters)
            {
                bAdded |= dynamic && m_setCharacters.Add(ch);
            }
            if (bAdded && textureRebuilt != null)
            {
                textureRebuilt(this);
            }
        }

        /// <summary>
        /// False for a character not yet in a dynamic font's texture.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo { advance = _Advance(size) };
            return !dynamic || m_setCharacters.Contains(ch);
        }

        internal static float _Advance(int a_nSize)
        {
            return a_nSize * 0.5f;
        }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
        }
    }

    public sealed class Canvas : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }

    public sealed class CanvasRenderer : Component
    {
        public void SetMesh(Mesh mesh)
        {
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> ms_dictBuiltin = new Dictionary<string, Object>();

        /// <summary>
        /// A blank placeholder named after the path, the same one for every request.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            Object obj;
            if (!ms_dictBuiltin.TryGetValue(path, out obj))
            {
                obj = (Object)Activator.CreateInstance(typeof(T), true);
                obj.name = path;
                ms_dictBuiltin.Add(path, obj);
            }
            return obj as T;
        }
    }

    public sealed class GUILayoutOption
    {
    }

    /// <summary>
    /// A device: the player or a test names the button pressed this frame; the frame loop clears
    /// it once OnGUI has run.
    /// </summary>
    public static class GUILayout
    {
        public static string pressedButton;

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return text == pressedButton;
        }
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        Layout,
        PreRender,
    }

    /// <summary>
    /// Enabling a graphic or changing it queues it; the canvas update rebuilds the queued ones.
    /// </summary>
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract partial class Graphic
    {
        private static Mesh ms_workerMesh;
        private static readonly Texture ms_whiteTexture = new Texture();
        [SerializeField]
        protected Material m_Material;
        private bool m_bVertsDirty;

        protected bool useLegacyMeshGeneration { get; set; }

        protected static Mesh workerMesh
        {
            get { return ms_workerMesh ?? (ms_workerMesh = new Mesh()); }
        }

        public virtual Texture mainTexture
        {
            get { return ms_whiteTexture; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>(); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
        }

        public virtual void SetLayoutDirty()
        {
            if (IsActive())
            {
                LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            }
        }

        public virtual void SetVerticesDirty()
        {
            if (IsActive())
            {
                m_bVertsDirty = true;
                CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
            }
        }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update == CanvasUpdate.PreRender && m_bVertsDirty)
            {
                UpdateGeometry();
                m_bVertsDirty = false;
            }
        }

        protected virtual void UpdateGeometry()
        {
        }
    }

    public static class LayoutRebuilder
    {
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect != null && !CanvasUpdateRegistry.ms_bLayout && !CanvasUpdateRegistry.ms_listLayout.Contains(rect))
            {
                CanvasUpdateRegistry.ms_listLayout.Add(rect);
            }
        }
    }

    /// <summary>
    /// The canvas update: the layout pass asks the marked rects' layout elements to calculate
    /// their input, then the graphics pass rebuilds the queued graphics that are still active.
    /// Nothing is queued while its pass runs.
    /// </summary>
    public static class CanvasUpdateRegistry
    {
        internal static readonly List<RectTransform> ms_listLayout = new List<RectTransform>();
        internal static readonly List<Graphic> ms_listGraphics = new List<Graphic>();
        internal static bool ms_bLayout;
        private static bool ms_bGraphics;

        public static bool IsRebuildingLayout()
        {
            return ms_bLayout;
        }

        public static bool IsRebuildingGraphics()
        {
            return ms_bGraphics;
        }

        public static void RegisterCanvasElementForGraphicRebuild(Graphic element)
        {
            if (!ms_bGraphics && !ms_listGraphics.Contains(element))
            {
                ms_listGraphics.Add(element);
            }
        }

        internal static void _PerformUpdate()
        {
            ms_bLayout = true;
            try
            {
                foreach (RectTransform rect in ms_listLayout)
                {
                    ILayoutElement element = rect != null ? rect.GetComponent<ILayoutElement>() : null;
                    if (element != null)
                    {
                        element.CalculateLayoutInputHorizontal();
                        element.CalculateLayoutInputVertical();
                    }
                }
            }
            finally
            {
                ms_listLayout.Clear();
                ms_bLayout = false;
            }
            ms_bGraphics = true;
            try
            {
                foreach (Graphic graphic in ms_listGraphics)
                {
                    if (graphic != null && graphic.IsActive())
                    {
                        graphic.Rebuild(CanvasUpdate.PreRender);
                    }
                }
            }
            finally
            {
                ms_listGraphics.Clear();
                ms_bGraphics = false;
            }
        }
    }
}
