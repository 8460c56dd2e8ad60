using System;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog
{
    /// <summary>
    /// The model of the software reset dialog.
    /// </summary>
    internal interface ISoftwareResetDialogModel
    {
        /// <summary>
        /// Event raised when the progress related data are changed.
        /// </summary>
        event EventHandler<EventArgs.ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Event raised when the user interaction is requested.
        /// </summary>
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Event raised when a new chunk of data has been downloaded.
        /// </summary>
        event EventHandler<DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Event raised when download data package has been completed.
        /// </summary>
        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        /// <summary>
        /// Event raised when software reset process has been completed.
        /// </summary>
        event EventHandler<SoftwareResetCompletedEventArgs> SoftwareResetCompleted;

        /// <summary>
        /// Initiates download of the data package.
        /// </summary>
        void DownloadDataPackageAsync();

        /// <summary>
        /// Initiates software reset process.
        /// </summary>
        void SoftwareResetAsync();

        /// <summary>
        /// Cancels software reset process.
        /// </summary>
        void CancelSoftwareReset(bool continueDownload);

        /// <summary>
        /// Returns status of battery.
        /// </summary>
        /// <returns>Status is ture if Battery level is enough, false otherwise.</returns>
        bool IsBatteryLevelEnough();

        /// <summary>
        /// Returns status of charger.
        /// </summary>
        /// <returns>Status is ture if Charger is connected, false othrerwise.</returns>
        bool IsChargerConnected();
    }
}
