using System;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
    internal interface IRefurbishDialogModel
    {
        event EventHandler<EventArgs.ProgressChangedEventArgs> ProgressChanged;

        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        event EventHandler<DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        event EventHandler<RefurbishCompletedEventArgs> RefurbishCompleted;

        event EventHandler<RefurbishWarningEventArgs> RefurbishLogWarningAppeared;

        void DownloadDataPackageAsync();

        void RefurbishAsync();

        void CancelRefurbish(bool continueDownload);

        bool IsDeviceConnected();

        bool IsChargerConnected();

        bool? IsBatteryLevelEnough();
    }
}
