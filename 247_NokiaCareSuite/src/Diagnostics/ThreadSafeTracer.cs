/*
 * A trace source guarded by a lock. TraceManager creates one for each traced type and attaches
 * the registered diagnostic trace writer to it; until then, and after DisableTracing, its level
 * is Off and nothing is written.
 */
namespace Nokia.CareSuite.Diagnostics
{
    using System.Diagnostics;

    /// <summary>
    /// Thread safe wrapper of a <see cref="TraceSource"/>.
    /// </summary>
    internal sealed class ThreadSafeTracer : IThreadSafeTracer
    {
        private readonly object tracerLock = new object();
        private readonly TraceSource traceSource;

        public ThreadSafeTracer(string name, SourceLevels level)
        {
            this.traceSource = new TraceSource(name, level);
            this.traceSource.Listeners.Clear();
        }

        public void TraceData(TraceEventType eventType, params object[] data)
        {
            lock (this.tracerLock)
            {
                this.traceSource.TraceData(eventType, 0, data);
                this.traceSource.Flush();
            }
        }

        public void DisableTracing()
        {
            lock (this.tracerLock)
            {
                this.traceSource.Switch.Level = SourceLevels.Off;
            }
        }

        public void EnableTracing()
        {
            lock (this.tracerLock)
            {
                this.traceSource.Switch.Level = SourceLevels.All;
            }
        }

        public void AddTraceListener(TraceListener traceListener)
        {
            lock (this.tracerLock)
            {
                if (!this.traceSource.Listeners.Contains(traceListener))
                {
                    this.traceSource.Listeners.Add(traceListener);
                }
            }
        }

        public void Close()
        {
            lock (this.tracerLock)
            {
                this.traceSource.Flush();
                this.traceSource.Switch.Level = SourceLevels.Off;
                this.traceSource.Close();
            }
        }
    }
}
