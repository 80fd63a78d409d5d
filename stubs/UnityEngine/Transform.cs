// Stand-in for the Unity engine: Transform and RectTransform, a real hierarchy with local and world
// position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal List<Transform> m_listChildren = new List<Transform>();
        private Vector3 m_localPosition = Vector3.zero;
        private Quaternion m_localRotation = Quaternion.identity;
        private Vector3 m_localScale = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return m_listChildren.Count; }
        }

        public Transform GetChild(int a_nIndex)
        {
            return m_listChildren[a_nIndex];
        }

        /// <summary>
        /// Walks a copy of the children taken at the call; Unity's enumerator reads the live child
        /// list by index.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_listChildren.ToArray().GetEnumerator();
        }

        public void SetParent(Transform a_parent)
        {
            SetParent(a_parent, true);
        }

        public void SetParent(Transform a_parent, bool a_bWorldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            _SetParentRaw(a_parent);
            if (a_bWorldPositionStays)
            {
                rotation = rot;
                position = pos;
                Vector3 parentScale = m_parent == null ? Vector3.one : m_parent.lossyScale;
                m_localScale = new Vector3(_Div(scale.x, parentScale.x), _Div(scale.y, parentScale.y), _Div(scale.z, parentScale.z));
            }
            gameObject._RefreshTree();
        }

        public int GetSiblingIndex()
        {
            // A root reports 0 here; in Unity it reports its place among the scene's root objects.
            return m_parent == null ? 0 : m_parent.m_listChildren.IndexOf(this);
        }

        public void SetSiblingIndex(int a_nIndex)
        {
            // A root is left where it is here; Unity reorders it among the scene's roots.
            if (m_parent != null)
            {
                List<Transform> siblings = m_parent.m_listChildren;
                siblings.Remove(this);
                siblings.Insert(Mathf.Clamp(a_nIndex, 0, siblings.Count), this);
            }
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_localRotation; }
            set { m_localRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 TransformPoint(Vector3 a_point)
        {
            Vector3 local = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, a_point);
            return m_parent == null ? local : m_parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 a_point)
        {
            Vector3 inParent = m_parent == null ? a_point : m_parent.InverseTransformPoint(a_point);
            Vector3 unrotated = Quaternion.Inverse(m_localRotation) * (inParent - m_localPosition);
            return new Vector3(_Div(unrotated.x, m_localScale.x), _Div(unrotated.y, m_localScale.y), _Div(unrotated.z, m_localScale.z));
        }

        #region engine internals
        private static float _Div(float a_fValue, float a_fBy)
        {
            return a_fBy == 0f ? 0f : a_fValue / a_fBy;
        }

        internal void _SetParentRaw(Transform a_parent)
        {
            if (m_parent != null)
            {
                m_parent.m_listChildren.Remove(this);
            }
            m_parent = a_parent;
            if (a_parent != null)
            {
                a_parent.m_listChildren.Add(this);
            }
        }

        internal void _Detach()
        {
            _SetParentRaw(null);
        }

        /// <summary>
        /// Takes the place of a_old in the hierarchy, keeping its local values and children.
        /// </summary>
        internal void _TakeOver(Transform a_old)
        {
            m_localPosition = a_old.m_localPosition;
            m_localRotation = a_old.m_localRotation;
            m_localScale = a_old.m_localScale;
            m_parent = a_old.m_parent;
            if (m_parent != null)
            {
                m_parent.m_listChildren[m_parent.m_listChildren.IndexOf(a_old)] = this;
            }
            m_listChildren = a_old.m_listChildren;
            foreach (Transform child in m_listChildren)
            {
                child.m_parent = this;
            }
            a_old.m_bDestroyed = true;
        }
        #endregion
    }

    /// <summary>
    /// The anchored position is the local position's x and y. The rect's size is sizeDelta plus
    /// the parent's size over the anchors' spread.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = Vector2.zero;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Equal to the local position only in this stub; Unity measures it from the anchors'
        /// reference point, so the two agree only when that point is the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                RectTransform parentRect = parent as RectTransform;
                if (parentRect != null)
                {
                    Rect parentSize = parentRect.rect;
                    size.x += parentSize.width * (anchorMax.x - anchorMin.x);
                    size.y += parentSize.height * (anchorMax.y - anchorMin.y);
                }
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }
    }
}
