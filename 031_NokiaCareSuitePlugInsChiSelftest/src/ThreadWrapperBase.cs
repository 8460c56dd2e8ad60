/*
 * Abstraction over one thread start, abort and a semaphore wait and release, so the worker can run
 * against a substitute.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ChiSelftest
{
    [ExcludeFromCodeCoverage]
    public abstract class ThreadWrapperBase
    {
        public abstract bool IsAlive { get; }

        public abstract void Start(ThreadStart threadStart);

        public abstract void Abort();

        public abstract void SemaphoreWaitOne();

        public abstract void SemaphoreRelease();
    }
}
