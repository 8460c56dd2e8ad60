/*
 * Forwards structured System.Diagnostics trace events to the ITraceWriter given at construction,
 * so any trace source that has this listener attached reaches that writer. The TRACE symbol
 * defined here makes Trace-conditional calls in this file compile whatever the build settings are.
 */
#define TRACE

namespace Nokia.Draco.Diagnostics
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Represents a <see cref="TraceListener"/> adapter object.
    /// </summary>
    internal class TraceListenerAdapter : TraceListener
    {
        private readonly ITraceWriter writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceListenerAdapter"/> class. 
        /// </summary>
        /// <param name="writer">The writer to write to.</param>
        public TraceListenerAdapter(ITraceWriter writer)
        {
            // A null writer is rejected here, so TraceData never has to check for one.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            this.writer = writer;
        }

        /// <summary>
        /// Structured TraceData is forwarded: the cache, source, event type, id
        /// and data array reach the writer as received.
        /// </summary>
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            this.writer.TraceData(eventCache, source, eventType, id, data);
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            this.writer.TraceData(eventCache, source, eventType, id, new object[] { data });
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            this.writer.TraceData(eventCache, source, eventType, id, new object[] { message });
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            string message = args != null ? string.Format(format, args) : format;
            this.writer.TraceData(eventCache, source, eventType, id, new object[] { message });
        }

        public override void Fail(string message, string detailMessage)
        {
            this.writer.TraceData(new TraceEventCache(), this.Name, TraceEventType.Error, 0, new object[] { message, detailMessage });
        }

        public override void Write(string message)
        {
            // Plain text output is not supported; the structured calls above (TraceData, TraceEvent, Fail) are forwarded.
            throw new NotSupportedException();
        }

        public override void WriteLine(string message)
        {
            throw new NotSupportedException();
        }
    }
}
