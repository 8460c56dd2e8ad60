/*
 * Reports whether printing can go ahead: whether the data package is present, which files are
 * missing, whether the configuration file is valid, and whether manual reading applies.
 */
using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal class PrintingAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// isConfigValid is stored as ConfigurationFileValid.
        /// </summary>
        public PrintingAvailabilityChangedEventArgs(bool dataPackageAvailable, ReadOnlyCollection<string> missingFiles, bool isConfigValid, bool manualReading)
        {
            DataPackageAvailable = dataPackageAvailable;
            MissingFiles = missingFiles;
            ConfigurationFileValid = isConfigValid;
            ManualReading = manualReading;
        }

        public bool DataPackageAvailable { get; private set; }

        public bool ConfigurationFileValid { get; private set; }

        public bool ManualReading { get; private set; }

        public ReadOnlyCollection<string> MissingFiles { get; private set; }
    }
}
