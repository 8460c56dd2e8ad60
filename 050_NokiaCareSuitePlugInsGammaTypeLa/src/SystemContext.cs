/*
 * Exposes the machine's installed printers, default printer, file system and thread pool through
 * ISystemContext.
 */
namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint {
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.IO;
    using Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Properties;

    internal sealed class SystemContext : ISystemContext {
        public IList<string> InstalledPrinters {
            get {
                IList<string> ret = new List<string>();
                foreach(string printerName in PrinterSettings.InstalledPrinters) {
                    ret.Add(printerName);
                }

                return ret;
            }
        }

        public string DefaultPrinter {
            // A new PrinterSettings starts out naming the system default printer.
            get { return new PrinterSettings().PrinterName; }
        }

        public bool FileExists(string filePath) {
            return File.Exists(filePath);
        }

        /// <summary>
        /// Adapts the EventHandler to the thread pool's callback shape. The handler runs on a pool
        /// thread with this context as sender and EventArgs.Empty, and the return value tells
        /// whether queueing succeeded.
        /// </summary>
        public bool QueueUserWorkItem(EventHandler callback) {
            return System.Threading.ThreadPool.QueueUserWorkItem(
                delegate(object state) {
                    callback(this, EventArgs.Empty);
                });
        }

        public Stream OpenFile(
            string file,
            FileMode mode) {
            // Opens the file read-only and allows read sharing, so other readers can open the same
            // file at the same time.
            return File.Open(
                file,
                mode,
                FileAccess.Read,
                FileShare.Read);
        }
    }
}
