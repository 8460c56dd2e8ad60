using System;
using System.Diagnostics;

namespace Nokia.CareSuite.Framework.Diagnostics
{
    /// <summary>
    /// A <see cref="TraceSource"/> wrapper whose tracing is serialized by a lock, so that it can be
    /// used from several threads.
    /// </summary>
    public sealed class ThreadSafeTracer : IThreadSafeTracer, IDisposable
    {
        /// <summary>
        /// The wrapped trace source.
        /// </summary>
        private readonly TraceSource tracer;

        /// <summary>
        /// The tracer thread lock.
        /// </summary>
        private readonly object tracerLock = new object();

        /// <summary>
        /// True after <see cref="Close"/>.
        /// </summary>
        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeTracer"/> class.
        /// </summary>
        /// <param name="name">Name of the trace source.</param>
        /// <param name="level">The level that the tracer starts at.</param>
        public ThreadSafeTracer(string name, SourceLevels level)
        {
            tracer = new TraceSource(name, level);
        }

        /// <summary>
        /// Traces an object array if tracing is started.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="data">The trace data.</param>
        /// <exception cref="ObjectDisposedException">The tracer is closed.</exception>
        public void TraceData(TraceEventType eventType, params object[] data)
        {
            lock (tracerLock)
            {
                if (closed)
                {
                    throw new ObjectDisposedException(tracer.Name);
                }

                tracer.TraceData(eventType, 0, data);
                tracer.Flush();
            }
        }

        /// <summary>
        /// Stops the tracing.
        /// </summary>
        public void StopTracing()
        {
            lock (tracerLock)
            {
                tracer.Switch.Level = SourceLevels.Off;
            }
        }

        /// <summary>
        /// Starts the tracing; a closed tracer is opened again.
        /// </summary>
        public void StartTracing()
        {
            lock (tracerLock)
            {
                closed = false;
                tracer.Switch.Level = SourceLevels.All;
            }
        }

        /// <summary>
        /// Adds a trace listener.
        /// </summary>
        /// <param name="traceListener">The listener to add.</param>
        public void AddTraceListener(TraceListener traceListener)
        {
            lock (tracerLock)
            {
                if (!tracer.Listeners.Contains(traceListener))
                {
                    tracer.Listeners.Add(traceListener);
                }
            }
        }

        /// <summary>
        /// Closes the tracer and its listeners.
        /// </summary>
        public void Close()
        {
            lock (tracerLock)
            {
                tracer.Close();
                tracer.Switch.Level = SourceLevels.Off;
                closed = true;
            }
        }

        /// <summary>
        /// Closes the tracer.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
