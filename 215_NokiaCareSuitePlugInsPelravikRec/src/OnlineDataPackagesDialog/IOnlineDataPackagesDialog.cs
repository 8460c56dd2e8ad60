using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.OnlineDataPackagesDialog
{
    /// <summary>
    /// The online data packages dialog's model: the repository's packages of the product and their
    /// download.
    /// </summary>
    internal interface IOnlineDataPackagesDialogModel
    {
        void BeginGetDataPackages(Action<IEnumerable<SoftwareVersionItem>> callback, Action<Exception> errorCallback);

        void StartDataPackageDownload(SoftwareVersionItem dataPackage, out object dataPackageTrace);
    }

    /// <summary>
    /// The online data packages dialog's view, as its presenter drives it.
    /// </summary>
    internal interface IOnlineDataPackagesDialogView
    {
        event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        IDataPackageList DataPackages { get; }

        bool DownloadEnabled { set; }

        bool ShowLoadingProgress { set; }

        void AdjustInstalledDataPackagesView();

        void ShowError(Exception ex);
    }
}
