using System;
using System.Diagnostics;
using System.Globalization;

namespace Nokia.CareSuite.Framework.Diagnostics
{
    /// <summary>
    /// Writes traces on behalf of the type T, through a trace source named after T that
    /// <see cref="CareSuiteTraceManager"/> creates and manages.
    /// </summary>
    /// <typeparam name="T">The type being traced.</typeparam>
    public static class CareSuiteTracer<T>
    {
        /// <summary>
        /// The trace source of the type.
        /// </summary>
        private static readonly ThreadSafeTracer Tracer = CareSuiteTraceManager.CreateTraceSource(typeof(T).FullName);

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteError(string format, params object[] args)
        {
            Write(TraceEventType.Error, Format(format, args));
        }

        /// <summary>
        /// Writes an error message with the exception that caused it.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteError(Exception exception, string format, params object[] args)
        {
            Write(TraceEventType.Error, Format(format, args), exception);
        }

        /// <summary>
        /// Writes an exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void WriteError(Exception exception)
        {
            Write(TraceEventType.Error, exception);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="format">The message or its format string.</param>
        /// <param name="args">The format arguments.</param>
        public static void WriteInformation(string format, params object[] args)
        {
            Write(TraceEventType.Information, Format(format, args));
        }

        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
        }

        private static void Write(TraceEventType eventType, params object[] data)
        {
            try
            {
                Tracer.TraceData(eventType, data);
            }
            catch (ObjectDisposedException)
            {
                // The tracer has been closed; the trace is dropped.
            }
        }
    }
}
