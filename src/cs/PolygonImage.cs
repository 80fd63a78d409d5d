using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace cs
{
    /// <summary>
    /// A filled polygon with one corner per weight, as an attribute radar draws it: corner i lies
    /// i steps clockwise from the top, at its weight times the rect's inner radius.
    /// </summary>
    public class PolygonImage : Image
    {
        public class EdgeWeights
        {
            private float[] m_arrWeights = new float[0];

            public float[] weights
            {
                get { return m_arrWeights; }
            }

            public void SetWeights(float[] a_arrWeights)
            {
                m_arrWeights = a_arrWeights != null ? (float[])a_arrWeights.Clone() : new float[0];
            }
        }

        public EdgeWeights edgeWeights = null;
        private List<Vector2> m_listVertex = new List<Vector2>();

        public void Initialize()
        {
            if (edgeWeights == null)
            {
                edgeWeights = new EdgeWeights();
            }
            ClearVertex();
        }

        public void ClearVertex()
        {
            m_listVertex.Clear();
        }

        /// <summary>
        /// The corners in the rect's local space, built from the weights after ClearVertex.
        /// </summary>
        public List<Vector2> vertices
        {
            get
            {
                if (m_listVertex.Count == 0 && edgeWeights != null)
                {
                    _BuildVertex();
                }
                return m_listVertex;
            }
        }

        private void _BuildVertex()
        {
            float[] arrWeights = edgeWeights.weights;
            Rect rc = rectTransform.rect;
            Vector2 center = new Vector2(rc.x + rc.width * 0.5f, rc.y + rc.height * 0.5f);
            float radius = Mathf.Min(rc.width, rc.height) * 0.5f;
            for (int i = 0; i < arrWeights.Length; ++i)
            {
                float angle = (90f - 360f * i / arrWeights.Length) * Mathf.Deg2Rad;
                float len = radius * Mathf.Clamp01(arrWeights[i]);
                m_listVertex.Add(center + new Vector2((float)System.Math.Cos(angle), (float)System.Math.Sin(angle)) * len);
            }
        }
    }
}
