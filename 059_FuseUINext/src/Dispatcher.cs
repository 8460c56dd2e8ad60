namespace FuseUINext
{
    using System.Threading.Tasks;
    using System.Windows.Threading;

    /// <summary>
    /// Dispatcher inherited from DispatcherObject
    /// </summary>
    public class Dispatcher : DispatcherObject, IDispatcher
    {
        /// <summary>
        /// Executes the given delegate asynchronously on the dispatcher thread.
        /// </summary>
        /// <param name="method">The method to invoke asynchronously.</param>
        /// <param name="args">An array of objects to pass as arguments to the given method. Can be null.</param>
        /// <returns>Dispatcher operation object.</returns>
        public DispatcherOperation BeginInvoke(System.Delegate method, params object[] args)
        {
            return this.Dispatcher.BeginInvoke(method, args);
        }

        /// <summary>
        /// Executes the given delegate synchronously on the dispatcher thread.
        /// </summary>
        /// <param name="method">The method to invoke.</param>
        /// <param name="args">An array of objects to pass as arguments to the given method. Can be null.</param>
        /// <returns>The return value from the delegate being invoked or null if the delegate has no return value.</returns>
        public object Invoke(System.Delegate method, params object[] args)
        {
            return this.Dispatcher.Invoke(method, args);
        }

        /// <summary>
        /// Converts the current <see cref="Dispatcher" /> to a new <see cref="TaskScheduler" />, 
        /// enabling task-based operations to be marshaled onto the <see cref="Dispatcher" />.
        /// </summary>
        /// <returns>A new TaskScheduler instance for this dispatcher instance.</returns>
        public TaskScheduler ToTaskScheduler()
        {
            return (TaskScheduler)this.Dispatcher.Invoke(new System.Func<TaskScheduler>(TaskScheduler.FromCurrentSynchronizationContext));
        }
    }
}
