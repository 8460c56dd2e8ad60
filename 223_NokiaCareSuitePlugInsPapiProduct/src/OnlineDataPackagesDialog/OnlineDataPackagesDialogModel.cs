/*
 * Backs the online data packages dialog. It fetches the online package list for one product type
 * through OnlineDataPackageAccessor and starts the download of a chosen package through
 * IDataPackageDownload. The presenter reads its product type and software version to filter that
 * list, and Product feeds the comparers. Fetching follows a Begin/End pattern and reports back
 * through callbacks supplied by the caller.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Generic;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.OnlineDataPackagesDialog
{
    public class OnlineDataPackagesDialogModel : IOnlineDataPackagesDialogModel
    {
        // Fields.
        private readonly OnlineDataPackageAccessor onlineDataPackageAccessor;
        private readonly IDataPackageDownload dataPackageDownload;

        // Constructors.
        public OnlineDataPackagesDialogModel(string productType,
            string softwareVersion,
            IDataPackageDownload dataPackageDownload,
            IFiReManager fiReManager,
            IProduct product)
            : this(productType, softwareVersion, dataPackageDownload, new OnlineDataPackageAccessor(fiReManager), product)
        {
        }

        internal OnlineDataPackagesDialogModel(string productType,
            string softwareVersion,
            IDataPackageDownload dataPackageDownload,
            OnlineDataPackageAccessor onlineDataPackageAccessor,
            IProduct product)
        {
            ProductType = productType;
            SoftwareVersion = softwareVersion;
            this.onlineDataPackageAccessor = onlineDataPackageAccessor;
            this.dataPackageDownload = dataPackageDownload;
            Product = product;
        }

        // Properties.
        public IProduct Product { get; private set; }
        public string ProductType { get; set; }
        public string SoftwareVersion { get; set; }
      
        // Methods.
        public void BeginGetDataPackages(Action<IEnumerable<DataPackageInfo>> callback,
            Action<Exception> errorCallback)
        {
            // EndGetDataPackages is called inside the completion callback. Its exceptions, and any
            // exception thrown by callback itself, go to errorCallback and are dropped when
            // errorCallback is null. The state argument is null.
            this.onlineDataPackageAccessor.BeginGetDataPackages(this.ProductType,
                (result) =>
                {
                    try
                    {
                        IEnumerable<DataPackageInfo> dataPackages = this.onlineDataPackageAccessor.EndGetDataPackages(result);

                        if (callback != null)
                            callback(dataPackages);
                    }
                    catch (Exception error)
                    {
                        if (errorCallback != null)
                            errorCallback(error);
                    }
                }, null);
        }

        public void StartDataPackageDownload(DataPackageInfo dataPackage, out object dataPackageTrace)
        {
            // A null package raises ArgumentNullException before anything is started.
            if (dataPackage == null)
                throw new ArgumentNullException("dataPackage");

            // The download request is a new DataPackageInfo carrying only product type, product
            // code, software version and variant version, with empty strings in the two remaining
            // text fields and availability set to Available.
            DataPackageInfo dataPackageInfo = new DataPackageInfo(dataPackage.ProductType, dataPackage.ProductCode,
                dataPackage.SoftwareVersion, dataPackage.VariantVersion, string.Empty, string.Empty,
                DataPackageOnlineAvailability.Available);

            // The trace comes from this copy, not from the caller's package, and is assigned
            // before the download call.
            dataPackageTrace = dataPackageInfo.GetDataPackageTrace();

            this.dataPackageDownload.DownloadVariantPackageAsync(dataPackageInfo);
        }
    }
}
