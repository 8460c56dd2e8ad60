using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.Sirrah.Info;
using Nokia.CareSuite.Diagnostics;
using Nokia.Packages.VariantPackage.DataPackage20;
using System.Threading;

// ReSharper disable once CheckNamespace
namespace Nokia.CareSuite.MultiTools.Sirrah
{
    /// <summary>
    /// Used to read the sirrah phne information.
    /// </summary>
    internal class SirrahProductInfoReader : IProductInfoReader
    {
        #region Private Data Members

        private readonly IMultiSirrah multiSirrah;
        private readonly MaukkaConnectionInternal connection;
        private readonly IOnlineAccess onlineAccess;
        private readonly CompareSoftwareVersionsDelegate softwareComparisionDelegate;
        private readonly CreateSirrahInfoIsiInformationDelegate createSirrahInfoIsiInformationDelegate;
        private readonly StartThread startThread;
        private readonly ISirrahDataPackage dataPackage;

        #endregion

        #region Event definitions

        /// <summary>
        /// Occurs when product info has been fetched.
        /// </summary>
        public event EventHandler<ProductInfoReadCompletedEventArgs> ProductInfoReadCompleted;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SirrahProductInfoReader class.
        /// </summary>
        /// <param name="multiSirrah">interface for multi connection.</param>
        /// <param name="dataPackage">Used to access the data package.</param>
        /// <param name="connection">An IConnection instance for reading the product info.</param>
        /// <param name="onlineAccess">IOnlineAccess instance.</param>
        public SirrahProductInfoReader(IMultiSirrah multiSirrah, ISirrahDataPackage dataPackage, IConnection connection, IOnlineAccess onlineAccess)
            : this(multiSirrah, dataPackage, connection, SwVersionComparer.CompareVersions, SirrahInfo.CreateInstance, onlineAccess, ThreadPool.QueueUserWorkItem)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SirrahProductInfoReader class.
        /// </summary>
        /// <param name="multiSirrah">interface for multi connection.</param>
        /// <param name="dataPackage">Used to access the data package.</param>
        /// <param name="connection">An IConnection instance for reading the product info.</param>
        /// <param name="softwareComparisionDelegate">Delegate for comparing the different software.</param>
        /// <param name="createSirrahInfoIsiInformationDelegate">Delegate for Creation of <see cref="ISirrahInfoIsi"></see>instance.</param>
        /// <param name="onlineAccess">IOnlineAccess instance.</param>
        /// <param name="startThread">Delegate for creating and starting new threads.</param>
        private SirrahProductInfoReader(IMultiSirrah multiSirrah, 
                                        ISirrahDataPackage dataPackage, 
                                        IConnection connection, 
                                        CompareSoftwareVersionsDelegate softwareComparisionDelegate, 
                                        CreateSirrahInfoIsiInformationDelegate createSirrahInfoIsiInformationDelegate, 
                                        IOnlineAccess onlineAccess, 
                                        StartThread startThread)
        {
            this.multiSirrah = multiSirrah;
            this.dataPackage = dataPackage;
            // The cast yields null for any connection that is not a MaukkaConnectionInternal, and
            // ReadAsync then does nothing.
            this.connection = connection as MaukkaConnectionInternal;
            this.onlineAccess = onlineAccess;
            this.startThread = startThread;
            this.softwareComparisionDelegate = softwareComparisionDelegate;
            this.createSirrahInfoIsiInformationDelegate = createSirrahInfoIsiInformationDelegate;
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Starts reading the production info asynchronously.
        /// </summary>
        public void ReadAsync()
        {
            // Without a usable connection no read starts and ProductInfoReadCompleted is never
            // raised.
            if (connection == null)
            { 
                return;
            }

            // Port ids ending in "&1" and "&0" mark the two interfaces; a read starts only when
            // both are present, otherwise the call returns silently without raising the event.
            var isFbusConnected = connection.FuseConnectionInternalList.Exists(x => x.PortId.EndsWith("&1"));
            var isFlashConnected = connection.FuseConnectionInternalList.Exists(x => x.PortId.EndsWith("&0"));

            if (isFbusConnected)
            {
                if (!isFlashConnected)
                {
                    return;
                }

                Tracer<SirrahProductInfoReader>.WriteInformation("Reading phone info ID:{0} Name:{1} ProductType:{2} ProductId:{3}",
                    connection.ConnectionId, connection.ConnectionName, connection.ProductType, connection.ProductIdentified);

                // Runs on a pool thread, so ProductInfoReadCompleted is raised on that thread
                // rather than the caller's.
                startThread(ReadProductInfo, null);
            }
        }

        /// <summary>
        /// Reading the IMEI synchronously is not supported by this reader.
        /// </summary>
        /// <returns>Never returns.</returns>
        public string ReadImei()
        {
            // Callers must use ReadAsync and the completion event instead.
            throw new NotSupportedException();
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Reads the product info produces for a product.
        /// </summary>
        /// <param name="state">Not used.</param>
        private void ReadProductInfo(object state)
        {
            // Exactly one of prodInfo and exception ends up set; both travel to subscribers in the
            // event args.
            Exception exception = null;
            IProductInfo prodInfo = null;

            try
            {
                var sirrahInfoIsi = createSirrahInfoIsiInformationDelegate(multiSirrah.GetIsiConnection(connection));

                sirrahInfoIsi.Initialize();

                string productCode = sirrahInfoIsi.ReadProductCode();
                string typeDesignator = sirrahInfoIsi.ReadTypeDesignator();
                string productSoftware = sirrahInfoIsi.ReadParsedSwVersion();

                // Type designator and product code select the package list; the result is ordered
                // newest first.
                List<DataPackageDescription> availableSoftware = GetAvailableSoftware(productCode, typeDesignator);

                SoftwareStatus softwareStatus = GetSoftwareStatus(productSoftware, availableSoftware);
                prodInfo = new SirrahProductInfo(productCode, productSoftware, softwareStatus, availableSoftware);

            }
            catch (Exception ex)
            {
                Tracer<SirrahProductInfoReader>.WriteWarning(ex);
                exception = ex;
            }
            finally
            {
                // Raised in finally so subscribers always hear back, on success or failure; the
                // local copy keeps a concurrent unsubscribe from nulling the handler between check
                // and call.
                EventHandler<ProductInfoReadCompletedEventArgs> handler = ProductInfoReadCompleted;
                if (handler != null)
                {
                    var args = new ProductInfoReadCompletedEventArgs(connection, prodInfo, exception);
                    handler(this, args);
                }
            }
        }
        
        /// <summary>
        /// Gets all available software for the product
        /// </summary>
        /// <param name="productCode">product code of the phone</param>
        /// <param name="productType">product type of the phone</param>
        /// <returns>Gets the available software for the product.</returns>
        private List<DataPackageDescription> GetAvailableSoftware(string productCode, string productType)
        {
            var availableSoftware = new List<DataPackageDescription>();

            foreach (string vplPath in this.dataPackage.GetVplList(productType, productCode))
            {
                availableSoftware.Add(new DataPackageDescription(vplPath));
            }

            if (this.onlineAccess.ApplicationNetworkMode.IsOnlineMode)
            {
                DataPackageDescription latestSoftware = this.GetLatestSoftwareVersionsOnline(productCode, productType);
                // The online package is added only when no local package already compares equal,
                // so the same version is not listed twice.
                if (latestSoftware != null && availableSoftware.Find(item => SoftwareCompare(latestSoftware.ToString(), item.ToString()) == 0) == null)
                {
                    availableSoftware.Add(latestSoftware);
                }
            }

            // The sort gives oldest first by version, and Reverse makes index 0 the newest, which
            // GetSoftwareStatus relies on.
            availableSoftware.Sort((item1, item2) => this.SoftwareCompare(item1.SoftwareVersion, item2.SoftwareVersion));
            availableSoftware.Reverse();

            return availableSoftware;
        }

        /// <summary>
        /// Returns null on any failure, such as no server answer, so an offline or failing lookup
        /// just leaves the local list as it is. The path is DownloadPath, then type designator,
        /// then the package name from the server.
        /// </summary>
        private DataPackageDescription GetLatestSoftwareVersionsOnline(string productCode, string typeDesignator)
        {
            try
            {
                string latestVariantPackage = this.onlineAccess.GetLatestVariantPackageInfo(productCode);
                return new DataPackageDescription(System.IO.Path.Combine(System.IO.Path.Combine(this.dataPackage.DownloadPath, typeDesignator), latestVariantPackage));
            }
            catch (Exception ex)
            {
                Tracer<SirrahProductInfoReader>.WriteError(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets the software status.
        /// </summary>
        /// <param name="productSoftware">Software version of the product.</param>
        /// <param name="availableSoftware">Software version available in the data package.</param>
        /// <returns>Software status</returns>
        private SoftwareStatus GetSoftwareStatus(string productSoftware, IList<DataPackageDescription> availableSoftware)
        {
            // An empty list means neither local nor online packages exist for this product.
            if (availableSoftware.Count == 0)
            {
                return SoftwareStatus.NotAvailable;
            }

            SwVersionComparisonResult comparisionResult;

            const SoftwareStatus softwareStatus = SoftwareStatus.Error;

            try
            {
                // Only the newest package is compared against the phone's version.
                comparisionResult = softwareComparisionDelegate(productSoftware, availableSoftware[0].SoftwareVersion);
            }
            catch (Exception)
            {
                // A comparer that throws counts as NotOk rather than failing the whole read.
                return softwareStatus;
            }

            switch (comparisionResult)
            {
                // The phone being newer than the newest package means a downgrade; older means an
                // upgrade.
                case SwVersionComparisonResult.Higher:
                    return SoftwareStatus.DowngradeAvailable;
                case SwVersionComparisonResult.Lower:
                    return SoftwareStatus.OutOfDate;
                case SwVersionComparisonResult.Equal:
                    return SoftwareStatus.UpToDate;
                case SwVersionComparisonResult.Unknown:
                    return SoftwareStatus.Error;
                default:
                    return SoftwareStatus.NotAvailable;
            }
        }

        /// <summary>
        /// Compare two software version string.
        /// </summary>
        /// <param name="software1">The first software to compare.</param>
        /// <param name="software2">The second software to compare.</param>
        /// <returns>The comparison result.</returns>
        private int SoftwareCompare(string software1, string software2)
        {
            // Maps the comparer onto sort order: 1 when the first version is newer, -1 when older,
            // and 0 for equal, error, unknown results or a throwing comparer. Treating errors as
            // equal keeps the sort from failing, but can place unparsable versions anywhere.
            int compareResult = 0;
            SwVersionComparisonResult comparisonResult;

            try
            {
                comparisonResult = softwareComparisionDelegate(software1, software2);
            }
            catch (Exception)
            {
                return compareResult;
            }

            switch (comparisonResult)
            {
                case SwVersionComparisonResult.Higher:
                    return 1;
                case SwVersionComparisonResult.Lower:
                    return -1;
                default:
                    return compareResult;
            }
        }

        #endregion
    }
}
