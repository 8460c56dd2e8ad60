namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    using System;
    using System.ComponentModel;

    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.Reporting.FiReReporting;

    /// <summary>
    /// Refurbish dialog model. Events may be raised on worker threads.
    /// </summary>
    internal interface IRefurbishDialogModel
    {
        /// <summary>
        /// Refurbish progress changed event.
        /// </summary>
        event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;

        /// <summary>
        /// Refurbish completed event.
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;

        /// <summary>
        /// Requesting action event.
        /// </summary>
        event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;

        /// <summary>
        /// Raised when the data package download process completes. 
        /// </summary>
        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        /// <summary>
        /// Raised when the data package download progress changes.
        /// </summary>
        event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Raised when the refurbish logger reports a warning; the presenter shows its message to
        /// the user.
        /// </summary>
        event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// Fill in the report data.
        /// </summary>
        /// <param name="reportData">The report data to fill in.</param>
        void FillInReportData(ReportData reportData);

        /// <summary>
        /// Refurbishes asynchronously.
        /// </summary>
        /// <param name="userState">User defined object.</param>
        void RefurbishAsync(object userState);

        /// <summary>
        /// Starts the data package download process asynchronously.
        /// </summary>
        void DownloadDataPackageAsync();

        /// <summary>
        /// Cancels the data package download process.
        /// </summary>
        /// <param name="continueDownload">
        /// when true means, reconnect the device and download again, false means cancel the process at this step only 
        /// </param>
        void CancelDataPackageDownload(bool continueDownload);

        /// <summary>
        /// Sends the fi re report async.
        /// </summary>
        /// <param name="report">The report.</param>
        void SendFiReReportAsync(FiReReport report);

        /// <summary>
        /// Determines whether the device is connected.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the device is connected; otherwise, <c>false</c>.
        /// </returns>
        bool IsDeviceConnected();

        /// <summary>
        /// Null when the battery level cannot be read; false when it is too low.
        /// </summary>
        bool? IsBatteryLevelEnough();
    }
}
