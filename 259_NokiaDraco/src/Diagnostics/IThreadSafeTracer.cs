using System.Diagnostics;

namespace Nokia.Draco.Diagnostics
{
    /// <summary>
    /// An interface for tracers that is context insensitive.
    /// </summary>
    /// <remarks>
    /// If you want all logging to go to a single log file, then
    /// use an implementation which is context insensitive (i.e not
    /// dependant on the type being traced).
    /// </remarks>
    public interface IThreadSafeTracer
    {
        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="eventType">The event Type ie: critical, error etc.</param>
        /// <param name="data">The data.</param>
        void TraceData(TraceEventType eventType, params object[] data);

        /// <summary>
        /// Disables Tracing.
        /// </summary>
        void DisableTracing();

        /// <summary>
        /// Enables Tracing.
        /// </summary>
        void EnableTracing();

        /// <summary>
        /// Provides a mechanism to add a trace listener for called of fashion
        /// TraceListeners.Add(<param name="traceListener">The trace listener.</param>);
        /// </summary>
        /// <param name="traceListener">The trace listener.</param>
        void AddTraceListener(TraceListener traceListener);

        /// <summary>
        /// Closes the tracer.
        /// </summary>
        void Close();
    }
}
