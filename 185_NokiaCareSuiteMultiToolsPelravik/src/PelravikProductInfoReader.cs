/*
 * Reads a phone's product code, type designator and software version over its normal-mode Pelravik
 * connection. It then lists matching local software packages, adds the latest online package when
 * the application is online, and rates the phone's version against the newest one. ReadAsync
 * queues ReadProductInfo on the supplied thread starter, which raises ProductInfoReadCompleted to
 * any subscribers with either the info or the caught exception. ReadImei is synchronous and
 * returns null on failure. The NCSD factory, version comparer and thread starter are delegates, so
 * the second constructor can substitute them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.Pelravik.Ncsd;
using Nokia.Packages.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    internal sealed class PelravikProductInfoReader : IProductInfoReader
    {
        /// <summary />
        private readonly IMultiPelravik multiPelravik;

        /// <summary />
        private readonly IPelravikDataPackage dataPackage;

        /// <summary />
        private readonly Wp8ConnectionInternal connection;

        /// <summary />
        private readonly CreatePelravikInformationDelegate pelravikInformationDelegate;

        /// <summary />
        private readonly CompareSoftwareVersionsDelegate softwareComparisionDelegate;

        /// <summary />
        private readonly StartThread startThread;

        /// <summary />
        private EventHandler<ProductInfoReadCompletedEventArgs> productInforeadCompleted;

        /// <summary>
        /// Used for the network mode and for the name of the latest online package.
        /// </summary>
        private IOnlineAccess onlineAccess;

        /// <summary />
        public PelravikProductInfoReader(IMultiPelravik multiPelravik, IPelravikDataPackage dataPackage, IConnection connection, IOnlineAccess onlineAccess)
            : this(
            multiPelravik,
            dataPackage,
            connection,
            PelravikNcsd.CreateInstance,
            SwVersionComparer.CompareVersions,
            ThreadPool.QueueUserWorkItem,
            onlineAccess
            )
        {
        }

        /// <summary />
        public PelravikProductInfoReader(
            IMultiPelravik multiPelravik,
            IPelravikDataPackage dataPackage,
            IConnection connection,
            CreatePelravikInformationDelegate pelravikInformationDelegate,
            CompareSoftwareVersionsDelegate softwareComparisionDelegate,
            StartThread startThread,
            IOnlineAccess onlineAccess)
        {
            this.multiPelravik = multiPelravik;
            this.dataPackage = dataPackage;
            // 'as' leaves the field null for any other IConnection type; ReadAsync and ReadImei
            // then do nothing.
            this.connection = connection as Wp8ConnectionInternal;
            this.pelravikInformationDelegate = pelravikInformationDelegate;
            this.softwareComparisionDelegate = softwareComparisionDelegate;
            this.startThread = startThread;
            this.onlineAccess = onlineAccess;
        }

        event EventHandler<ProductInfoReadCompletedEventArgs> IProductInfoReader.ProductInfoReadCompleted
        {
            // ReadProductInfo copies the handler into a local before invoking it, so a concurrent
            // remove cannot null it between check and call.
            add { this.productInforeadCompleted += value; }
            remove { this.productInforeadCompleted -= value; }
        }

        void IProductInfoReader.ReadAsync()
        {
            // With a null connection nothing runs and no completion event is raised.
            if (this.connection != null)
            {
                // Only Normal mode is read. In any other mode the call only traces, and no
                // completion event is raised.
                if (Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ProductOperatingModeConverter.MapProductIdentificationPidToMode(this.connection.ProductId) == Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ProductOperatingMode.Normal)
                {
                    Tracer<PelravikProductInfoReader>.WriteInformation(
                        "Reading phone info ID:{0} Name:{1} ProductType:{2} ProductId:{3}",
                        this.connection.ConnectionId,
                        this.connection.ConnectionName,
                        this.connection.ProductType,
                        this.connection.ProductId);

                    // ReadProductInfo ignores the null state argument.
                    this.startThread(this.ReadProductInfo, null);
                }
                else
                {
                    Tracer<PelravikProductInfoReader>.WriteInformation(
                        "Phone info not read - wrong mode ID:{0} Name:{1} ProductType:{2} ProductId:{3}",
                        this.connection.ConnectionId,
                        this.connection.ConnectionName,
                        this.connection.ProductType,
                        this.connection.ProductId);
                }
            }
        }

        string IProductInfoReader.ReadImei()
        {
            string result = null;
            var con = this.connection;
            // For this one product ID, compared ignoring case, and for a null connection, the
            // method returns null without opening a connection.
            if (con != null && !string.Equals(con.ProductId, "045E 04EC", StringComparison.OrdinalIgnoreCase))
            {
                // do not call UPD IMEI from brbox because of OSIP Plugin
                IPelravikNcsd ncsd = null;
                try
                {
                    // GetNcsdConnection returns null if no listed Fuse connection is in Normal
                    // mode. Any failure in creation, initialization or reading is traced as a
                    // warning and leaves the result null.
                    ncsd = this.pelravikInformationDelegate(this.multiPelravik.GetNcsdConnection(con));
                    ncsd.Initialize();
                    result = ncsd.ReadImei();
                }
                catch (Exception ex)
                {
                    Tracer<PelravikProductInfoReader>.WriteWarning(ex);
                }
                finally
                {
                    // Release runs whether or not the read succeeded, but only if the factory
                    // returned an instance.
                    if (ncsd != null)
                    {
                        ncsd.Release();
                    }
                }
            }

            return result;
        }

        /// <summary />
        private void ReadProductInfo(object state)
        {
            Exception exception = null;
            IProductInfo productInfo = null;
            IPelravikNcsd ncsd = null;
            try
            {
                // The three reads share one initialized instance. The first exception skips the
                // rest and leaves productInfo null.
                ncsd = this.pelravikInformationDelegate(this.multiPelravik.GetNcsdConnection(this.connection));
                ncsd.Initialize();
                string productCode = ncsd.ReadProductCode();
                string typeDesignator = ncsd.ReadTypeDesignator();
                string swVersion = ncsd.ReadSwVersion();

                // The type designator is passed as the productType argument.
                var availableSoftware = GetAvailableSoftware(productCode, typeDesignator);
                var status = GetSoftwareStatus(swVersion, availableSoftware);

                productInfo = new PelravikProductInfo(productCode, swVersion, status, availableSoftware);
            }
            catch (Exception ex)
            {
                Tracer<PelravikProductInfoReader>.WriteWarning(ex);
                exception = ex;
            }
            finally
            {
                if (ncsd != null)
                {
                    ncsd.Release();
                }

                var handler = this.productInforeadCompleted;
                if (handler != null)
                {
                    // Exactly one of productInfo and exception is non-null. The event is raised on
                    // the worker thread.
                    handler(this, new ProductInfoReadCompletedEventArgs(this.connection, productInfo, exception));
                }
            }
        }

        /// <summary />
        private List<DataPackageDescription> GetAvailableSoftware(string productCode, string productType)
        {
            List<DataPackageDescription> availableSoftware = new List<DataPackageDescription>();
            // GetVplList takes the type designator first and the product code second.
            foreach (var path in this.dataPackage.GetVplList(productType, productCode))
            {
                availableSoftware.Add(new DataPackageDescription(path));
            }

            if (onlineAccess.ApplicationNetworkMode.IsOnlineMode)
            {
                var packageInfo = this.GetLatestSoftwareVersionsOnline(productCode, productType);
                // The online package is added only if no local entry compares equal by ToString().
                // A comparer exception counts as equal, so the online package is then left out.
                if (packageInfo != null &&
                    availableSoftware.Find(item => SoftwareCompare(packageInfo.ToString(), item.ToString()) == 0) == null)
                {
                    availableSoftware.Add(packageInfo);
                }
            }

            // Sorting ascending and then reversing puts the newest version at index 0, which
            // GetSoftwareStatus relies on. For example, 1.0, 3.0, 2.0 becomes 3.0, 2.0, 1.0.
            availableSoftware.Sort((item1, item2) => this.SoftwareCompare(item1.SoftwareVersion, item2.SoftwareVersion));
            availableSoftware.Reverse();
            return availableSoftware;
        }

        private DataPackageDescription GetLatestSoftwareVersionsOnline(string productCode, string typeDesignator)
        {
            try
            {
                var latestSoftware = onlineAccess.GetLatestVariantPackageInfo(productCode);
                // The path is download path, then type designator folder, then the name returned
                // by the service. No file check is made here. Any failure is traced and gives
                // null.
                return new DataPackageDescription(Path.Combine(Path.Combine(dataPackage.DownloadPath, typeDesignator), latestSoftware));
            }
            catch (Exception ex)
            {
                Tracer<PelravikProductInfoReader>.WriteError(ex);
                return null;
            }
        }

        private SoftwareStatus GetSoftwareStatus(string productSoftware, IList<DataPackageDescription> availableSoftware)
        {
            if (availableSoftware.Count == 0)
            {
                // With no packages known, the phone's version cannot be rated.
                return SoftwareStatus.NotApplicable;
            }

            SwVersionComparisonResult result;

            try
            {
                // Compares the phone's version with the newest package. For example, phone 2.0
                // against newest 3.0 gives Lower, which maps to OutOfDate. A phone newer than
                // every package maps to NotApplicable.
                result = this.softwareComparisionDelegate(productSoftware, availableSoftware[0].SoftwareVersion);
            }
            catch (Exception)
            {
                return SoftwareStatus.NotAvailable;
            }

            switch (result)
            {
                case SwVersionComparisonResult.Higher:
                    return SoftwareStatus.NotApplicable;
                case SwVersionComparisonResult.Lower:
                    return SoftwareStatus.OutOfDate;
                case SwVersionComparisonResult.Equal:
                    return SoftwareStatus.UpToDate;
                case SwVersionComparisonResult.Unknown:
                    return SoftwareStatus.NotAvailable;
                default:
                    return SoftwareStatus.NotAvailable;
            }
        }

        /// <summary>
        /// Turns the comparer result into a Comparison value: Higher gives 1 and Lower gives -1.
        /// Unknown and comparer exceptions give 0, so they sort as equal.
        /// </summary>
        private int SoftwareCompare(string software1, string software2)
        {
            SwVersionComparisonResult result;

            try
            {
                result = this.softwareComparisionDelegate(software1, software2);
            }
            catch (Exception)
            {
                return 0;
            }

            switch (result)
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
