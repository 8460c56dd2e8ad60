using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    /// <summary>
    /// ThreadWrapperBase abstract implementation for managing threads associated with tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class ThreadWrapperBase
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="ThreadWrapperBase"/> is alive.
        /// </summary>
        /// <value><c>true</c> if alive; otherwise, <c>false</c>.</value>
        public abstract bool IsAlive { get; }

        /// <summary>
        /// Starts the specified thread.
        /// </summary>
        /// <param name="threadStart">The thread start.</param>
        public abstract void Start(ThreadStart threadStart);

        /// <summary>
        /// Aborts this instance.
        /// </summary>
        public abstract void Abort();

        /// <summary>
        /// Semaphores the wait one.
        /// </summary>
        public abstract void SemaphoreWaitOne();

        /// <summary>
        /// Semaphores the release.
        /// </summary>
        public abstract void SemaphoreRelease();
    }
}
