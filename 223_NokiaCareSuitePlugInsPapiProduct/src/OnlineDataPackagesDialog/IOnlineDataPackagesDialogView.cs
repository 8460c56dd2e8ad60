namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.OnlineDataPackagesDialog
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;

    /// <summary>
    /// The dialog that lists the product's data packages in the firmware repository.
    /// </summary>
    internal interface IOnlineDataPackagesDialogView
    {
        event EventHandler<EventArgs> DataPackageSelectionChanged;

        IDataPackageList DataPackages { get; }

        bool DownloadEnabled { set; }

        bool ShowLoadingProgress { set; }

        Exception Error { get; set; }

        void AdjustDataPackagesView();

        void CloseView();
    }
}
