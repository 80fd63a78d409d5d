/*
 * The heap is stored in a list, with the children of index i at 2i+1 and 2i+2, and no child
 * compares greater than its parent. Add sifts the new item up, and TakeTop moves the last item to
 * the root and sifts it down.
 */
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// Binary heap. Top is the element that compares greatest under the comparer.
    /// </summary>
    public class PriorityQueue<T>
    {
        private readonly List<T> m_listHeap = new List<T>();
        private readonly IComparer<T> m_comparer;

        public PriorityQueue() : this(Comparer<T>.Default)
        {
        }

        public PriorityQueue(IComparer<T> a_comparer)
        {
            m_comparer = a_comparer;
        }

        public int Count
        {
            get { return m_listHeap.Count; }
        }

        public void Add(T a_item)
        {
            m_listHeap.Add(a_item);
            int child = m_listHeap.Count - 1;
            while (child > 0)
            {
                int parent = (child - 1) / 2;
                // An equal parent stops the climb, so equal items come out in no guaranteed order.
                if (m_comparer.Compare(m_listHeap[child], m_listHeap[parent]) <= 0)
                {
                    break;
                }
                _Swap(child, parent);
                child = parent;
            }
        }

        public T Top()
        {
            // Top and TakeTop on an empty queue throw from the list index.
            return m_listHeap[0];
        }

        public T TakeTop()
        {
            T top = m_listHeap[0];
            int last = m_listHeap.Count - 1;
            // For example, with [9,7,5,3], TakeTop returns 9 and puts 3 at the root, giving
            // [3,7,5]. Then 3 swaps with its greater child 7, giving [7,3,5], and it stops at
            // index 1, which has no children.
            m_listHeap[0] = m_listHeap[last];
            m_listHeap.RemoveAt(last);
            int parent = 0;
            while (true)
            {
                int best = parent;
                int left = parent * 2 + 1;
                int right = left + 1;
                if (left < m_listHeap.Count && m_comparer.Compare(m_listHeap[left], m_listHeap[best]) > 0)
                {
                    best = left;
                }
                if (right < m_listHeap.Count && m_comparer.Compare(m_listHeap[right], m_listHeap[best]) > 0)
                {
                    best = right;
                }
                if (best == parent)
                {
                    break;
                }
                _Swap(parent, best);
                parent = best;
            }
            return top;
        }

        public void Clear()
        {
            m_listHeap.Clear();
        }

        private void _Swap(int a_i, int a_j)
        {
            T tmp = m_listHeap[a_i];
            m_listHeap[a_i] = m_listHeap[a_j];
            m_listHeap[a_j] = tmp;
        }
    }
}
