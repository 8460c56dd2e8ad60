/*
 * Writes the traces of the type T through the trace source of the Wezen libraries (Log), with the
 * full name of T first in the data.
 */
using System;
using System.Diagnostics;

namespace Nokia.Wezen.Diagnostics
{
    /// <summary>
    /// Writes trace messages on behalf of the type T.
    /// </summary>
    /// <typeparam name="T">The type being traced.</typeparam>
    public static class Tracer<T>
    {
        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void WriteError(string message)
        {
            Log.Write(TraceEventType.Error, typeof(T).FullName, message);
        }

        /// <summary>
        /// Writes a warning message with the exception that caused it.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        public static void WriteWarning(Exception exception, string message)
        {
            Log.Write(TraceEventType.Warning, typeof(T).FullName, message, exception);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void WriteInformation(string message)
        {
            Log.Write(TraceEventType.Information, typeof(T).FullName, message);
        }
    }
}
