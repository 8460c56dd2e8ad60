using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// The model of the firmware download dialog: checks what the repository holds for a product
    /// code and queues its download.
    /// </summary>
    internal interface IFirmwareDownloadModel
    {
        /// <summary>
        /// Occurs when an availability check is completed.
        /// </summary>
        event EventHandler<AvailabilityCheckCompletedEventArgs> AvailabilityCheckCompleted;

        /// <summary>
        /// Occurs when the network becomes available or unavailable.
        /// </summary>
        event EventHandler<NetworkAvailabilityChangedEventArgs> NetworkAvailabilityChanged;

        /// <summary>
        /// Checks in the background what the repository holds for a product code.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        void CheckAvailability(string productCode);

        /// <summary>
        /// Reads the product code of the connected product.
        /// </summary>
        /// <returns>The product code, or an empty string when no product is connected.</returns>
        string ReadProductCode();

        /// <summary>
        /// Queues the download of a variant package.
        /// </summary>
        void Download(string productType, string productCode, string softwareVersion, bool downloadContentFiles);

        /// <summary>
        /// Gets whether the network is available and the application is online.
        /// </summary>
        /// <returns>True when available.</returns>
        bool IsNetworkAvailable();
    }

    /// <summary>
    /// Carries whether the network is available.
    /// </summary>
    internal class NetworkAvailabilityChangedEventArgs : EventArgs
    {
        public NetworkAvailabilityChangedEventArgs(bool networkAvailable)
        {
            this.NetworkAvailable = networkAvailable;
        }

        public bool NetworkAvailable { get; private set; }
    }
}
