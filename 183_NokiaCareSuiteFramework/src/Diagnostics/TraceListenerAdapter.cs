/*
 * Lets an ITraceWriter that is not itself a TraceListener be attached to trace sources. Structured
 * TraceData calls pass straight to the wrapped writer. Plain-text Write and WriteLine always throw
 * NotSupportedException, so only data-style tracing reaches the writer.
 */
namespace Nokia.CareSuite.Framework.Diagnostics
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Adapts an instance of <see cref="ITraceWriter"/> as a <see cref="TraceListener" />.
    /// </summary>
    internal class TraceListenerAdapter : TraceListener
    {
        /// <summary>
        /// Receives every TraceData call; set once in the constructor and never null.
        /// </summary>
        private readonly ITraceWriter writer;

        /// <summary>
        /// Initializes a new instance of the TraceListenerAdapter class.
        /// </summary>
        /// <param name="writer">The trace writer to be adapted.</param>
        /// <exception cref="ArgumentNullException">writer is a null reference.</exception>
        public TraceListenerAdapter(ITraceWriter writer)
        {
            // Checked here so that TraceData never has to test for null.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            this.writer = writer;
        }

        /// <summary>
        /// Traces the data.
        /// </summary>
        /// <param name="eventCache">The eventcache for the trace event.</param>
        /// <param name="source">The event source.</param>
        /// <param name="eventType">The event type.</param>
        /// <param name="id">The trace id.</param>
        /// <param name="data">An array of objects to be sent to the <see cref="TraceListener.TraceData(System.Diagnostics.TraceEventCache,string,System.Diagnostics.TraceEventType,int,object[])" /> method.</param>
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            // All five arguments are passed unchanged, including the params array.
            this.writer.TraceData(eventCache, source, eventType, id, data);
        }

        /// <summary>
        /// Writing plain messages is not supported.
        /// </summary>
        /// <param name="message">The message to be written.</param>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public override void Write(string message)
        {
            // Any listener path that writes plain text, headers for example, fails here rather
            // than reaching the writer.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writing plain messages is not supported.
        /// </summary>
        /// <param name="message">The message to be written.</param>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public override void WriteLine(string message)
        {
            throw new NotSupportedException();
        }
    }
}
