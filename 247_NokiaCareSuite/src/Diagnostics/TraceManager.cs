/*
 * Keeps the trace sources of all traced types and the diagnostic trace writers registered by the
 * application. RegisterDiagnosticTraceWriter attaches the writer to every source made so far and
 * to every later one, and switches tracing on; before any registration the sources trace nothing.
 */
namespace Nokia.CareSuite.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Manages the trace sources and the diagnostic trace writers of the application.
    /// </summary>
    public sealed class TraceManager
    {
        private static readonly TraceManager instance = new TraceManager();

        private readonly object syncRoot = new object();
        private readonly List<IThreadSafeTracer> tracers = new List<IThreadSafeTracer>();
        private readonly List<TraceListener> listeners = new List<TraceListener>();

        private TraceManager()
        {
            AppDomain.CurrentDomain.ProcessExit += this.OnProcessExit;
        }

        /// <summary>
        /// Gets the trace manager of the application.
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

            TraceListener listener = traceWriter as TraceListener ?? new TraceWriterListener(traceWriter);
            lock (this.syncRoot)
            {
                this.listeners.Add(listener);
                foreach (IThreadSafeTracer tracer in this.tracers)
                {
                    tracer.AddTraceListener(listener);
                    tracer.EnableTracing();
                }
            }
        }

        /// <summary>
        /// Creates the trace source with the specified name.
        /// </summary>
        /// <param name="name">The source name.</param>
        /// <returns>The tracer of the source.</returns>
        internal IThreadSafeTracer CreateTracer(string name)
        {
            lock (this.syncRoot)
            {
                var tracer = new ThreadSafeTracer(name, this.listeners.Count > 0 ? SourceLevels.All : SourceLevels.Off);
                foreach (TraceListener listener in this.listeners)
                {
                    tracer.AddTraceListener(listener);
                }

                this.tracers.Add(tracer);
                return tracer;
            }
        }

        private void OnProcessExit(object sender, EventArgs e)
        {
            lock (this.syncRoot)
            {
                foreach (IThreadSafeTracer tracer in this.tracers)
                {
                    tracer.Close();
                }

                this.tracers.Clear();
            }
        }

        /// <summary>
        /// Lets an <see cref="ITraceWriter"/> that is not a <see cref="TraceListener"/> listen to trace sources.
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

            public override void Close()
            {
                this.writer.Close();
                base.Close();
            }
        }
    }
}
