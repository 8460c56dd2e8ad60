using System;
using System.Resources;

namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    /// <summary>
    /// Wraps static SystemContext properties and methods to enable unit testing.
    /// </summary>
    internal interface ISystemContext
    {
        /// <summary>
        /// Queues a user task in the context thread pool.
        /// </summary>
        /// <param name="callback">The user task.</param>
        /// <returns>True if callback was successfully queued - false otherwise.</returns>
        bool QueueUserWorkItem(EventHandler callback);

        /// <summary>
        /// Gets a string resource from ResourceManager.
        /// </summary>
        /// <param name="resourceManager">ResourceManager to get the resource from.</param>
        /// <param name="name">The name of the resource to get.</param>
        /// <returns>The resource string in best culture match.</returns>
        string GetString(ResourceManager resourceManager, string name);

        /// <summary>
        /// Starts a new timer which is invoked after an interval/period has passed.
        /// </summary>
        /// <param name="callback">The method to be invoked.</param>
        /// <param name="interval">Time to wait before invoking the callback.</param>
        /// <param name="period">Time to wait between further method invocations.</param>
        /// <returns>The disposable timer instance.</returns>
        IDisposable StartNewTimer(EventHandler callback, TimeSpan interval, TimeSpan period);
    }
}
