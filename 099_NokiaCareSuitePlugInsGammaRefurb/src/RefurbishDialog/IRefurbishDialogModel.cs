namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    using System;
    using System.ComponentModel;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.Reporting.FiReReporting;

    /// <summary>
    /// Refurbish dialog model: downloads the data package, then flashes it. Events may be raised
    /// on worker threads.
    /// </summary>
    internal interface IRefurbishDialogModel
    {
        event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;

        event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;

        event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;

        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        void FillInReportData(ReportData reportData);

        void RefurbishAsync(object userState);

        void DownloadDataPackageAsync();

        /// <summary>
        /// Cancels the data package download; with continueDownload the download itself goes on.
        /// </summary>
        void CancelDataPackageDownload(bool continueDownload);

        void SendFiReReportAsync(FiReReport report);

        bool IsDeviceConnected();

        /// <summary>
        /// Null when the battery level cannot be read; false when it is too low.
        /// </summary>
        bool? IsBatteryLevelEnough();
    }
}
