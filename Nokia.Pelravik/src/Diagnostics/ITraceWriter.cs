/*
 * Where the traces of the Pelravik libraries go: the application registers its writers with
 * TraceManager (the shell forwards them to its own diagnostic log).
 */
using System.Diagnostics;

namespace Nokia.Pelravik.Diagnostics
{
    /// <summary>
    /// An interface for writing trace messages to different kinds of outputs 
    /// e.g. in a file, a windows console, Token console etc 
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
        /// <param name="eventCache">The event cache.</param>
        /// <param name="source">The source.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="id">The id.</param>
        /// <param name="data">The data.</param>
        void TraceData(
            TraceEventCache eventCache, 
            string source,
            TraceEventType eventType,
            int id,
            params object[] data);

        /// <summary>
        /// Changes the log folder.
        /// </summary>
        /// <param name="newPath">The new path.</param>
        void ChangeLogFolder(string newPath);

        /// <summary>
        /// Closes the tracer.
        /// </summary>
        void Close();
    }
}
