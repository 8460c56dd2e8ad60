namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;
    using System.Collections.Generic;

    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// The Papi phone and the application state that the product code change presenter works with.
    /// </summary>
    internal interface IPapiProductCodeChangeModel : IActivatable
    {
        event EventHandler<PapiStateChangedEventArgs> PapiStateChanged;

        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        ProductCodeChange ProductCodeChange { get; set; }

        string CurrentProductCode { get; }

        string CurrentProductType { get; }

        string CurrentSoftwareVersion { get; }

        IApplicationNetworkMode ApplicationNetworkMode { get; }

        IDataPackagesPolicy DataPackagesPolicy { get; }

        ActionReport CreateReport(string previousProductCode, bool productCodeChangeSucceeded, Exception productCodeChangeError);

        IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths);

        IProduct GetProduct();

        void RestoreEvents();

        void SendReport(ActionReport report);

        void SupressEvents();

        bool ValidateDataPackageVersion(DataPackageInfo dataPackage);

        bool DataPackagesPolicyCanUseDuplicatedPath();
    }
}
