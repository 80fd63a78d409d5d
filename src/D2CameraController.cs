using UnityEngine;

/// <summary>
/// Holds the battle camera at the place it was given, easing it back there when it has been moved.
/// </summary>
public class D2CameraController
{
    /* const value */
    private const float SMOOTH_TIME = 0.3f;

    /* member method */
    public Camera camera
    {
        get
        {
            return m_camera;
        }
    }

    /// <summary>
    /// a_position is local to the camera's parent.
    /// </summary>
    public void Initialize(Camera a_camera, Vector3 a_position)
    {
        m_camera = a_camera;
        m_vec3Target = a_position;
        m_vec3Velocity = Vector3.zero;
        m_camera.transform.localPosition = a_position;
    }

    /// <summary>
    /// a_fElapsed is in seconds.
    /// </summary>
    public void Tick(float a_fElapsed)
    {
        if (m_camera == null)
        {
            return;
        }

        Transform trans = m_camera.transform;
        if (trans.localPosition != m_vec3Target)
        {
            trans.localPosition = Vector3.SmoothDamp(trans.localPosition, m_vec3Target, ref m_vec3Velocity, SMOOTH_TIME, Mathf.Infinity, a_fElapsed);
        }
    }

    //
    // member value
    //
    private Camera m_camera = null;
    private Vector3 m_vec3Target = Vector3.zero;
    private Vector3 m_vec3Velocity = Vector3.zero;
}
