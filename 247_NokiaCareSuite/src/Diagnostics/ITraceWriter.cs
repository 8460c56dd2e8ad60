using System.Diagnostics;

namespace Nokia.CareSuite.Diagnostics
{
    /// <summary>
    /// Acquired underlying trace writer. This interface is from Microsoft.Practices.EnterpriseLibrary.Logging
    /// </summary>
    public interface ITraceWriter
    {
        /// <summary>
        /// Gets log file path configured. This property is used to support log purposes.
        /// </summary>
        string LogFilePath { get; }

        /// <summary>
        /// Write a TraceData message to trace listeners with the specified event
        /// type, event identifier, and trace data.
        /// </summary>
        /// <param name="eventCache"> Context information provided by the runtime.</param>
        /// <param name="source">Usually the category name specified at the time which caused this event to be emitted.</param>
        /// <param name="eventType">The type of event being traced.</param>
        /// <param name="id">The numeric identifier for the event.</param>
        /// <param name="data">The trace data to emit.</param>
        void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data);

        /// <summary>
        /// Change the folder where log files are saved.
        ///  This will create a new log file and all future events
        /// will be logged to it. Also this method will update
        /// the default log folder to the location provided and
        /// if we are able to successfully update the log folder
        /// location then it will update the preferences file as well
        /// </summary>
        void ChangeLogFolder(string newPath);

        /// <summary>
        ///  Closes the underlying file stream.
        /// </summary>
        void Close();
    }
}
