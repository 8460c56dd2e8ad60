/*
 * Per-type trace source for the Pelravik libraries: Tracer<T> writes through the trace source
 * named after T, which TraceManager creates and connects to the registered trace writers.
 */
using System.Diagnostics;

namespace Nokia.Pelravik.Diagnostics
{
    /// <summary>
    /// Writes trace messages on behalf of the type T.
    /// </summary>
    /// <typeparam name="T">The type being traced.</typeparam>
    public static class Tracer<T>
    {
        /// <summary>
        /// The trace source of the type.
        /// </summary>
        private static readonly TraceSource Source = TraceManager.Instance.CreateSource(typeof(T).FullName);

        /// <summary>
        /// The lock that serializes writes to the trace source.
        /// </summary>
        private static readonly object SourceLock = new object();

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteError(string format, params object[] args)
        {
            Write(TraceEventType.Error, format, args);
        }

        /// <summary>
        /// Writes an exception as an error message.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void WriteError(System.Exception exception)
        {
            Write(TraceEventType.Error, "{0}", new object[] { exception });
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteWarning(string format, params object[] args)
        {
            Write(TraceEventType.Warning, format, args);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteInformation(string format, params object[] args)
        {
            Write(TraceEventType.Information, format, args);
        }

        /// <summary>
        /// Writes the message with the given event type.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        private static void Write(TraceEventType eventType, string format, object[] args)
        {
            lock (SourceLock)
            {
                if (args == null || args.Length == 0)
                {
                    Source.TraceEvent(eventType, 0, format);
                }
                else
                {
                    Source.TraceEvent(eventType, 0, format, args);
                }
            }
        }
    }
}
