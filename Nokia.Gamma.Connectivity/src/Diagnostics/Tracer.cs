/*
 * Per-type trace source of the Gamma libraries: Tracer<T> writes through a TraceSource named after
 * T. A message with arguments is formatted with the invariant culture.
 */
namespace Nokia.Gamma.Diagnostics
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
        private static readonly TraceSource Source = new TraceSource(typeof(T).FullName, SourceLevels.All);

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="format">The message, or its format.</param>
        /// <param name="args">The format's arguments.</param>
        public static void WriteError(string format, params object[] args)
        {
            Write(TraceEventType.Error, format, args);
        }

        /// <summary>
        /// Writes an error.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void WriteError(Exception exception)
        {
            Source.TraceData(TraceEventType.Error, 0, exception);
        }

        /// <summary>
        /// Writes a warning.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void WriteWarning(Exception exception)
        {
            Source.TraceData(TraceEventType.Warning, 0, exception);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="format">The message, or its format.</param>
        /// <param name="args">The format's arguments.</param>
        public static void WriteInformation(string format, params object[] args)
        {
            Write(TraceEventType.Information, format, args);
        }

        private static void Write(TraceEventType eventType, string format, object[] args)
        {
            Source.TraceData(eventType, 0, args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
