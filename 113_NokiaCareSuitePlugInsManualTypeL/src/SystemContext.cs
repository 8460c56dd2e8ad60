/*
 * Exposes the installed and default printers, file existence checks, shared read-only file opening
 * and thread-pool queuing through one ISystemContext object.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
	internal sealed class SystemContext : ISystemContext
	{
		public IList<string> InstalledPrinters
		{
			get
			{
				IList<string> returnValue = new List<string>();

				foreach (string printer in PrinterSettings.InstalledPrinters)
				{
					returnValue.Add(printer);
				}

				return returnValue;
			}
		}

		public string DefaultPrinter
		{
			get
			{
				// A new PrinterSettings starts on the system default printer, so its name is the
				// default printer's name.
				PrinterSettings printerSettings = new PrinterSettings();
				return printerSettings.PrinterName;
			}
		}

		public bool FileExists(string filePath)
		{
			return File.Exists(filePath);
		}

        public bool QueueUserWorkItem(EventHandler callback)
        {
            // The pool's state argument is ignored, and the callback receives this context as
            // sender and EventArgs.Empty.
            return ThreadPool.QueueUserWorkItem((_) => callback(this, EventArgs.Empty));
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return File.Open(file, mode, FileAccess.Read, FileShare.Read);
        }
    }
}
