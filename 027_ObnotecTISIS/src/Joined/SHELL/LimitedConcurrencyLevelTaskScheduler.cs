// The task scheduler the start gives the machine discovery service: runs queued tasks on the
// thread pool with at most the given number of them at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Obnotec.TISIS
{
    public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
    {
        [ThreadStatic]
        private static bool s_CurrentThreadIsProcessingItems;

        private readonly LinkedList<Task> m_Tasks = new LinkedList<Task>();
        private readonly int m_MaxDegreeOfParallelism;
        private int m_DelegatesQueuedOrRunning;

        public LimitedConcurrencyLevelTaskScheduler(int _MaxDegreeOfParallelism)
        {
            if (_MaxDegreeOfParallelism < 1) throw new ArgumentOutOfRangeException(nameof(_MaxDegreeOfParallelism));
            m_MaxDegreeOfParallelism = _MaxDegreeOfParallelism;
        }

        public sealed override int MaximumConcurrencyLevel
        {
            get { return m_MaxDegreeOfParallelism; }
        }

        protected sealed override void QueueTask(Task _Task)
        {
            lock (m_Tasks)
            {
                m_Tasks.AddLast(_Task);
                if (m_DelegatesQueuedOrRunning < m_MaxDegreeOfParallelism)
                {
                    ++m_DelegatesQueuedOrRunning;
                    NotifyThreadPoolOfPendingWork();
                }
            }
        }

        private void NotifyThreadPoolOfPendingWork()
        {
            ThreadPool.UnsafeQueueUserWorkItem(_ =>
            {
                s_CurrentThreadIsProcessingItems = true;
                try
                {
                    while (true)
                    {
                        Task item;
                        lock (m_Tasks)
                        {
                            if (m_Tasks.Count == 0)
                            {
                                --m_DelegatesQueuedOrRunning;
                                break;
                            }
                            item = m_Tasks.First.Value;
                            m_Tasks.RemoveFirst();
                        }
                        TryExecuteTask(item);
                    }
                }
                finally
                {
                    s_CurrentThreadIsProcessingItems = false;
                }
            }, null);
        }

        protected sealed override bool TryExecuteTaskInline(Task _Task, bool _TaskWasPreviouslyQueued)
        {
            if (!s_CurrentThreadIsProcessingItems) return false;
            if (_TaskWasPreviouslyQueued && !TryDequeue(_Task)) return false;
            return TryExecuteTask(_Task);
        }

        protected sealed override bool TryDequeue(Task _Task)
        {
            lock (m_Tasks)
            {
                return m_Tasks.Remove(_Task);
            }
        }

        protected sealed override IEnumerable<Task> GetScheduledTasks()
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(m_Tasks, ref lockTaken);
                if (lockTaken) return m_Tasks.ToArray();
                throw new NotSupportedException();
            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_Tasks);
            }
        }
    }
}
