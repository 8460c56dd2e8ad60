using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace Nokia.CareSuite.Framework.Diagnostics
{
    /// <summary>
    /// Writes the diagnostic traces as lines of text into a log file in a log folder. The file is
    /// named after a prefix and the time the writer was created. Being a <see cref="TraceListener"/>,
    /// it is attached directly to the trace sources.
    /// </summary>
    public class DiagnosticLogTextWriter : TraceListener, ITraceWriter
    {
        /// <summary>
        /// The lock that serializes writes.
        /// </summary>
        private readonly object writeLock = new object();

        /// <summary>
        /// The name of the log file.
        /// </summary>
        private readonly string logFileName;

        /// <summary>
        /// The folder of the log file.
        /// </summary>
        private string logFolder;

        /// <summary>
        /// True after <see cref="Close"/>, until the writer is given a folder again.
        /// </summary>
        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticLogTextWriter"/> class.
        /// </summary>
        /// <param name="logFolder">The folder of the log file.</param>
        /// <param name="logFileNamePrefix">The prefix of the log file name.</param>
        public DiagnosticLogTextWriter(string logFolder, string logFileNamePrefix)
        {
            this.logFolder = logFolder;
            this.logFileName = string.Format(CultureInfo.InvariantCulture, "{0}_{1:yyyyMMdd_HHmmss}.log", logFileNamePrefix, DateTime.Now);
        }

        /// <summary>
        /// Gets the path of the log file.
        /// </summary>
        public string LogFilePath
        {
            get { return Path.Combine(logFolder, logFileName); }
        }

        /// <summary>
        /// Gets a value indicating whether the writer has been closed, as it is when the trace sources are closed.
        /// </summary>
        public bool IsClosed
        {
            get { return closed; }
        }

        /// <summary>
        /// Closes the writer.
        /// </summary>
        public override void Close()
        {
            closed = true;
            base.Close();
        }

        /// <summary>
        /// Writes one line for the trace data.
        /// </summary>
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            StringBuilder line = new StringBuilder();
            line.AppendFormat(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}:", DateTime.Now, eventType, source);
            if (data != null)
            {
                foreach (object item in data)
                {
                    line.Append(' ').Append(item);
                }
            }

            line.AppendLine();
            Write(line.ToString());
        }

        /// <summary>
        /// Writes a message into the log file.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void Write(string message)
        {
            lock (writeLock)
            {
                Directory.CreateDirectory(logFolder);
                File.AppendAllText(LogFilePath, message);
            }
        }

        /// <summary>
        /// Writes a message and a line end into the log file.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        /// <summary>
        /// Makes the writer start a log file in another folder.
        /// </summary>
        /// <param name="newPath">The new folder.</param>
        public void SetLogFolder(string newPath)
        {
            lock (writeLock)
            {
                logFolder = newPath;
                closed = false;
            }
        }

        /// <summary>
        /// Makes the writer go on writing the log file that has been moved into another folder.
        /// </summary>
        /// <param name="newPath">The folder that the log file was moved to.</param>
        public void ChangeLogFolder(string newPath)
        {
            lock (writeLock)
            {
                logFolder = newPath;
                closed = false;
            }
        }
    }
}
