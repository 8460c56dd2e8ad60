/*
 * What the Sirrah refurbish dialog presenter needs from the dialog model.
 */
using System;
using System.ComponentModel;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    internal interface IRefurbishDialogModel
    {
        event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;

        event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;

        event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;

        event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        void FillInReportData(ReportData reportData);

        void RefurbishAsync(object userState);

        void DownloadDataPackageAsync();

        void CancelDataPackageDownload(bool continueDownload);

        void SendFiReReportAsync(FiReReport report);

        bool IsDeviceConnected();

        bool? IsBatteryLevelEnough();
    }
}
