/*
 * Writes the traces of the type T through the trace source named after T, which TraceManager
 * creates and connects to the registered diagnostic trace writers. A message with arguments is
 * formatted with the invariant culture; an exception is written after the message.
 */
namespace Nokia.CareSuite.Diagnostics
{
    using System;
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Writes trace messages on behalf of the type T.
    /// </summary>
    /// <typeparam name="T">The type being traced.</typeparam>
    public static class Tracer<T>
    {
        private static readonly IThreadSafeTracer Source = TraceManager.Instance.CreateTracer(typeof(T).FullName);

        public static void WriteError(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Error, format, args);
        }

        public static void WriteError(Exception exception)
        {
            TraceData(TraceEventType.Error, exception);
        }

        public static void WriteError(Exception exception, string format, params object[] args)
        {
            TraceData(TraceEventType.Error, Format(format, args), exception);
        }

        public static void WriteWarning(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Warning, format, args);
        }

        public static void WriteWarning(Exception exception)
        {
            TraceData(TraceEventType.Warning, exception);
        }

        public static void WriteWarning(Exception exception, string format, params object[] args)
        {
            TraceData(TraceEventType.Warning, Format(format, args), exception);
        }

        public static void WriteInformation(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Information, format, args);
        }

        public static void WriteInformation(Exception exception, string format, params object[] args)
        {
            TraceData(TraceEventType.Information, Format(format, args), exception);
        }

        public static void WriteVerbose(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Verbose, format, args);
        }

        /// <summary>
        /// Writes a message of the specified event type.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void TraceEvent(TraceEventType eventType, string format, params object[] args)
        {
            Source.TraceData(eventType, Format(format, args));
        }

        /// <summary>
        /// Writes data of the specified event type.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="data">The data.</param>
        public static void TraceData(TraceEventType eventType, params object[] data)
        {
            Source.TraceData(eventType, data);
        }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}
