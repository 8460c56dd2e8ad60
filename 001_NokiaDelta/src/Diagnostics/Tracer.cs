/*
 * Per-type trace source for the Delta libraries: Tracer<T> writes through a TraceSource named after
 * T, so listeners attached in the configuration file by that name receive the type's traces.
 */
using System;
using System.Diagnostics;

namespace Nokia.Delta.Diagnostics
{
    /// <summary>
    /// Writes trace messages on behalf of the type T.
    /// </summary>
    /// <typeparam name="T">The type being traced.</typeparam>
    public static class Tracer<T>
    {
        private static readonly TraceSource Source = new TraceSource(typeof(T).FullName, SourceLevels.All);

        private static readonly object SourceLock = new object();

        public static void WriteError(string format, params object[] args)
        {
            Write(TraceEventType.Error, format, args);
        }

        public static void WriteWarning(string format, params object[] args)
        {
            Write(TraceEventType.Warning, format, args);
        }

        public static void WriteWarning(Exception exception)
        {
            Write(TraceEventType.Warning, exception.ToString(), null);
        }

        public static void WriteWarning(Exception exception, string format, params object[] args)
        {
            Write(TraceEventType.Warning, string.Format(format, args) + " " + exception, null);
        }

        public static void WriteInformation(string format, params object[] args)
        {
            Write(TraceEventType.Information, format, args);
        }

        public static void WriteVerbose(string format, params object[] args)
        {
            Write(TraceEventType.Verbose, format, args);
        }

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
