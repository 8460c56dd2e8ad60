namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// The passive view of the firmware download dialog, driven by <see cref="FirmwareDownloadPresenter"/>.
    /// </summary>
    internal interface IFirmwareDownloadView
    {
        /// <summary>
        /// Shows the firmware found for the product code.
        /// </summary>
        void SetFirmwareInfo(FirmwareInfo firmwareInfo);

        /// <summary>
        /// Disables the availability check.
        /// </summary>
        void DisableCheckAvailability();

        /// <summary>
        /// Enables the availability check.
        /// </summary>
        void EnableCheckAvailability();

        /// <summary>
        /// Enables the download.
        /// </summary>
        void EnableDownloadAvailability();

        /// <summary>
        /// Disables the download.
        /// </summary>
        void DisableDownloadAvailability();

        /// <summary>
        /// Shows or hides the progress indicator.
        /// </summary>
        void SetProgressIndicator(bool show);

        /// <summary>
        /// Shows a product code.
        /// </summary>
        void SetProductCode(string productCode);

        /// <summary>
        /// Clears the software version.
        /// </summary>
        void ClearSoftwareVersion();

        /// <summary>
        /// Clears the product code.
        /// </summary>
        void ClearProductCode();

        /// <summary>
        /// Clears the variant name.
        /// </summary>
        void ClearVariantName();

        /// <summary>
        /// Clears the estimated size.
        /// </summary>
        void ClearEstimatedSize();

        /// <summary>
        /// Shows that the availability is being checked.
        /// </summary>
        void ShowCheckInfo();

        /// <summary>
        /// Hides the availability check notice.
        /// </summary>
        void HideCheckInfo();

        /// <summary>
        /// Shows a download notice.
        /// </summary>
        void ShowDownloadInfo(string message);

        /// <summary>
        /// Hides the download notice.
        /// </summary>
        void HideDownloadInfo();

        /// <summary>
        /// Shows that the network is not available.
        /// </summary>
        void ShowNetworkWarning();

        /// <summary>
        /// Hides the network warning.
        /// </summary>
        void HideNetworkWarning();

        /// <summary>
        /// Shows an error.
        /// </summary>
        void ShowError(string message);

        /// <summary>
        /// Hides the error.
        /// </summary>
        void HideError();
    }
}
