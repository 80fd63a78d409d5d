/*
 * Runs a queue of LoadingTask objects one after another and reports weighted progress over the
 * whole queue. Tasks are added with AddTask, StartLoading starts the first, and each Update call
 * advances the current task, moving to the next once it reports done. Every task is weighed by its
 * GuessSizeFactor, and the total is kept in m_fGuessSize. The state field gates each public call,
 * and subclasses hook task start, task end and completion through the protected virtual methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace cs
{
    public abstract class LoadingContext : IDisposable
    {
        public enum EState
        {
            NotStart,
            Loading,     // 加载中
            Pause,
            Stopped,
            Done,
        }


        private bool m_bDisposed = false;

        protected EState m_state = EState.NotStart;
        public EState LoadState { get { return m_state; } }

        /// <summary>
        /// Set to -1 until StartLoading runs. It equals the task count once every task has
        /// finished.
        /// </summary>
        protected int m_nCurrentLoadingIndex = -1;
        protected List<LoadingTask> m_arrLoadingTasks = new List<LoadingTask>();

        protected float m_fGuessSize = 0f;

        ~LoadingContext()
        {
            _TryDispose(false);
        }

        public virtual void StartLoading()
        {
            // Calls are accepted only from NotStart. An empty queue goes straight to Done and
            // fires _OnContextDone from inside this call.
            if (m_state == EState.NotStart)
            {
                m_state = EState.Loading;

                if (!_TryStartNextTask())
                {
                    m_state = EState.Done;
                    _OnContextDone();
                }
            }
        }

        public virtual void StopLoading()
        {
            if (m_state == EState.Loading)
            {
                // CleanupTask then sets the state back to NotStart, so after this call the context
                // reads NotStart and can be refilled and started again.
                m_state = EState.Stopped;
                CleanupTask();
            }
        }

        public virtual void PauseLoading()
        {
            if (m_state == EState.Loading)
            {
                // While paused, Update does nothing, so the current task is not updated either.
                m_state = EState.Pause;
            }
        }

        public virtual void ResumeLoading()
        {
            if (m_state == EState.Pause)
            {
                m_state = EState.Loading;
            }
        }

        public virtual bool IsLoading()
        {
            return m_state == EState.Loading;
        }

        public virtual bool IsDone()
        {
            return m_state == EState.Done;
        }

        /// <summary>
        /// When the context is not Done, this discards the tasks from the current index onward;
        /// earlier ones are left alone. Example: four tasks at index 2 discards tasks 2 and 3. The
        /// tasks are removed from the list but not disposed.
        /// </summary>
        public virtual void CleanupTask()
        {
            for (int i = 0; i < m_arrLoadingTasks.Count; i++)
            {
                if(m_state != EState.Done && i >= m_nCurrentLoadingIndex)
                {
                    m_arrLoadingTasks[i].Discard();
                }
            }

            m_arrLoadingTasks.Clear();

            m_fGuessSize = 0f;

            m_state = EState.NotStart;
            m_nCurrentLoadingIndex = -1;
        }

        /// <summary>
        /// Duplicates and null are ignored, so a task's weight is counted only once.
        /// </summary>
        public virtual void AddTask(LoadingTask a_task)
        {
            if (a_task != null && !m_arrLoadingTasks.Contains(a_task))
            {
                m_arrLoadingTasks.Add(a_task);
                m_fGuessSize += a_task.GuessSizeFactor();
            }
        }

        /// <summary>
        /// Example: weights 1, 2 and 1 give a total of 4. At index 1 with that task at 50%, the
        /// result is (1 + 0.5 * 2) / 4 = 0.5. Before StartLoading the index is -1, so the result is
        /// 0.
        /// </summary>
        public virtual float GetProgress()
        {
            if (m_state == EState.Done)
            {
                return 1f;
            }

            LoadingTask currentTask = GetCurrentLoading();
            if (currentTask != null)
            {
                float accuSize = currentTask.GetProgress() * currentTask.GuessSizeFactor();
                for (int i = 0; i < m_nCurrentLoadingIndex; ++i)
                {
                    accuSize += m_arrLoadingTasks[i].GuessSizeFactor();
                }

                if (m_fGuessSize <= 0f)
                {
                    return 0f;
                }

                accuSize /= m_fGuessSize;

                return accuSize;
            }

            //  特殊情况：若上面的Discard方法被执行了，取currentTask导致null。此时要返回0。
            return 0f;
        }

        public virtual int GetTaskCount()
        {
            return m_arrLoadingTasks.Count;
        }

        /// <summary>
        /// Before StartLoading this returns -1 and GetUncompleteCount returns Count + 1.
        /// </summary>
        public virtual int GetCompleteCount()
        {
            return m_nCurrentLoadingIndex;
        }

        public virtual int GetUncompleteCount()
        {
            return m_arrLoadingTasks.Count - m_nCurrentLoadingIndex;
        }

        public virtual void Update()
        {
            if (m_state == EState.Loading)
            {
                // 加载所有的任务
                LoadingTask currentTask = GetCurrentLoading();
                if (currentTask == null)
                {
                    m_state = EState.Done;
                    _OnContextDone();
                }
                else
                {
                    currentTask.Update();
                    if (currentTask.IsDone())
                    {
                        // _OnTaskDone runs before the next task starts, so a subclass sees the
                        // finished task while it is still current.
                        _OnTaskDone(currentTask);
                        if (!_TryStartNextTask())
                        {
                            m_state = EState.Done;
                            _OnContextDone();
                        }
                    }
                    else if (currentTask.GetError() > 0)
                    {
                        // On error the context stops without discarding tasks. The failed task
                        // stays current until CleanupTask or Dispose.
                        m_state = EState.Stopped;
                    }
                }
            }
        }

        public virtual LoadingTask GetCurrentLoading()
        {
            if (m_nCurrentLoadingIndex >= 0 && m_nCurrentLoadingIndex < m_arrLoadingTasks.Count)
            {
                return m_arrLoadingTasks[m_nCurrentLoadingIndex];
            }

            return null;
        }

        protected virtual void _OnTaskStarted(LoadingTask a_task)
        {
        }

        protected virtual void _OnTaskDone(LoadingTask a_task)
        {
        }

        protected virtual void _OnContextDone()
        {
        }

        /// <summary>
        /// Advances the index before checking it, so running past the end leaves the index equal to
        /// Count and returns false.
        /// </summary>
        protected virtual bool _TryStartNextTask()
        {
            m_nCurrentLoadingIndex++;
            LoadingTask currentTask = GetCurrentLoading();
            if (currentTask != null)
            {
                currentTask.StartTask();
                _OnTaskStarted(currentTask);

                return true;
            }

            return false;
        }

        public void Dispose()
        {
            _TryDispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeat calls do nothing. The tasks are disposed only on the explicit
        /// Dispose path, not from the finalizer.
        /// </summary>
        private void _TryDispose(bool a_bDisposeManagedResources)
        {
            if (m_bDisposed)
            {
                return;
            }

            if (a_bDisposeManagedResources)
            {
                for (int i = 0; i < m_arrLoadingTasks.Count; i++)
                {
                    m_arrLoadingTasks[i].Dispose();
                }
                m_arrLoadingTasks.Clear();
            }

            _DisposeImpl(a_bDisposeManagedResources);

            m_bDisposed = true;
        }

        protected abstract void _DisposeImpl(bool a_bDisposeManagedResources);
    }
}
