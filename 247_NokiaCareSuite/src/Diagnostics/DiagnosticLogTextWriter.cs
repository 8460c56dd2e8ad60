/*
 * Writes the diagnostic traces as lines of text into a log file in the log folder. The file is
 * named after the application and the time the writer was created; ChangeLogFolder starts a new
 * file of the same name in the new folder.
 */
namespace Nokia.CareSuite.Diagnostics
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Text file diagnostic trace writer.
    /// </summary>
    public class DiagnosticLogTextWriter : ITraceWriter
    {
        private readonly object writeLock = new object();
        private readonly string logFileName;
        private string logFolder;
        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticLogTextWriter"/> class.
        /// </summary>
        /// <param name="logFolder">The folder of the log files.</param>
        /// <param name="applicationName">The application name, the prefix of the log file name.</param>
        public DiagnosticLogTextWriter(string logFolder, string applicationName)
        {
            this.logFolder = logFolder;
            this.logFileName = string.Format(CultureInfo.InvariantCulture, "{0}_{1:yyyyMMdd_HHmmss}.log", applicationName, DateTime.Now);
        }

        public string LogFilePath
        {
            get { return Path.Combine(this.logFolder, this.logFileName); }
        }

        public void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            var line = new StringBuilder();
            line.AppendFormat(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] [{2}] {3}:", DateTime.Now, eventType, eventCache != null ? eventCache.ThreadId : string.Empty, source);
            if (data != null)
            {
                foreach (object item in data)
                {
                    line.Append(' ').Append(item);
                }
            }

            line.AppendLine();
            lock (this.writeLock)
            {
                if (this.closed)
                {
                    return;
                }

                Directory.CreateDirectory(this.logFolder);
                File.AppendAllText(this.LogFilePath, line.ToString());
            }
        }

        public void ChangeLogFolder(string newPath)
        {
            lock (this.writeLock)
            {
                this.logFolder = newPath;
                this.closed = false;
            }
        }

        public void Close()
        {
            lock (this.writeLock)
            {
                this.closed = true;
            }
        }
    }
}
