/*
 * Defines the contract that LoadingContext and LoadingTaskGroup drive: start once, update until
 * IsDone, and report progress from 0 to 1, an error count and a description. Disposal follows the
 * usual pattern, with a guard flag so that _DisposeImpl runs at most once.
 */
using System;

namespace cs
{
    public abstract class LoadingTask : IDisposable
    {
        private bool m_bDisposed = false;

        ~LoadingTask()
        {
            _TryDispose(false);
        }

        public abstract void StartTask();
        public abstract float GetProgress();
        /// <summary>
        /// Relative weight used when a container computes progress. The default of 1 makes all
        /// tasks count equally.
        /// </summary>
        public virtual float GuessSizeFactor()
        {
            return 1f;
        }
        public abstract bool IsDone();
        public abstract void Update();
        public abstract void Discard();
        public abstract int GetError();
        public abstract string GetDesc();

        public void Dispose()
        {
            _TryDispose(true);
            GC.SuppressFinalize(this);
        }
        private void _TryDispose(bool a_bDisposeManagedResources)
        {
            if (m_bDisposed)
            {
                return;
            }

            _DisposeImpl(a_bDisposeManagedResources);

            m_bDisposed = true;
        }
        protected abstract void _DisposeImpl(bool a_bDisposeManagedResources);
    }
}
