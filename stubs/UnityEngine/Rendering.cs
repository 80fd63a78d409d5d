// Stand-in for the Unity engine's rendering objects. Nothing is drawn: cameras map points with a
// plain orthographic projection over the whole screen, materials keep the values set on them, and
// a renderer's materials are its own copies once read.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Looks down +z from its position, orthographicSize world units above and below the centre
    /// of the screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 ScreenToWorldPoint(Vector3 a_position)
        {
            float unitsPerPixel = orthographicSize * 2f / Screen.height;
            Vector3 pos = transform.position;
            return new Vector3(pos.x + (a_position.x - Screen.width * 0.5f) * unitsPerPixel,
                pos.y + (a_position.y - Screen.height * 0.5f) * unitsPerPixel,
                pos.z + a_position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 a_position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 pos = transform.position;
            return new Vector3((a_position.x - pos.x) / (2f * halfWidth) + 0.5f,
                (a_position.y - pos.y) / (2f * halfHeight) + 0.5f,
                a_position.z - pos.z);
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string a_strName)
        {
            Shader shader = new Shader();
            shader.name = a_strName;
            return shader;
        }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> m_dictValues = new Dictionary<string, float>();
        /// <summary>
        /// The renderer this material was copied for by Renderer.materials.
        /// </summary>
        internal Renderer m_owner;

        public Material()
        {
        }

        public Material(Material a_source)
        {
            name = a_source.name;
            shader = a_source.shader;
            mainTexture = a_source.mainTexture;
            m_dictValues = new Dictionary<string, float>(a_source.m_dictValues);
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        public void SetFloat(string a_strName, float a_fValue)
        {
            m_dictValues[a_strName] = a_fValue;
        }

        public void SetInt(string a_strName, int a_nValue)
        {
            m_dictValues[a_strName] = a_nValue;
        }

        public float GetFloat(string a_strName)
        {
            float value;
            m_dictValues.TryGetValue(a_strName, out value);
            return value;
        }
    }

    public class Renderer : Component
    {
        private Material[] m_materials = new Material[0];

        /// <summary>
        /// The first read gives this renderer its own copy of each material it was given.
        /// </summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++)
                {
                    if (m_materials[i] != null && !ReferenceEquals(m_materials[i].m_owner, this))
                    {
                        m_materials[i] = new Material(m_materials[i]);
                        m_materials[i].m_owner = this;
                    }
                }
                return m_materials;
            }
            set { m_materials = value; }
        }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }
}

namespace UnityEngine.Rendering
{
}
