/*
 * Per-type trace source for the Sirrah libraries: Tracer<T> writes through a TraceSource named after
 * T, so listeners attached in the configuration file by that name receive the type's traces. A
 * message with arguments is formatted with the invariant culture; an exception is written after
 * the message.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Nokia.Sirrah.Diagnostics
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

        public static void WriteError(string format, params object[] args)
        {
            Write(TraceEventType.Error, Format(format, args));
        }

        public static void WriteError(Exception exception)
        {
            Write(TraceEventType.Error, exception);
        }

        public static void WriteError(Exception exception, string format, params object[] args)
        {
            Write(TraceEventType.Error, Format(format, args), exception);
        }

        public static void WriteWarning(string format, params object[] args)
        {
            Write(TraceEventType.Warning, Format(format, args));
        }

        public static void WriteWarning(Exception exception)
        {
            Write(TraceEventType.Warning, exception);
        }

        public static void WriteWarning(Exception exception, string format, params object[] args)
        {
            Write(TraceEventType.Warning, Format(format, args), exception);
        }

        public static void WriteInformation(string format, params object[] args)
        {
            Write(TraceEventType.Information, Format(format, args));
        }

        public static void WriteInformation(Exception exception, string format, params object[] args)
        {
            Write(TraceEventType.Information, Format(format, args), exception);
        }

        public static void WriteVerbose(string format, params object[] args)
        {
            Write(TraceEventType.Verbose, Format(format, args));
        }

        /// <summary>
        /// Writes the data with the given event type.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="data">The message and, where given, the exception.</param>
        private static void Write(TraceEventType eventType, params object[] data)
        {
            lock (SourceLock)
            {
                Source.TraceData(eventType, 0, data);
            }
        }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}
