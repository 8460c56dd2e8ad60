/*
 * Wraps a Task so it is created and started in one step through the static StartTask factories,
 * with or without a state object passed to the action. Callers can then read Status, block with
 * Wait, and finally call Dispose, which blocks until the work ends.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    [ExcludeFromCodeCoverage]
    public class TaskWrapper : IDisposable
    {
        private readonly Task task;
        private TaskWrapper(Action action)
        {
            this.task = new Task(action);
        }

        private TaskWrapper(Action<object> action, object state)
        {
            this.task = new Task(action, state);
        }

        public TaskStatus Status
        {

            get
            {
                return this.task.Status;
            }
        }

        /// <summary>
        /// The constructors are private, so StartTask is the only way to get an instance, and every
        /// instance is already running.
        /// </summary>
        public static TaskWrapper StartTask(Action action)
        {
                TaskWrapper taskWrapper = new TaskWrapper(action);
                taskWrapper.Start();
                return taskWrapper;
        }

        public static TaskWrapper StartTask(Action<object> action, object state)
        {
                TaskWrapper taskWrapper = new TaskWrapper(action, state);
                taskWrapper.Start();
                return taskWrapper;
        }

        /// <summary>
        /// If the action threw, Wait rethrows that failure inside an AggregateException.
        /// </summary>
        public void Wait()
        {
            this.task.Wait();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.task != null)
                {
                    // Waiting first is needed because Task.Dispose throws on a task that has not
                    // completed. A faulted task also makes this Wait, and so Dispose, throw.
                    this.task.Wait();
                    this.task.Dispose();
                }
            }
        }

        private void Start()
        {
            this.task.Start();
        }
    }
}
