/*
 * Gives the model access to the installed printers, the default printer, file checks and reads,
 * and the thread pool through ISystemContext.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// This class implements the ISystemContext interface.
    /// </summary>
    internal sealed class SystemContext : ISystemContext
    {
        /// <inheritdoc />
        public IList<string> InstalledPrinters
        {
            get
            {
                IList<string> installedPrinters = new List<string>();

                // Copies the printer names into a new list on every read, so callers can change
                // the result freely.
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    installedPrinters.Add(printerName);
                }

                return installedPrinters;
            }
        }

        /// <inheritdoc />
        public string DefaultPrinter
        {
            get
            {
                // A newly created PrinterSettings names the system default printer.
                PrinterSettings printerSettings = new PrinterSettings();
                return printerSettings.PrinterName;
            }
        }

        /// <inheritdoc />
        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <inheritdoc />
        public bool QueueUserWorkItem(System.EventHandler callback)
        {
            // Runs the callback on a pool thread with this object as sender and empty arguments;
            // returns whether the callback was queued.
            return ThreadPool.QueueUserWorkItem((_) => callback(this, System.EventArgs.Empty));
        }

        /// <inheritdoc />
        public Stream OpenFile(string file, FileMode mode)
        {
            // Opens the file read-only and shares it only for reading, so others may read it but
            // not write it while it is open.
            return File.Open(file, mode, FileAccess.Read, FileShare.Read);
        }
    }
}
