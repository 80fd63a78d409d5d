/*
 * The list keeps insertion order for indexing, and the hash set guards against duplicates; both
 * change together.
 */
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// A list that holds each item once, with a constant-time membership test.
    /// </summary>
    public class IndexedSet<T>
    {
        private readonly List<T> m_list = new List<T>();
        private readonly HashSet<T> m_set = new HashSet<T>();

        public int Count
        {
            get { return m_list.Count; }
        }

        public T this[int a_nIndex]
        {
            get { return m_list[a_nIndex]; }
        }

        public bool AddUnique(T a_item)
        {
            // A duplicate leaves both collections unchanged and returns false.
            if (!m_set.Add(a_item))
            {
                return false;
            }
            m_list.Add(a_item);
            return true;
        }

        public void Clear()
        {
            m_list.Clear();
            m_set.Clear();
        }
    }
}
