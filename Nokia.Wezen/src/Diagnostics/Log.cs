/*
 * The one trace source of the Wezen libraries. Tracer<T> writes through it, naming the traced
 * type as the message's source; TraceManager attaches the application's diagnostic trace writers
 * to it and switches it on. Until EnableDiagnosticLogs is called it traces nothing.
 */
using System.Diagnostics;

namespace Nokia.Wezen.Diagnostics
{
    /// <summary>
    /// The trace source of the Wezen libraries.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The trace source; off until the diagnostic logs are enabled.
        /// </summary>
        internal static readonly TraceSource Source = new TraceSource("Nokia.Wezen", SourceLevels.Off);

        /// <summary>
        /// The lock that serializes writes to the trace source.
        /// </summary>
        private static readonly object SourceLock = new object();

        /// <summary>
        /// Writes the data of a traced type.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="data">The data: the traced type's name, then the message and any exception.</param>
        internal static void Write(TraceEventType eventType, params object[] data)
        {
            lock (SourceLock)
            {
                Source.TraceData(eventType, 0, data);
            }
        }
    }
}
