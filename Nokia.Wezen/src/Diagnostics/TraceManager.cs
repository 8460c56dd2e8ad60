/*
 * Connects the application's diagnostic trace writers to the trace source of the Wezen libraries
 * (Log). RegisterDiagnosticTraceWriter attaches a writer; EnableDiagnosticLogs switches tracing on.
 */
using System;
using System.Diagnostics;

namespace Nokia.Wezen.Diagnostics
{
    /// <summary>
    /// Manages the diagnostic trace writers of the Wezen libraries.
    /// </summary>
    public sealed class TraceManager
    {
        private static readonly TraceManager instance = new TraceManager();

        private TraceManager()
        {
        }

        /// <summary>
        /// Gets the trace manager of the Wezen libraries.
        /// </summary>
        public static TraceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Registers a diagnostic trace writer that receives the traces of the Wezen libraries.
        /// </summary>
        /// <param name="traceWriter">The trace writer.</param>
        public void RegisterDiagnosticTraceWriter(ITraceWriter traceWriter)
        {
            if (traceWriter == null)
            {
                throw new ArgumentNullException("traceWriter");
            }

            Log.Source.Listeners.Add(new TraceListenerAdapter(traceWriter));
        }

        /// <summary>
        /// Switches the diagnostic logs on.
        /// </summary>
        public void EnableDiagnosticLogs()
        {
            Log.Source.Switch.Level = SourceLevels.All;
        }
    }
}
