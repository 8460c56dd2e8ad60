/*
 * Writes timestamped run messages to one log file in the suite's Logs folder under the common
 * application-data folder, and echoes each message to the trace listeners. One lazily created
 * instance owns the writer. The writer is opened on first use and must be closed through Close at
 * the end of a run; after that, further writes on the same instance would fail.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ShortcutCreator
{
    /// <summary>
    /// Logger class
    /// </summary>
    public class Log
    {
        private static Log instance;

        private TextWriter log;

        /// <summary>
        /// The Logs folder is created first because File.CreateText needs the folder to exist.
        /// CreateText truncates an existing log, so each run replaces the previous run's log.
        /// </summary>
        private Log()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (!Directory.Exists(folder + Path.DirectorySeparatorChar + "Nokia" + Path.DirectorySeparatorChar + "Nokia Care Suite" + Path.DirectorySeparatorChar + "Logs"))
            {
                Directory.CreateDirectory(folder + Path.DirectorySeparatorChar + "Nokia" + Path.DirectorySeparatorChar + "Nokia Care Suite" + Path.DirectorySeparatorChar + "Logs");
            }
            log = File.CreateText(folder + Path.DirectorySeparatorChar + "Nokia" + Path.DirectorySeparatorChar + "Nokia Care Suite" + Path.DirectorySeparatorChar + "Logs" + Path.DirectorySeparatorChar + "CreateShortcut.log");
        }

        public static Log Instance
        {
            get
            {
                
                if (instance == null)
                {
                    instance = new Log();
                }
                return instance;
            }
        }

        public void Write(string message)
        {
            // The prefix is an ISO 8601 style stamp with seven fractional-second digits and the K
            // time-zone marker, followed by a colon and two spaces.
            message = DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.fffffffK':  '") + message;
            Instance.log.WriteLine(message);
            System.Diagnostics.Trace.WriteLine(message, "[SHORTCUT_CREATOR]");
        }

        public void Close()
        {
            Instance.log.Flush();
            Instance.log.Close();
        }
    }
}
