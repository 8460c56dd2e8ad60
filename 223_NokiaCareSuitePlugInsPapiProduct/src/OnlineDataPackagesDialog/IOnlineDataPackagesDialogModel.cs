namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.DataPackages;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// The product's data packages in the firmware repository, and their download.
    /// </summary>
    internal interface IOnlineDataPackagesDialogModel
    {
        IProduct Product { get; }

        string ProductType { get; set; }

        string SoftwareVersion { get; set; }

        void BeginGetDataPackages(Action<IEnumerable<DataPackageInfo>> callback, Action<Exception> errorCallback);

        void StartDataPackageDownload(DataPackageInfo dataPackage, out object dataPackageTrace);
    }
}
