namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// <placeholder>
    /// Provides a data relevant to a change of printing availability.
    /// </placeholder>
    /// </summary>
    internal class PrintingAvailabilityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="PrintingAvailabilityChangedEventArgs"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="dataPackageAvailable">Flag indicating whether data package is available for connected product.</param>
        /// <param name="missingFiles">List of missing files.</param>
        /// <param name="isConfigValid">Flag indicating whether configuration file is valid.</param>
        /// <param name="crcInvalidFiles">List of files that exist but crc is invalid.</param>
        /// <param name="isCrcValid">Flag indicating whether crc of files is valid.</param>
        /// <param name="manualReading">Flag indicating whether reading was made manually.</param>
        public PrintingAvailabilityChangedEventArgs(bool dataPackageAvailable, ReadOnlyCollection<string> missingFiles, bool isConfigValid, ReadOnlyCollection<string> crcInvalidFiles, bool isCrcValid, bool manualReading)
        {
            // The missing and invalid-CRC lists are stored as passed and may be null.
            this.DataPackageAvailable = dataPackageAvailable;
            this.MissingFiles = missingFiles;
            this.ConfigurationFileValid = isConfigValid;
            this.CrcInvalidFiles = crcInvalidFiles;
            this.CrcFilesValid = isCrcValid;
            // ManualReading tells listeners whether this check was started by hand rather than
            // automatically.
            this.ManualReading = manualReading;
        }

        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether data package is available for connected product.
        /// </placeholder>
        /// </summary>
        public bool DataPackageAvailable { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether configuration file is valid.
        /// </placeholder>
        /// </summary>
        public bool ConfigurationFileValid { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether CRC of files is valid.
        /// </placeholder>
        /// </summary>
        public bool CrcFilesValid { get; private set; }
        
        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether reading was made manually.
        /// </placeholder>
        /// </summary>
        public bool ManualReading { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the list of missing files.
        /// </placeholder>
        /// </summary>
        public ReadOnlyCollection<string> MissingFiles { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the list of files that exist but crc is invalid.
        /// </placeholder>
        /// </summary>
        public ReadOnlyCollection<string> CrcInvalidFiles { get; private set; }
    }
}
