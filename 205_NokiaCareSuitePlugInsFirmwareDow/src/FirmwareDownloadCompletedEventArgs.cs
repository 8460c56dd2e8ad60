using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// Firmware download completed event arguments.
    /// </summary>
    internal class FirmwareDownloadCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareDownloadCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="firmwareDownloadParameters">The firmware download parameters.</param>
        /// <param name="servicePackageUpdateStatus">The service package update status.</param>
        /// <param name="servicePackageUpdateException">The service package update exception.</param>
        /// <param name="variantPackageDownloadException">The variant package download exception.</param>
        /// <param name="bytesReceived">The bytes received.</param>
        /// <param name="isCanceled">if set to <c>true</c> [is canceled].</param>
        public FirmwareDownloadCompletedEventArgs(
            FirmwareDownloadParameters firmwareDownloadParameters,
            ServicePackageUpdateStatus servicePackageUpdateStatus,
            Exception servicePackageUpdateException,
            Exception variantPackageDownloadException,
            long bytesReceived,
            bool isCanceled)
        {
            if (firmwareDownloadParameters == null)
            {
                throw new ArgumentNullException("firmwareDownloadParameters");
            }

            this.FirmwareDownloadParameters = firmwareDownloadParameters;
            this.ServicePackageUpdateStatus = servicePackageUpdateStatus;
            this.ServicePackageUpdateException = servicePackageUpdateException;
            this.VariantPackageDownloadException = variantPackageDownloadException;
            this.BytesReceived = bytesReceived;
            this.IsCanceled = isCanceled;
        }

        /// <summary>
        /// Firmware download parameters.
        /// </summary>
        public FirmwareDownloadParameters FirmwareDownloadParameters
        {
            get;
            private set;
        }

        /// <summary>
        /// Service package update status.
        /// </summary>
        public ServicePackageUpdateStatus ServicePackageUpdateStatus
        {
            get;
            private set;
        }

        /// <summary>
        /// The service package update exception.
        /// </summary>
        public Exception ServicePackageUpdateException
        {
            get;
            private set;
        }

        /// <summary>
        /// The variant package download exception.
        /// </summary>
        public Exception VariantPackageDownloadException
        {
            get;
            private set;
        }

        /// <summary>
        /// The amount of data downloaded.
        /// </summary>
        public long BytesReceived
        {
            get;
            private set;
        }

        /// <summary>
        /// Whether the download was canceled.
        /// </summary>
        public bool IsCanceled
        {
            get;
            private set;
        }
    }
}
