/*
 * Puts thread-pool work items, resource string lookup and threading timers behind ISystemContext,
 * served by one shared instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    [ExcludeFromCodeCoverage]
    internal sealed class SystemContext : ISystemContext
    {
        /// <summary>
        /// Private, so the static Instance is the only object of this class.
        /// </summary>
        private SystemContext()
        {
        }

        public static ISystemContext Instance
        {
            get { return instance; }
        }

        public bool QueueUserWorkItem(EventHandler callback)
        {
            // The callback runs on a pool thread with this context as sender. The result is
            // whether the pool accepted the item.
            return ThreadPool.QueueUserWorkItem(_ => callback(this, EventArgs.Empty));
        }

        public string GetString(ResourceManager resourceManager, string name)
        {
            return resourceManager.GetString(name);
        }

        public IDisposable StartNewTimer(EventHandler callback, TimeSpan interval, TimeSpan period)
        {
            Timer timer = null;
            // Created stopped with Infinite times, so timer is assigned before the callback can
            // run and pass it as sender. Change then starts it, and disposing the returned object
            // stops it.
            timer = new Timer(state => callback(timer, EventArgs.Empty), null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(interval, period);

            return timer;
        }

        private static readonly SystemContext instance = new SystemContext();
    }
}
