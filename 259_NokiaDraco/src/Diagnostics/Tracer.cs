/*
 * Per-type trace source for the Draco libraries: Tracer<T> writes through a TraceSource named after
 * T, so listeners attached in the configuration file by that name receive the type's traces.
 */
using System.Diagnostics;

namespace Nokia.Draco.Diagnostics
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
        private static readonly TraceSource Source = new TraceSource(typeof(T).FullName, SourceLevels.All);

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
        /// Writes a verbose message.
        /// </summary>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteVerbose(string format, params object[] args)
        {
            Write(TraceEventType.Verbose, format, args);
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
