/*
 * A plain rectangle record holding a center plus integer size and edges; nothing keeps these
 * fields consistent with one another.
 */
using UnityEngine;

namespace Scripts.UI
{
    public struct stRect
    {
        public Vector2 m_center;
        public int m_width;
        public int m_height;
        public int m_top;
        public int m_bottom;
        public int m_left;
        public int m_right;
    }
}
