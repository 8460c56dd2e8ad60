/*
 * Singleton that puts thread pool work, resource string lookup and timer creation behind an
 * interface, wrapping each callback as a plain event handler.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Threading;

    /// <summary>
    /// Provides the default implementation of <see cref="ISystemContext"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal sealed class SystemContext : ISystemContext
    {
        /// <summary>
        /// Built once by the type initializer; the private constructor keeps it the only instance.
        /// </summary>
        private static readonly SystemContext instance = new SystemContext();

        private SystemContext()
        {
        }

        /// <summary>
        /// Gets the singleton instance of the <see cref="SystemContext"/> type.
        /// </summary>
        public static ISystemContext Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Queues a callback method for execution.
        /// </summary>
        /// <param name="callback">A method to be called asynchronously.</param>
        /// <returns>A value to indicate whether the callback method was successfully queued for execution.</returns>
        public bool QueueUserWorkItem(EventHandler callback)
        {
            // The callback runs on a thread pool thread with this instance as sender and empty
            // event args. The returned flag is what the thread pool reports.
            return ThreadPool.QueueUserWorkItem(delegate { callback(this, EventArgs.Empty); });
        }

        /// <summary>
        /// Returns the value of the specified string resource.
        /// </summary>
        /// <param name="resourceManager">A resource manager that holds the strings.</param>
        /// <param name="name">The name of the resource to retrieve.</param>
        /// <returns>The value of the resource, localized for the caller's current culture settings.</returns>
        public string GetString(ResourceManager resourceManager, string name)
        {
            // The lookup uses the resource manager's current UI culture, and a missing name
            // returns null.
            return resourceManager.GetString(name);
        }

        /// <summary>
        /// Creates a new timer object with the specified callback method, interval and period.
        /// </summary>
        /// <param name="callback">A method to be called by the timer.</param>
        /// <param name="interval">The amount of time to delay before callback is invoked. Specify <see cref="TimeSpan.Zero"/> to invoke callback immediately.</param>
        /// <param name="period">The interval between invocations of callback. Specify <see cref="TimeSpan.Zero"/> to disable periodic invocation.</param>
        /// <returns>An object that represents the timer.</returns>
        public IDisposable StartNewTimer(EventHandler callback, TimeSpan interval, TimeSpan period)
        {
            Timer timer = null;
            // The timer starts disabled and is started by Change only after the variable is
            // assigned. Even a zero delay therefore cannot run the callback while timer is still
            // null, and each callback gets the timer as its sender.
            timer = new Timer(delegate { callback(timer, EventArgs.Empty); }, null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(interval, period);
            // The caller owns the timer and disposes it to stop further callbacks.
            return timer;
        }
    }
}
