using System.Collections.Generic;
using UnityEngine;

namespace cs
{
    public class CameraController
    {
        private Camera m_camera;

        public CameraController(Camera a_camera)
        {
            m_camera = a_camera;
        }

        public Camera Camera
        {
            get { return m_camera; }
        }
    }

    /// <summary>
    /// Cameras by the name of their GameObject. A name is looked up in the scene the first time it
    /// is asked for, and again once its camera has been destroyed.
    /// </summary>
    public class CameraManager : Singleton<CameraManager>, IUpdate
    {
        private Dictionary<string, CameraController> m_dictCameras = new Dictionary<string, CameraController>();

        /// <summary>
        /// Null when no active object of that name carries a Camera.
        /// </summary>
        public CameraController GetCamera(string a_strName)
        {
            CameraController controller;
            if (!m_dictCameras.TryGetValue(a_strName, out controller) || controller.Camera == null)
            {
                GameObject go = GameObject.Find(a_strName);
                Camera camera = go != null ? go.GetComponent<Camera>() : null;
                controller = camera != null ? new CameraController(camera) : null;
                m_dictCameras[a_strName] = controller;
            }
            return controller;
        }

        public void Tick(float a_fElapsed)
        {
        }
    }
}
