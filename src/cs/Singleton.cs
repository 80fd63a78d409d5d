using System;

namespace cs
{
    /// <summary>
    /// One lazily created instance per manager type. Get creates it and runs _Initialize; Destroy
    /// runs _Clear and drops it, so the next Get starts afresh.
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        private static T ms_instance = null;

        public static T Get()
        {
            if (ms_instance == null)
            {
                _Create(new T());
            }
            return ms_instance;
        }

        /// <summary>
        /// Creates the instance as a_type, a subclass of T, when none exists yet.
        /// </summary>
        public static T GetByType(Type a_type)
        {
            if (ms_instance == null)
            {
                _Create((T)Activator.CreateInstance(a_type));
            }
            return ms_instance;
        }

        public static void Destroy()
        {
            if (ms_instance != null)
            {
                T instance = ms_instance;
                ms_instance = null;
                instance._Clear();
            }
        }

        protected virtual void _Initialize()
        {
        }

        protected virtual void _Clear()
        {
        }

        private static void _Create(T a_instance)
        {
            // Set before _Initialize, so that code it calls can already reach Get.
            ms_instance = a_instance;
            a_instance._Initialize();
        }
    }
}
