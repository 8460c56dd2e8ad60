/*
 * Contract for machine-level services: installed and default printers, checking whether a file
 * exists, opening a file as a stream, and queuing a callback.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Internal Interfaces

    internal interface ISystemContext
    {
        #region Properties

        IList<string> InstalledPrinters
        {
            get;
        }

        string DefaultPrinter
        {
            get;
        }

        #endregion Properties

        #region Methods

        bool FileExists(string filePath);

        /// <summary>
        /// Returns bool, as ThreadPool.QueueUserWorkItem does, but takes an EventHandler rather
        /// than a WaitCallback.
        /// </summary>
        bool QueueUserWorkItem(EventHandler callback);

        Stream OpenFile(string file, FileMode mode);

        #endregion Methods
    }

    #endregion
}
