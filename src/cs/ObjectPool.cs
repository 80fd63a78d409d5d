using System;
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// Reuses released objects. The actions run when an object is handed out, when it is
    /// released, and when a new one is created; any may be null.
    /// </summary>
    public class ObjectPool<T> where T : new()
    {
        private readonly Stack<T> m_stack = new Stack<T>();
        private readonly Action<T> m_actionOnGet;
        private readonly Action<T> m_actionOnRelease;
        private readonly Action<T> m_actionOnCreate;

        public ObjectPool()
        {
        }

        public ObjectPool(Action<T> a_actionOnGet, Action<T> a_actionOnRelease, Action<T> a_actionOnCreate)
        {
            m_actionOnGet = a_actionOnGet;
            m_actionOnRelease = a_actionOnRelease;
            m_actionOnCreate = a_actionOnCreate;
        }

        public T Get()
        {
            T element;
            if (m_stack.Count == 0)
            {
                element = new T();
                if (m_actionOnCreate != null)
                {
                    m_actionOnCreate(element);
                }
            }
            else
            {
                element = m_stack.Pop();
            }
            if (m_actionOnGet != null)
            {
                m_actionOnGet(element);
            }
            return element;
        }

        public void Release(T a_element)
        {
            if (m_actionOnRelease != null)
            {
                m_actionOnRelease(a_element);
            }
            m_stack.Push(a_element);
        }
    }
}
