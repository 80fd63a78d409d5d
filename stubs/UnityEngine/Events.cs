// Stand-in for the Unity engine: UnityEvent and UnityAction.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 a_arg0);

    /// <summary>
    /// Listeners run in the order they were added; Invoke works on a copy, so a listener may
    /// add or remove others.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> m_listCalls = new List<UnityAction>();

        public void AddListener(UnityAction a_call)
        {
            m_listCalls.Add(a_call);
        }

        public void RemoveListener(UnityAction a_call)
        {
            m_listCalls.Remove(a_call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_listCalls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_listCalls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> a_call)
        {
            m_listCalls.Add(a_call);
        }

        public void RemoveListener(UnityAction<T0> a_call)
        {
            m_listCalls.Remove(a_call);
        }

        public void Invoke(T0 a_arg0)
        {
            foreach (UnityAction<T0> call in m_listCalls.ToArray())
            {
                call(a_arg0);
            }
        }
    }
}
