/*
 * Immutable event data describing whether label printing can proceed. It reports whether the data
 * package is present and which files are missing, and whether the configuration file and file
 * checksums are valid and which files failed. It also reports whether installed printers are
 * valid, plus a manual-reading flag.
 */
using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    internal class PrintingAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The argument order differs from the property order: isConfigValid feeds
        /// ConfigurationFileValid and isCrcValid feeds CrcFilesValid.
        /// </summary>
        public PrintingAvailabilityChangedEventArgs(bool dataPackageAvailable, ReadOnlyCollection<string> missingFiles, bool isConfigValid,ReadOnlyCollection<string> crcInvalidFiles, bool isCrcValid, bool installedPrintersValid, bool manualReading)
        {
            DataPackageAvailable = dataPackageAvailable;
            MissingFiles = missingFiles;
            ConfigurationFileValid = isConfigValid;
            CrcInvalidFiles = crcInvalidFiles;
            CrcFilesValid = isCrcValid;
            InstalledPrintersValid = installedPrintersValid;
            ManualReading = manualReading;
        }

        public bool DataPackageAvailable { get; private set; }
        public bool ConfigurationFileValid { get; private set; }
        public bool CrcFilesValid { get; private set; }
        public bool InstalledPrintersValid { get; private set; }
        public bool ManualReading { get; private set; }
        public ReadOnlyCollection<string> MissingFiles { get; private set; }
        public ReadOnlyCollection<string> CrcInvalidFiles { get; private set; }
    }
}
