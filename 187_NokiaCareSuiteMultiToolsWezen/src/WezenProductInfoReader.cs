/*
 * Reads the IMEI, and on a background thread the product code, type designator and software
 * version, of a Wezen phone, and lists the data packages that are available for it locally and,
 * in online mode, the latest one on the server; the software status comes from comparing the
 * phone's software version with the newest available one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.Wezen;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    internal sealed class WezenProductInfoReader : IProductInfoReader
    {
        private readonly IMultiWezen multiWezen;
        private readonly IConnection connection;
        private readonly IWezenDataPackage dataPackage;
        private readonly IOnlineAccess onlineAccess;
        private readonly IWezenFactory wezenFactory;
        private readonly CompareSoftwareVersionsDelegate softwareComparisionDelegate;
        private readonly StartThread startThread;

        public WezenProductInfoReader(IMultiWezen multiWezen, IConnection connection)
            : this(multiWezen, connection, null, null)
        {
        }

        public WezenProductInfoReader(IMultiWezen multiWezen, IConnection connection, IWezenDataPackage dataPackage, IOnlineAccess onlineAccess)
            : this(multiWezen, connection, dataPackage, onlineAccess, new WezenFactory(), SwVersionComparer.CompareVersions, ThreadPool.QueueUserWorkItem)
        {
        }

        internal WezenProductInfoReader(
            IMultiWezen multiWezen,
            IConnection connection,
            IWezenDataPackage dataPackage,
            IOnlineAccess onlineAccess,
            IWezenFactory wezenFactory,
            CompareSoftwareVersionsDelegate softwareComparisionDelegate,
            StartThread startThread)
        {
            this.multiWezen = multiWezen;
            this.connection = connection;
            this.dataPackage = dataPackage;
            this.onlineAccess = onlineAccess;
            this.wezenFactory = wezenFactory;
            this.softwareComparisionDelegate = softwareComparisionDelegate;
            this.startThread = startThread;
        }

        public event EventHandler<ProductInfoReadCompletedEventArgs> ProductInfoReadCompleted;

        public void ReadAsync()
        {
            Tracer<WezenProductInfoReader>.WriteInformation(
                "Reading phone info ID:{0} Name:{1}", this.connection.ConnectionId, this.connection.ConnectionName);
            this.startThread(this.ReadProductInfo, null);
        }

        public string ReadImei()
        {
            IWezenInformation information = null;
            try
            {
                information = this.wezenFactory.CreateInformation(this.multiWezen.GetConnection(this.connection.ConnectionId));
                ((IInitializable)information).Initialize();
                return information.GetImei();
            }
            catch (Exception ex)
            {
                Tracer<WezenProductInfoReader>.WriteWarning(ex);
                return null;
            }
            finally
            {
                if (information != null)
                {
                    ((IReleasable)information).Release();
                }
            }
        }

        private void ReadProductInfo(object state)
        {
            Exception exception = null;
            IProductInfo productInfo = null;
            IWezenInformation information = null;
            try
            {
                information = this.wezenFactory.CreateInformation(this.multiWezen.GetConnection(this.connection.ConnectionId));
                ((IInitializable)information).Initialize();
                string productCode = information.GetProductCode();
                string typeDesignator = information.GetTypeDesignator();
                string swVersion = information.GetSwVersion();
                var availableSoftware = this.GetAvailableSoftware(productCode, typeDesignator);
                var status = this.GetSoftwareStatus(swVersion, availableSoftware);
                productInfo = new WezenProductInfo(productCode, swVersion, status, availableSoftware);
            }
            catch (Exception ex)
            {
                Tracer<WezenProductInfoReader>.WriteWarning(ex);
                exception = ex;
            }
            finally
            {
                if (information != null)
                {
                    ((IReleasable)information).Release();
                }

                var handler = this.ProductInfoReadCompleted;
                if (handler != null)
                {
                    handler(this, new ProductInfoReadCompletedEventArgs(this.connection, productInfo, exception));
                }
            }
        }

        private List<DataPackageDescription> GetAvailableSoftware(string productCode, string productType)
        {
            var availableSoftware = new List<DataPackageDescription>();
            foreach (var path in this.dataPackage.GetVplList(productType, productCode))
            {
                availableSoftware.Add(new DataPackageDescription(path));
            }

            if (this.onlineAccess.ApplicationNetworkMode.IsOnlineMode)
            {
                var packageInfo = this.GetLatestSoftwareVersionOnline(productCode, productType);
                if (packageInfo != null &&
                    availableSoftware.Find(item => this.SoftwareCompare(packageInfo.ToString(), item.ToString()) == 0) == null)
                {
                    availableSoftware.Add(packageInfo);
                }
            }

            availableSoftware.Sort((item1, item2) => this.SoftwareCompare(item1.SoftwareVersion, item2.SoftwareVersion));
            availableSoftware.Reverse();
            return availableSoftware;
        }

        private DataPackageDescription GetLatestSoftwareVersionOnline(string productCode, string typeDesignator)
        {
            try
            {
                var latestSoftware = this.onlineAccess.GetLatestVariantPackageInfo(productCode);
                return new DataPackageDescription(Path.Combine(Path.Combine(this.dataPackage.DownloadPath, typeDesignator), latestSoftware));
            }
            catch (Exception ex)
            {
                Tracer<WezenProductInfoReader>.WriteError(ex);
                return null;
            }
        }

        private SoftwareStatus GetSoftwareStatus(string productSoftware, IList<DataPackageDescription> availableSoftware)
        {
            if (availableSoftware.Count == 0)
            {
                return SoftwareStatus.NotAvailable;
            }

            switch (this.softwareComparisionDelegate(productSoftware, availableSoftware[0].SoftwareVersion))
            {
                case SwVersionComparisonResult.Lower:
                    return SoftwareStatus.OutOfDate;
                case SwVersionComparisonResult.Equal:
                    return SoftwareStatus.UpToDate;
                case SwVersionComparisonResult.Higher:
                    return SoftwareStatus.NotApplicable;
                default:
                    return SoftwareStatus.NotAvailable;
            }
        }

        private int SoftwareCompare(string software1, string software2)
        {
            switch (this.softwareComparisionDelegate(software1, software2))
            {
                case SwVersionComparisonResult.Higher:
                    return 1;
                case SwVersionComparisonResult.Lower:
                    return -1;
                default:
                    return 0;
            }
        }
    }
}
