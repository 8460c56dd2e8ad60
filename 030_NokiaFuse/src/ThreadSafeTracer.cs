#pragma warning disable 1591

using System;
using System.Diagnostics;

namespace Nokia.Fuse
{
    /// <summary>
    /// This is a wrapper for trace source. Inside the wrapper there are
    /// locks used to make sure that tracing is done from one thread at the 
    /// time to make code more thread-safe.
    /// </summary>
    internal class ThreadSafeTracer
    {
        /// <summary>
        /// Tracer source used.
        /// </summary>
        private readonly TraceSource tracer;

        /// <summary>
        /// The tracer thread lock.
        /// </summary>
        private readonly Object tracerLock = new Object();

        /// <summary>
        /// A constructor that takes a name as a parameter.
        /// </summary>
        /// <param name="name">name of the source.</param>
        internal ThreadSafeTracer(String name)
        {
            tracer = new TraceSource(name);
        }

        /// <summary>
        /// Constructor that takes name and default level as parameters.
        /// </summary>
        /// <param name="name">name of the source.</param>
        /// <param name="defaultLevel">source switch default value.</param>
        internal ThreadSafeTracer(String name, SourceLevels defaultLevel)
        {
            tracer = new TraceSource(name, defaultLevel);
        }

        /// <summary>
        /// Traces event that does not have message content.
        /// </summary>
        /// <param name="eventType">Specifies the type of event that has caused the trace.</param>
        /// <param name="id">Numeric identifier for the event.</param>
        internal void TraceEvent(TraceEventType eventType, Int32 id)
        {
            lock (tracerLock)
            {
                tracer.TraceEvent(eventType, id);
            }
        }
        /// <summary>
        /// Writes a trace event message to the trace listeners in the <c>Listeners</c>
        /// collection using the specified event type, event identifier, and message.
        /// </summary>
        /// <param name="eventType">Specifies the type of event that has caused the trace.</param>
        /// <param name="id">Numeric identifier for the event.</param>
        /// <param name="message">A message to write.</param>
        internal void TraceEvent(TraceEventType eventType, Int32 id, String message)
        {
            lock (tracerLock)
            {
                tracer.TraceEvent(eventType, id, message);
            }
        }
        /// <summary>
        /// Writes a trace event message to the trace listeners in the <c>Listeners</c>
        /// collection using the specified event type, event identifier, and message
        /// </summary>
        /// <param name="eventType">Specifies the type of event that has caused the trace.</param>
        /// <param name="id">Numeric identifier for the event.</param>
        /// <param name="format">A format string that contains zero or more format items,
        /// which correspond to objects in the <paramref name="args"/> array.</param>
        /// <param name="args">An array containing zero or more objects to format.</param>
        internal void TraceEvent(TraceEventType eventType, Int32 id, String format, params Object[] args)
        {
            lock (tracerLock)
            {
                tracer.TraceEvent(eventType, id, format, args);
            }
        }
        /// <summary>
        /// Writes an information message to the trace listeners in the
        /// <c>Listeners</c> collection using the specified message.
        /// </summary>
        /// <param name="message">A message to write.</param>
        internal void TraceInformation(String message)
        {
            lock (tracerLock)
            {
                tracer.TraceInformation(message);
            }
        }
        /// <summary>
        /// Writes a trace event message to the trace listeners in the
        /// <c>Listeners</c> collection using the specified array of objects and formatting
        /// information.
        /// </summary>
        /// <param name="format">A format string that contains zero or more format items,
        /// which correspond to objects in the <paramref name="args"/> array.</param>
        /// <param name="args">An array containing zero or more objects to format.</param>
        internal void TraceInformation(String format, params Object[] args)
        {
            lock (tracerLock)
            {
                tracer.TraceInformation(format, args);
            }
        }
        /// <summary>
        /// Represents trace exception.
        /// </summary>
        /// <param name="ex">The exception that is being traced.</param>
        /// <param name="id">Numeric identifier for the event.</param>
        internal void TraceException(Exception ex, Int32 id)
        {
            // Exceptions will be only written to the log if log level is 
            // set accordingly.
            // - Warning traces only the exception message.
            // - Verbose traces the whole exception.
            SourceLevels sourceSwitchLevel;
            lock (tracerLock)
            {
                sourceSwitchLevel = tracer.Switch.Level;
            }
            if ((sourceSwitchLevel & SourceLevels.Verbose) != SourceLevels.Verbose &&
                (sourceSwitchLevel & SourceLevels.Warning) == SourceLevels.Warning)
            {
                TraceEvent(TraceEventType.Warning, id, ex.Message);
            }
            else if ((sourceSwitchLevel & SourceLevels.Verbose) == SourceLevels.Verbose)
            {
                TraceEvent(TraceEventType.Verbose, id, ex.ToString());
            }
        }
        /// <summary>
        /// Gets trace source switch level.
        /// </summary>
        /// <returns>trace source switch level</returns>
        internal SourceLevels SourceSwitchLevel()
        {
            return tracer.Switch.Level;
        }
        /// <summary>
        /// Checks whether or not the listeners for this <c>TraceSource</c> are
        /// listening to the specified <paramref name="et"/>.
        /// </summary>
        /// <param name="et">A <c>TraceEventType</c> value.</param>
        /// <returns><c>true</c> if any listener in the Listeners collection is tracing
        /// traceEventType; otherwise, <c>false</c>.</returns>
        internal bool ShouldTrace(TraceEventType et)
        {
            return tracer.Switch.ShouldTrace(et);
        }
        /// <summary>
        /// Retrieves the string representation of this object.
        /// </summary>
        /// <returns>the string representation of this object</returns>
        public override String ToString()
        {
            return tracer.ToString();
        }
    }
}
