using System.Diagnostics;

namespace Nokia.CareSuite.Diagnostics
{
    /// <summary>
    /// Thread Save tracer service making application log framework decision
    /// transparent to consumers.
    /// </summary>
    public interface IThreadSafeTracer
    {
        /// <summary>
        /// Write a TraceData message to trace listeners with the specified 
        /// event type and the specified data.
        /// </summary>
        /// <param name="eventType">Type of the event</param>
        /// <param name="data">message to be logged</param>
        void TraceData(TraceEventType eventType, params object[] data);

        /// <summary>
        /// Disables tracing
        /// </summary>
        void DisableTracing();

        /// <summary>
        /// Enables tracing
        /// </summary>
        void EnableTracing();

        /// <summary>
        /// Adds a new trace listener to the underlying trace writer.
        /// </summary>
        /// <param name="traceListener">TraceListener to be added</param>
        void AddTraceListener(TraceListener traceListener);

        /// <summary>
        ///  Closes all trace listeners.
        /// </summary>
        void Close();
    }
}
