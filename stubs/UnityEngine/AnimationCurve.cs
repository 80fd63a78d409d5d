// Stand-in for the Unity engine: keyframes and curves, evaluated as cubic Hermite splines.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
        public int tangentMode;

        public Keyframe(float a_fTime, float a_fValue)
        {
            time = a_fTime;
            value = a_fValue;
            inTangent = 0f;
            outTangent = 0f;
            tangentMode = 0;
        }

        public Keyframe(float a_fTime, float a_fValue, float a_fInTangent, float a_fOutTangent) : this(a_fTime, a_fValue)
        {
            inTangent = a_fInTangent;
            outTangent = a_fOutTangent;
        }
    }

    /// <summary>
    /// Keys stay sorted by time. Outside the keys the curve holds the first or last value.
    /// </summary>
    public class AnimationCurve
    {
        private readonly List<Keyframe> m_listKeys = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] a_keys)
        {
            foreach (Keyframe key in a_keys)
            {
                AddKey(key);
            }
        }

        public Keyframe[] keys
        {
            get { return m_listKeys.ToArray(); }
            set
            {
                m_listKeys.Clear();
                foreach (Keyframe key in value)
                {
                    AddKey(key);
                }
            }
        }

        public int length
        {
            get { return m_listKeys.Count; }
        }

        public Keyframe this[int a_nIndex]
        {
            get { return m_listKeys[a_nIndex]; }
        }

        /// <summary>
        /// Returns the new key's index, or -1 when a key already sits at that time.
        /// </summary>
        public int AddKey(Keyframe a_key)
        {
            int index = 0;
            while (index < m_listKeys.Count && m_listKeys[index].time < a_key.time)
            {
                index++;
            }
            if (index < m_listKeys.Count && m_listKeys[index].time == a_key.time)
            {
                return -1;
            }
            m_listKeys.Insert(index, a_key);
            return index;
        }

        public int AddKey(float a_fTime, float a_fValue)
        {
            return AddKey(new Keyframe(a_fTime, a_fValue));
        }

        /// <summary>
        /// Replaces the key at a_nIndex and returns where it lands once sorted.
        /// </summary>
        public int MoveKey(int a_nIndex, Keyframe a_key)
        {
            Keyframe old = m_listKeys[a_nIndex];
            m_listKeys.RemoveAt(a_nIndex);
            int index = AddKey(a_key);
            if (index < 0)
            {
                m_listKeys.Insert(a_nIndex, old);
                return a_nIndex;
            }
            return index;
        }

        /// <summary>
        /// Evaluate ignores wrap modes and tangent weights, so every curve here clamps at its ends
        /// and uses plain tangents. Unity's curve also has settable preWrapMode and postWrapMode
        /// (such as Loop or PingPong) and weighted tangents, and this stub has none of them.
        /// </summary>
        public float Evaluate(float a_fTime)
        {
            int count = m_listKeys.Count;
            if (count == 0)
            {
                return 0f;
            }
            if (a_fTime <= m_listKeys[0].time)
            {
                return m_listKeys[0].value;
            }
            if (a_fTime >= m_listKeys[count - 1].time)
            {
                return m_listKeys[count - 1].value;
            }
            int i = 1;
            while (m_listKeys[i].time < a_fTime)
            {
                i++;
            }
            Keyframe k0 = m_listKeys[i - 1];
            Keyframe k1 = m_listKeys[i];
            float dt = k1.time - k0.time;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
            {
                return k0.value;
            }
            float t = (a_fTime - k0.time) / dt;
            float t2 = t * t;
            float t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * k0.outTangent * dt
                + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * k1.inTangent * dt;
        }
    }
}
