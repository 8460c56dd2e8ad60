/*
 * Output of the Delta diagnostics: what a trace writer (a log file, a callback) offers to the
 * trace listener adapter.
 */
using System.Diagnostics;

namespace Nokia.Delta.Diagnostics
{
    /// <summary>
    /// Writes trace data to an output.
    /// </summary>
    public interface ITraceWriter
    {
        /// <summary>
        /// Gets the log file path.
        /// </summary>
        string LogFilePath { get; }

        /// <summary>
        /// Writes the trace data.
        /// </summary>
        void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data);

        /// <summary>
        /// Changes the log folder.
        /// </summary>
        void ChangeLogFolder(string newPath);

        /// <summary>
        /// Closes the writer.
        /// </summary>
        void Close();
    }
}
