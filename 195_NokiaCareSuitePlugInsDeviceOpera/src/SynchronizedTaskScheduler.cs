/*
 * Runs queued tasks one at a time. QueueTask appends to a locked linked list and, when no worker
 * is active, starts a single thread-pool work item that drains the list. The pending counter stays
 * 1 while that worker runs and drops back to 0 under the same lock once the list is empty, so the
 * next queued task starts a new worker. A thread-static flag marks the worker thread so inlining
 * happens only there.
 */
namespace Nokia.CareSuite.PlugIns.DeviceOperationScheduler
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    internal class SynchronizedTaskScheduler : TaskScheduler
    {
        /// <summary>
        /// True only on a thread that is currently draining the queue; because it is thread-static,
        /// other threads always see false.
        /// </summary>
        [ThreadStatic]
        private static bool processing;

        private readonly LinkedList<Task> tasks = new LinkedList<Task>();
        private readonly QueqeueUserWorkItemDelegate queqeueUserWorkItemDelegate;
        private int pending;

        internal SynchronizedTaskScheduler(QueqeueUserWorkItemDelegate queqeueUserWorkItemDelegate)
        {
            this.queqeueUserWorkItemDelegate = queqeueUserWorkItemDelegate;
        }

        public sealed override int MaximumConcurrencyLevel
        {
            get { return 1; }
        }

        protected sealed override void QueueTask(Task task)
        {
            lock (this.tasks)
            {
                this.tasks.AddLast(task);
                // Checked and incremented under the lock, so only one worker is started each time
                // the queue goes from idle to busy.
                if (this.pending == 0)
                {
                    this.pending++;
                    this.RestartWorkingThread();
                }
            }
        }

        protected sealed override bool TryExecuteTaskInline(Task task, bool taskPreviouslyQueued)
        {
            // Inlining on any other thread could run a task alongside the worker, so it is refused
            // there.
            if (!processing)
            {
                return false;
            }
            if (taskPreviouslyQueued)
            {
                this.TryDequeue(task);
            }
            return this.TryExecuteTask(task);
        }

        protected sealed override bool TryDequeue(Task task)
        {
            lock (this.tasks)
            {
                return this.tasks.Remove(task);
            }
        }

        protected sealed override IEnumerable<Task> GetScheduledTasks()
        {
            var lockTaken = false;
            try
            {
                // Does not block: if another thread holds the lock, it throws
                // NotSupportedException instead of returning a snapshot.
                Monitor.TryEnter(this.tasks, ref lockTaken);
                if (lockTaken)
                {
                    return this.tasks.ToArray();
                }
                throw new NotSupportedException();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.tasks);
                }
            }
        }

        private void RestartWorkingThread()
        {
            this.queqeueUserWorkItemDelegate(
                (_) =>
                {
                    processing = true;
                    try
                    {
                        while (true)
                        {
                            Task task;
                            lock (this.tasks)
                            {
                                if (this.tasks.Count == 0)
                                {
                                    this.pending--;
                                    break;
                                }
                                // Prefers tasks created with no options, then PreferFairness ones,
                                // then the first remaining task. For example, with the queue
                                // [LongRunning A, None B], B runs before A.
                                task = this.tasks.FirstOrDefault(t => t.CreationOptions == TaskCreationOptions.None)
                                    ?? this.tasks.FirstOrDefault(t => t.CreationOptions == TaskCreationOptions.PreferFairness)
                                    ?? this.tasks.First();
                                this.tasks.Remove(task);
                            }
                            // Runs outside the lock, so QueueTask and TryDequeue are not held up
                            // while a task executes.
                            this.TryExecuteTask(task);
                        }
                    }
                    finally
                    {
                        processing = false;
                    }
                },
                null);
        }
    }
}
