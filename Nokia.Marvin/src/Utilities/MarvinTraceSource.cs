using System.Diagnostics;

namespace Nokia.Marvin.Utilities
{
    /// <summary>
    /// Trace source of the Marvin libraries. It is a <see cref="TraceSource"/> named after the
    /// tracing component (usually its namespace), so that its switch and listeners are set in the
    /// system.diagnostics section of the application configuration, and it adds one method per
    /// event level.
    /// </summary>
    public class MarvinTraceSource : TraceSource
    {
        /// <summary>
        /// Creates the trace source of the given name.
        /// </summary>
        /// <param name="name">Name of the source, usually the namespace of the caller.</param>
        public MarvinTraceSource(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        public void TraceVerbose(string message)
        {
            TraceEvent(TraceEventType.Verbose, 0, message);
        }

        /// <summary>
        /// Writes a verbose message built from a composite format string.
        /// </summary>
        public void TraceVerbose(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Verbose, 0, format, args);
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        public void TraceWarning(string message)
        {
            TraceEvent(TraceEventType.Warning, 0, message);
        }

        /// <summary>
        /// Writes a warning message built from a composite format string.
        /// </summary>
        public void TraceWarning(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Warning, 0, format, args);
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        public void TraceError(string message)
        {
            TraceEvent(TraceEventType.Error, 0, message);
        }

        /// <summary>
        /// Writes an error message built from a composite format string.
        /// </summary>
        public void TraceError(string format, params object[] args)
        {
            TraceEvent(TraceEventType.Error, 0, format, args);
        }
    }
}
