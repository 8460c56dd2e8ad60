/*
 * Reads a connected product's code and software version through the product API on a worker
 * thread, collects the software packages available for it, and reports the outcome through
 * ProductInfoReadCompleted. ReadAsync queues ReadProductInfo, which looks up the product by
 * connection id and lists local variant package files. When the application is online, it may also
 * add the newest package from the online service. The packages are sorted by software version and
 * each is classified against the device's version. The code, version, kept packages, status and
 * any COMException go to subscribers in one event.
 */
using System;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.ProductApi.Product;
using System.Collections.Generic;
using Nokia.ProductApi.ProductInformation;
using Nokia.CareSuite.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.MultiTools.Papi
{
    internal sealed class PapiProductInfoReader : IProductInfoReader
    {
        private readonly IMultiPapi multiPapi;
        private readonly NccdConnectionInternal connection;
        private readonly IThreadHelper threadHelper;
        private readonly IPapiDataPackage dataPackage;
        private IOnlineAccess onlineAccess;

        internal PapiProductInfoReader(
            IMultiPapi multiPapi,
            NccdConnectionInternal connection,
            IThreadHelper threadHelper,
            IPapiDataPackage dataPackage,
            IOnlineAccess onlineAccess)
        {
            this.multiPapi = multiPapi;
            this.connection = connection;
            this.threadHelper = threadHelper;
            this.dataPackage = dataPackage;
            this.onlineAccess = onlineAccess;
        }

        public event EventHandler<ProductInfoReadCompletedEventArgs> ProductInfoReadCompleted;

        public void ReadAsync()
        {
            // The work item's state argument goes unused. Because ReadProductInfo runs on the
            // thread the helper chooses, the completion event is raised there and not on the
            // caller's thread.
            threadHelper.QueueUserWorkItem(o => ReadProductInfo(null));
        }

        /// <summary>
        /// This explicit interface member throws NotSupportedException on every call.
        /// </summary>
        string IProductInfoReader.ReadImei()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds the expected local file path of the newest online variant package as the download
        /// path, then the product type folder, then the name the online service returns. Any
        /// exception from the lookup or path building is traced and becomes null, which
        /// GetAvailableSoftware treats as having no online package.
        /// </summary>
        private DataPackageDescription GetLatestSoftwareVersionsOnline(string productType, string productCode)
        {
            try
            {
                var latestSoftwareVersion = onlineAccess.GetLatestVariantPackageInfo(productCode);

                var productTypeFolder = Path.Combine(dataPackage.DownloadPath, productType);
                var variantPackageFileName = Path.Combine(productTypeFolder, latestSoftwareVersion);
                return new DataPackageDescription(variantPackageFileName);
            }
            catch (Exception exception)
            {
                Tracer<PapiProductInfoReader>.WriteError(exception);
                return null;
            }
        }

        private void ReadProductInfo(object state)
        {
            // These defaults are what gets reported if a COMException occurs before they are
            // assigned, with the status then replaced by Error.
            string productCode = string.Empty;
            string productSoftwareVersion = string.Empty;
            List<DataPackageDescription> dataPackages = new List<DataPackageDescription>();

            COMException exception = null;
            SoftwareStatus status = SoftwareStatus.NotAvailable;

            try
            {

                var product = multiPapi.GetProduct(connection.ConnectionId);
                var productInformation = (IProductDetectionInformation3)product.ProductInformation.ProductDetection.ProductDetectionInformation;
                productCode = productInformation.ProductCode;
      
                try
                {
                    productSoftwareVersion = productInformation.SwVersionParsed;
                }
                catch (ArgumentException e)
                {
                    Tracer<PapiProductInfoReader>.WriteWarning(e, "Unable to read parsed software version.");
                    productSoftwareVersion = productInformation.SwVersion;
                }

                dataPackages = GetAvailableSoftware(product, productCode);
                dataPackages = FilterSoftwareVersions(dataPackages, productSoftwareVersion, out status);

            }
            catch (COMException e)
            {
                Tracer<PapiProductInfoReader>.WriteWarning(e, "Error while reading product informations. TypeDesignator: " + connection.ProductType);

                status = SoftwareStatus.Error;
                exception = e;
            }

            // Copying the handler first keeps a subscriber that unsubscribes between the check and
            // the call from causing a null call. With no subscribers the result is discarded.
            var handler = ProductInfoReadCompleted;
            if (handler != null)
            {
                ProductInfoReadCompletedEventArgs eventArgs = new ProductInfoReadCompletedEventArgs(connection, new PapiProductInfo(productCode, productSoftwareVersion, dataPackages, status), exception);
                handler(this, eventArgs);
            }
        }

        private List<DataPackageDescription> FilterSoftwareVersions(List<DataPackageDescription> allSoftwareVersion, string productSoftwareVersion, out SoftwareStatus softwareStatus)
        {
            // Reverses the caller's list in place, so the loop walks it in the comparer's sort
            // order.
            allSoftwareVersion.Reverse();
            List<DataPackageDescription> validSoftwareVersion = new List<DataPackageDescription>();
            softwareStatus = SoftwareStatus.NotAvailable;

            var product = multiPapi.GetProduct(connection.ConnectionId);
            var productInformation = (IProductDetection3)product.ProductInformation.ProductDetection;


            string parsedDeviceSwVersion;

            try
            {
                parsedDeviceSwVersion = productInformation.ParseSwVersion(productSoftwareVersion);
            }
            catch (COMException)
            {
                softwareStatus = SoftwareStatus.NotAvailable;
                return allSoftwareVersion;
            }

            foreach (DataPackageDescription softwareVersion in allSoftwareVersion)
            {
                string parsedSoftwareVersion;
                try
                {
                    parsedSoftwareVersion = productInformation.ParseSwVersion(softwareVersion.ToString());
                }
                catch (COMException)
                {
                    // A package whose version can't be parsed is kept anyway and sets the status
                    // to NotAvailable.
                    validSoftwareVersion.Add(softwareVersion);
                    softwareStatus = SoftwareStatus.NotAvailable;
                    continue;
                }

                EnumSwVersionCompareResult result = productInformation.CompareVersions(parsedDeviceSwVersion, parsedSoftwareVersion);

                // The status is overwritten on every package, so only the last one processed
                // decides it. For input [C, B, A], the loop visits A, then B, then C, and C's
                // comparison sets the final status. Any other compare result drops the package and
                // leaves the status unchanged.
                switch (result)
                {
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultLessThan:
                        softwareStatus = SoftwareStatus.OutOfDate;
                        validSoftwareVersion.Add(softwareVersion);
                        break;
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultEqual:
                        softwareStatus = SoftwareStatus.UpToDate;
                        validSoftwareVersion.Add(softwareVersion);
                        break;
                    case EnumSwVersionCompareResult.EnumSwVersionCompareResultGreaterThan:
                        softwareStatus = SoftwareStatus.DowngradeAvailable;
                        validSoftwareVersion.Add(softwareVersion);
                        break;
                }
            }
            // Reversing again restores the order the caller passed in.
            validSoftwareVersion.Reverse();
            return validSoftwareVersion;
        }

        private List<DataPackageDescription> GetAvailableSoftware(IProduct product, string productCode)
        {
            List<DataPackageDescription> availableSoftware = new List<DataPackageDescription>();

            // Local package files are matched by the connection's product type together with the
            // detected product code.
            foreach (string vplFilePath in dataPackage.GetVplList(connection.ProductType, productCode))
            {
                availableSoftware.Add(new DataPackageDescription(vplFilePath));
            }

            if (onlineAccess.ApplicationNetworkMode.IsOnlineMode)
            {
                DataPackageDescription latestSoftware = GetLatestSoftwareVersionsOnline(connection.ProductType, productCode);
                
                if (latestSoftware != null)
                {
                    // The online package is added only when no local package compares equal to its
                    // version, which prevents duplicates.
                    var existingDataPackage = availableSoftware.Find(item =>
                        new PapiSoftwareVersionComparer(product).Compare(latestSoftware.SoftwareVersion, item.SoftwareVersion) == 0);
                    if (existingDataPackage == null)
                        availableSoftware.Add(latestSoftware);
                }
            }
            // The list is sorted with the product's version comparer and then reversed, so
            // FilterSoftwareVersions receives it in the opposite of the comparer's order.
            availableSoftware.Sort((item1, item2) => new PapiSoftwareVersionComparer(product).Compare(item1.SoftwareVersion, item2.SoftwareVersion));

            availableSoftware.Reverse();
            return availableSoftware;
        }
    }
}
