/*
 * Keeps the trace sources of the Pelravik libraries and the diagnostic trace writers that the
 * application registers. A registered writer listens to every source made so far and to every
 * later one; the sources trace nothing until EnableDiagnosticLogs is called.
 */
namespace Nokia.Pelravik.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Manages the trace sources and the diagnostic trace writers of the Pelravik libraries.
    /// </summary>
    public sealed class TraceManager
    {
        private static readonly TraceManager instance = new TraceManager();

        private readonly object syncRoot = new object();
        private readonly List<TraceSource> sources = new List<TraceSource>();
        private readonly List<TraceListener> listeners = new List<TraceListener>();
        private bool diagnosticLogsEnabled;

        private TraceManager()
        {
        }

        /// <summary>
        /// Gets the trace manager of the Pelravik libraries.
        /// </summary>
        public static TraceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Registers a diagnostic trace writer that receives the traces of all sources.
        /// </summary>
        /// <param name="traceWriter">The trace writer.</param>
        public void RegisterDiagnosticTraceWriter(ITraceWriter traceWriter)
        {
            if (traceWriter == null)
            {
                throw new ArgumentNullException("traceWriter");
            }

            var listener = new TraceWriterListener(traceWriter);
            lock (this.syncRoot)
            {
                this.listeners.Add(listener);
                foreach (TraceSource source in this.sources)
                {
                    source.Listeners.Add(listener);
                }
            }
        }

        /// <summary>
        /// Switches the diagnostic logs on: all sources trace from now on.
        /// </summary>
        public void EnableDiagnosticLogs()
        {
            lock (this.syncRoot)
            {
                this.diagnosticLogsEnabled = true;
                foreach (TraceSource source in this.sources)
                {
                    source.Switch.Level = SourceLevels.All;
                }
            }
        }

        /// <summary>
        /// Creates the trace source with the specified name.
        /// </summary>
        /// <param name="name">The source name.</param>
        /// <returns>The trace source.</returns>
        internal TraceSource CreateSource(string name)
        {
            lock (this.syncRoot)
            {
                var source = new TraceSource(name, this.diagnosticLogsEnabled ? SourceLevels.All : SourceLevels.Off);
                source.Listeners.Remove("Default");
                foreach (TraceListener listener in this.listeners)
                {
                    source.Listeners.Add(listener);
                }

                this.sources.Add(source);
                return source;
            }
        }

        /// <summary>
        /// Lets an <see cref="ITraceWriter"/> listen to trace sources.
        /// </summary>
        private sealed class TraceWriterListener : TraceListener
        {
            private readonly ITraceWriter writer;

            public TraceWriterListener(ITraceWriter writer)
            {
                this.writer = writer;
            }

            public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
            {
                this.writer.TraceData(eventCache, source, eventType, id, data);
            }

            public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
            {
                this.writer.TraceData(eventCache, source, eventType, id, data);
            }

            public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
            {
                this.writer.TraceData(eventCache, source, eventType, id, message);
            }

            public override void Write(string message)
            {
                this.writer.TraceData(new TraceEventCache(), string.Empty, TraceEventType.Information, 0, message);
            }

            public override void WriteLine(string message)
            {
                this.Write(message);
            }
        }
    }
}
