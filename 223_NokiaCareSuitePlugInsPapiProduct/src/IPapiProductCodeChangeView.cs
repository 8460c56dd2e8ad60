namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;

    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// The product code change view as its presenter drives it.
    /// </summary>
    internal interface IPapiProductCodeChangeView
    {
        event EventHandler<EventArgs> DataPackageSelectionChanged;

        event EventHandler<EventArgs> AutomaticUpdateChanged;

        bool AutomaticUpdate { get; set; }

        string CurrentSoftwareVersion { set; }

        string CurrentProductCode { set; }

        bool FindOnlineEnabled { set; }

        IProductCodeChangeDialogView ProductCodeChangeDialogView { get; }

        IDataPackageList InstalledDataPackages { get; }

        bool StartEnabled { set; }

        bool UpdateEnabled { set; }

        void AdjustInstalledDataPackagesView();

        void ClearInstalledDataPackagesFilters();

        void ShowDataPackageWarning(string message);

        void ShowOnlineDatapackagesDialog(string productType, string softwareVersion, IDataPackageDownload dataPackageDownload, IFiReManager fiReManager, IProduct product);

        void ShowProductCodeChangeResult(string message, bool succeeded, Exception error);

        void ShowWarningDialog(string warningMessage);
    }
}
