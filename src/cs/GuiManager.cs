using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace cs
{
    /// <summary>
    /// Owns the UI root (a canvas the size of the screen, with the UI camera under it) and the
    /// engine event system that finds UI under the pointer. UI world units are screen pixels.
    /// </summary>
    public class GuiManager : Singleton<GuiManager>, IUpdate
    {
        private GameObject m_objUIRoot = null;
        private Camera m_uiCamera = null;
        private UnityEngine.EventSystems.EventSystem m_inputHandler = null;
        private int m_nScreenWidth = 0;
        private int m_nScreenHeight = 0;

        public GameObject UIRoot
        {
            get { return m_objUIRoot; }
        }

        public Camera uiCamera
        {
            get { return m_uiCamera; }
        }

        public UnityEngine.EventSystems.EventSystem InputHandler
        {
            get { return m_inputHandler; }
        }

        protected override void _Initialize()
        {
            m_objUIRoot = new GameObject("UIRoot", typeof(RectTransform), typeof(GraphicRaycaster), typeof(GuiCanvasAdaptation));
            GameObject objCamera = new GameObject("UICamera", typeof(Camera));
            objCamera.transform.SetParent(m_objUIRoot.transform, false);
            objCamera.transform.localPosition = new Vector3(0f, 0f, -100f);
            m_uiCamera = objCamera.GetComponent<Camera>();
            m_inputHandler = new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            _FitScreen();
        }

        protected override void _Clear()
        {
            Object.Destroy(m_objUIRoot);
            Object.Destroy(m_inputHandler.gameObject);
            m_objUIRoot = null;
            m_uiCamera = null;
            m_inputHandler = null;
        }

        public void Tick(float a_fElapsed)
        {
            if (m_nScreenWidth != Screen.width || m_nScreenHeight != Screen.height)
            {
                _FitScreen();
            }
        }

        /// <summary>
        /// The root covers the screen from (0, 0) and the camera sees exactly that.
        /// </summary>
        private void _FitScreen()
        {
            m_nScreenWidth = Screen.width;
            m_nScreenHeight = Screen.height;
            RectTransform rt = m_objUIRoot.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(m_nScreenWidth, m_nScreenHeight);
            rt.localPosition = new Vector3(m_nScreenWidth * 0.5f, m_nScreenHeight * 0.5f, 0f);
            m_uiCamera.orthographicSize = m_nScreenHeight * 0.5f;
        }
    }
}
