using UnityEngine;

namespace cs
{
    /// <summary>
    /// A singleton component: Get creates a GameObject carrying it on first use, so it receives
    /// the engine's Update. _Clear runs when that object is destroyed.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T ms_instance = null;

        public static T Get()
        {
            if (ms_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                ms_instance = go.AddComponent<T>();
                ms_instance._Initialize();
            }
            return ms_instance;
        }

        protected virtual void _Initialize()
        {
        }

        protected virtual void _Clear()
        {
        }

        private void OnDestroy()
        {
            if (ms_instance == this)
            {
                ms_instance = null;
            }
            _Clear();
        }
    }
}
