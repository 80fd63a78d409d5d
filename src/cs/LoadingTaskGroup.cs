using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace cs
{
    /// <summary>
    /// Runs a list of child tasks in order as one LoadingTask, so a whole group can sit in a
    /// LoadingContext queue. The group advances its current child only inside its own Update, and
    /// it reports weighted progress the same way a context does. Discard resets the group so it can
    /// be filled and started again.
    /// </summary>
    public class LoadingTaskGroup : LoadingTask
    {
        protected bool m_bStarted = false;
        protected bool m_bDone = false;

        protected List<LoadingTask> m_LoadingTaskQueue = new List<LoadingTask>();
        protected int m_nCurrentTaskID = 0;
        /// <summary>
        /// The sum of child weights, as in LoadingContext. Example: two children of weight 1,
        /// second at 50%, gives (1 + 0.5) / 2 = 0.75.
        /// </summary>
        protected float m_fGuessSize = 0f;

        public LoadingTaskGroup()
        {
        }

        public override void StartTask()
        {
            // Runs only once until Discard clears m_bStarted. An empty group is not marked done
            // here; the first Update does that.
            if (!m_bStarted)
            {
                m_bStarted = true;
                m_bDone = false;
                m_nCurrentTaskID = 0;

                if (m_LoadingTaskQueue.Count > 0)
                {
                    _StartCurrentTask();
                }
            }
        }

        public override float GetProgress()
        {
            // An empty group reports 1 even before its first Update.
            if (m_bDone || m_LoadingTaskQueue.Count <= 0 || m_nCurrentTaskID >= m_LoadingTaskQueue.Count)
            {
                return 1f;
            }

            LoadingTask currentTask = m_LoadingTaskQueue[m_nCurrentTaskID];
            if (currentTask != null)
            {
                float accuSize = currentTask.GetProgress() * currentTask.GuessSizeFactor();
                for (int i = 0; i < m_nCurrentTaskID; ++i)
                {
                    accuSize += m_LoadingTaskQueue[i].GuessSizeFactor();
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

        public override bool IsDone()
        {
            return m_bDone;
        }

        /// <summary>
        /// A child that reports an error is not stopped here; it keeps being updated and the error
        /// surfaces through GetError.
        /// </summary>
        public override void Update()
        {
            if (m_bStarted && !m_bDone)
            {
                // 加载所有的任务
                if (m_nCurrentTaskID >= 0 && m_nCurrentTaskID < m_LoadingTaskQueue.Count)
                {
                    m_LoadingTaskQueue[m_nCurrentTaskID].Update();
                    if (m_LoadingTaskQueue[m_nCurrentTaskID].IsDone())
                    {
                        _OnSubTaskDone(m_LoadingTaskQueue[m_nCurrentTaskID]);

                        // The finished child's index is passed over, and _StartCurrentTask
                        // returning false means no child is left.
                        m_nCurrentTaskID++;

                        if (!_StartCurrentTask())
                        {
                            m_bDone = true;
                        }
                    }
                }
                else if (m_LoadingTaskQueue.Count <= 0)
                {
                    m_bDone = true;
                }
            }
        }

        /// <summary>
        /// Children are discarded only while the group is running, from the current child onward.
        /// m_nCurrentTaskID is left as it was, and StartTask resets it.
        /// </summary>
        public override void Discard()
        {
            for (int i = 0; i < m_LoadingTaskQueue.Count; i++)
            {
                if (m_bStarted && !m_bDone && i >= m_nCurrentTaskID)
                {
                    m_LoadingTaskQueue[i].Discard();
                }
            }

            m_LoadingTaskQueue.Clear();

            m_bStarted = false;
            m_bDone = false;
            // The weight goes back to 0, as in a fresh group.
            m_fGuessSize = 0f;
        }

        /// <summary>
        /// Sums the errors of every child, finished ones included. One failed child therefore keeps
        /// the group's count above 0.
        /// </summary>
        public override int GetError()
        {
            int error = 0;
            for (int i = 0; i < m_LoadingTaskQueue.Count; ++i)
            {
                error += m_LoadingTaskQueue[i].GetError();
            }
            return error;
        }

        public override string GetDesc()
        {
            if (m_bDone || m_LoadingTaskQueue.Count <= 0 || m_nCurrentTaskID >= m_LoadingTaskQueue.Count)
            {
                return string.Empty;
            }

            return m_LoadingTaskQueue[m_nCurrentTaskID].GetDesc();
        }

        public virtual void AddTask(LoadingTask a_task)
        {
            if (a_task != null && !m_LoadingTaskQueue.Contains(a_task))
            {
                m_LoadingTaskQueue.Add(a_task);
                m_fGuessSize += a_task.GuessSizeFactor();
            }
        }

        /// <summary>
        /// Index starts at 0, so this returns the first child even before StartTask.
        /// </summary>
        public virtual LoadingTask GetCurrentTask()
        {
            if (m_nCurrentTaskID >= 0 && m_nCurrentTaskID < m_LoadingTaskQueue.Count)
            {
                return m_LoadingTaskQueue[m_nCurrentTaskID];
            }

            return null;
        }

        protected virtual bool _StartCurrentTask()
        {
            if (m_nCurrentTaskID >= 0 && m_nCurrentTaskID < m_LoadingTaskQueue.Count)
            {
                m_LoadingTaskQueue[m_nCurrentTaskID].StartTask();
                _OnSubTaskStarted(m_LoadingTaskQueue[m_nCurrentTaskID]);

                return true;
            }

            return false;
        }

        protected virtual void _OnSubTaskStarted(LoadingTask a_task)
        {
        }

        protected virtual void _OnSubTaskDone(LoadingTask a_task)
        {
        }

        protected override void _DisposeImpl(bool a_bDisposeManagedResources)
        {
            if (a_bDisposeManagedResources)
            {
                for (int i = 0; i < m_LoadingTaskQueue.Count; i++)
                {
                    m_LoadingTaskQueue[i].Dispose();
                }
                m_LoadingTaskQueue.Clear();
            }
        }
    }
}
