/*
 * Declares the online dialog's view: a selection-change event, its package list, write-only
 * download and loading flags, and error display.
 */
using System;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog
{
    interface IOnlineDataPackagesDialogView
    {
        event EventHandler<System.EventArgs> DataPackageSelectionChanged;
        IDataPackageList DataPackages { get; }

        bool DownloadEnabled { set; }

        bool ShowLoadingProgress { set; }

        void AdjustInstalledDataPackagesView();
        void ShowError(Exception ex);        
    }
}
