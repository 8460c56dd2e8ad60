/*
 * Forwards structured trace events from System.Diagnostics to an ITraceWriter given at
 * construction. Only TraceData reaches the writer. Write and WriteLine discard their text, so
 * plain messages sent through this listener, such as those from Trace.WriteLine, produce no
 * output.
 */
using System;
using System.Diagnostics;

namespace Nokia.Delta.Diagnostics
{
    /// <summary>
    /// Adapter to wrap .NET tracing API
    /// </summary>
    internal class TraceListenerAdapter : TraceListener
    {
        private readonly ITraceWriter writer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="writer">Tracing API</param>
        public TraceListenerAdapter(ITraceWriter writer)
        {
            // Rejects a null writer at construction, so TraceData can use the field without
            // checking it.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            this.writer = writer;
        }

        /// <summary>
        /// TraceData implementation
        /// </summary>
        /// <param name="eventCache"></param>
        /// <param name="source"></param>
        /// <param name="eventType"></param>
        /// <param name="id"></param>
        /// <param name="data"></param>
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            // Passes every argument straight through, including the data array as received, so any
            // formatting is done by the writer.
            this.writer.TraceData(eventCache, source, eventType, id, data);
        }

        /// <summary>
        /// Write implementation
        /// </summary>
        /// <param name="message"></param>
        public override void Write(string message)
        {
        }

        /// <summary>
        /// WriteLine implementation
        /// </summary>
        /// <param name="message"></param>
        public override void WriteLine(string message)
        {
        }
    }
}
