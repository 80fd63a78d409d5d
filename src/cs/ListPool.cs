/*
 * Keeps one shared pool of List<T> per element type, and the release hook clears each list before
 * it is handed out again.
 */
using System.Collections.Generic;

namespace cs
{
    public static class ListPool<T>
    {
        // Object pool to avoid allocations.
        private static ObjectPool<List<T>> ms_listPool = new ObjectPool<List<T>>(null, l => l.Clear(), null);

        public static List<T> Get()
        {
            return ms_listPool.Get();
        }

        public static void Release(List<T> toRelease)
        {
            ms_listPool.Release(toRelease);
        }
    }
}
