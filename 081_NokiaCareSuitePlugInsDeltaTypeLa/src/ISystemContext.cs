/*
 * Contract that wraps the system services this plug-in uses: installed and default printers,
 * checking and opening files, and queuing a callback as a work item.
 */
using System.Collections.Generic;
using System.IO;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal interface ISystemContext
    {
        IList<string> InstalledPrinters { get; }

        string DefaultPrinter { get; }

        bool FileExists(string filePath);

        bool QueueUserWorkItem(System.EventHandler callback);

        Stream OpenFile(string file, FileMode mode);
    }
}
