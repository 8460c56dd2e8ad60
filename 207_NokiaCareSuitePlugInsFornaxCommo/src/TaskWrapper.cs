/*
 * Runs an action on a background task that starts as soon as it is created, and exposes that
 * task's status, errors and completion. StartTask builds a wrapper around a new unstarted task and
 * starts it before returning. ContinueWith swaps the held task for a follow-up task, so every
 * later member acts on the newest task in the chain. Dispose blocks until that newest task ends
 * and then disposes it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Task Wrapper class to make easy programming with Tasks, using SOLID coding class requirements (Single responsibility and
    /// keeping dispose well implemented). 
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TaskWrapper : IDisposable
    {
        /// <summary>
        /// The task that the class will keep.
        /// </summary>
        private Task task;
        
        /// <summary>
        /// Private constructor to create a TaskWrapper
        /// </summary>
        /// <param name="action">The method that we want to execute</param>
        private TaskWrapper(Action action)
        {
            // A Task built this way is not yet running; StartTask must call Start exactly once,
            // since starting a task twice throws.
            task = new Task(action);
        }

        /// <summary>
        /// Private constructor to create a TaskWrapper
        /// </summary>
        /// <param name="action">The method that we want to execute</param>
        /// <param name="state">The state that we want to pass to the <paramref name="action"/> method.</param>
        private TaskWrapper(Action<object> action, object state)
        {
            task = new Task(action, state);
        }

        /// <summary>
        /// Public access to the <see cref="Task.Status"/>.
        /// </summary>
        public TaskStatus Status
        {
            // Reads the currently held task, which after ContinueWith is the last continuation,
            // not the first action.
            get { return task.Status; }
        }
        /// <summary>
        /// Public access to the <see cref="Task.Exception"/>.
        /// </summary>
        public AggregateException Exception
        {
            get { return task.Exception; }
        }
        /// <summary>
        /// Static method to create and start the TaskWrapper
        /// </summary>
        /// <param name="action">The method that we want to execute</param>
        /// <returns>the creating TaskWrapper</returns>
        public static TaskWrapper StartTask(Action action)
        {
            TaskWrapper task = new TaskWrapper(action);
            task.Start();
            return task;
        }
        /// <summary>
        /// Static method to create and start the TaskWrapper
        /// </summary>
        /// <param name="action">The method that we want to execute</param>
        /// <param name="state">The state to pass to the <paramref name="action"/> method.</param>
        /// <returns>the creating TaskWrapper</returns>
        public static TaskWrapper StartTask(Action<object> action, object state)
        {
            TaskWrapper task = new TaskWrapper(action,state);
            task.Start();
            return task;
        }

        /// <summary>
        /// Waits for the <see cref="Task"/> to complete execution.
        /// </summary>
        public void Wait()
        {
            // If the task faulted, this rethrows its failure wrapped in an AggregateException.
            task.Wait();
        }

        /// <summary>
        /// Define a continuation for the task.
        /// </summary>
        /// <param name="action">The method to execute</param>
        /// <returns>The <see cref="TaskWrapper"/> itself.</returns>
        public TaskWrapper ContinueWith(Action action)
        {
            // The continuation runs once the previous task ends, whatever its outcome; t.Wait()
            // rethrows a previous failure, so action is skipped and this task faults too. Example:
            // A, then B, then C, with A throwing: B and C never run, and Exception returns
            // AggregateExceptions nested inside one another around A's error.
            task = task.ContinueWith((t) =>
                {
                    t.Wait();
                    action();
                });
            // Returning this lets calls chain; only the newest task stays referenced and is later
            // disposed.
            return this;
        }

        /// <summary>
        /// Free the <see cref="TaskWrapper"/> resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free the <see cref="TaskWrapper"/> resources.
        /// </summary>
        /// <param name="disposing">Flag that indicates if the <see cref="TaskWrapper"/> should free other resources. If it is true, the <see cref="Task"/> would be disposed as well.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (task != null)
                {
                    // Waiting first means the task has ended before Dispose is called on it; if it
                    // faulted, Wait throws out of Dispose before task.Dispose runs.
                    task.Wait();
                    task.Dispose();
                }
            }
        }

        /// <summary>
        /// Starts the task
        /// </summary>
        private void Start()
        {
            task.Start();
        }
    }
}
