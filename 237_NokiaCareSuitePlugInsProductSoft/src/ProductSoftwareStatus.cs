/*
 * Works out whether the connected device's software version is newer than, equal to or older than
 * the version in the current data package, and raises SoftwareStatusChanged whenever the resulting
 * status changes. A change of data package only re-runs the comparison against the cached device
 * version. A connection change or update re-reads the device version on the device operation
 * scheduler, then compares on the scheduler from the factory. The cached productSoftwareVersion
 * field is the state shared by these two paths, and the constructor subscribes to all three events
 * before doing a first update.
 */
namespace Nokia.CareSuite.PlugIns.ProductSoftwareStatus
{
    using System;
    using System.ComponentModel.Composition;
    using System.Threading.Tasks;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
    using Nokia.CareSuite.PlugIns.ProductInformation;

    /// <summary>
    /// Gets a product's software status.
    /// </summary>
    [Export(typeof(IProductSoftwareStatus))]
    public sealed class ProductSoftwareStatus : IProductSoftwareStatus
    {
        private readonly IDataPackage dataPackage;
        private readonly IProductInformation productInformation;
        private readonly ISelectedConnection selectedConnection;
        private readonly IDeviceOperationScheduler deviceOperationScheduler;
        /// <summary>
        /// Supplies the scheduler for the comparison that follows a device read; the public
        /// constructor passes TaskScheduler.Default.
        /// </summary>
        private readonly Func<TaskScheduler> defaultSchedulerFactory;

        /// <summary>
        /// Starts as default(SoftwareStatus), which is NotAvailable because it is the enum's first
        /// member.
        /// </summary>
        private SoftwareStatus softwareStatus;
        /// <summary>
        /// Device version cached between updates; null means unknown and makes UpdateSoftwareStatus
        /// report NotAvailable. It is written on the device task and read in the continuation.
        /// </summary>
        private string productSoftwareVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductSoftwareStatus"/> class.
        /// </summary>
        [ImportingConstructor]
        public ProductSoftwareStatus(IDeviceOperationScheduler deviceOperationScheduler, IDataPackage dataPackage, IProductInformation productInformation, ISelectedConnection selectedConnection)
            : this(deviceOperationScheduler, dataPackage, productInformation, selectedConnection, () => TaskScheduler.Default)
        {
        }

        /// <summary>
        /// Lets the continuation scheduler be injected, for example a synchronous one.
        /// </summary>
        internal ProductSoftwareStatus(IDeviceOperationScheduler deviceOperationScheduler, IDataPackage dataPackage, IProductInformation productInformation, ISelectedConnection selectedConnection, Func<TaskScheduler> defaultSchedulerFactory)
        {
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }
            
            if (productInformation == null)
            {
                throw new ArgumentNullException("productInformation");
            }
            
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }
            
            if (deviceOperationScheduler == null)
            {
                throw new ArgumentNullException("deviceOperationScheduler");
            }

            // Fields are assigned before the event subscriptions and the first update, because the
            // handlers and UpdateCurrentSoftwareVersionAndStatus read them.
            this.dataPackage = dataPackage;
            this.productInformation = productInformation;
            this.selectedConnection = selectedConnection;
            this.deviceOperationScheduler = deviceOperationScheduler;
            this.defaultSchedulerFactory = defaultSchedulerFactory;

            this.dataPackage.CurrentDataPackageChanged += this.HandleDataPackageCurrentDataPackageChanged;
            this.selectedConnection.ConnectionChanged += this.HandleSelectedConnectionConnectionChanged;
            // An updated connection is treated like a changed one, so the device version is read
            // again.
            this.selectedConnection.ConnectionUpdated += this.HandleSelectedConnectionConnectionChanged;

            // Computes an initial status so that a device already connected at construction time
            // is reflected.
            this.UpdateCurrentSoftwareVersionAndStatus(this.selectedConnection.Connection);
        }

        /// <summary>
        /// Occurs when the <see cref="SoftwareStatus"/> property changes.
        /// </summary>
        public event EventHandler<SoftwareStatusChangedEventArgs> SoftwareStatusChanged;

        /// <summary>
        /// Gets the <see cref="SoftwareStatus"/>.
        /// </summary>
        /// <value>
        /// The <see cref="SoftwareStatus"/>
        /// </value>
        /// <remarks>
        /// The <see cref="SoftwareStatus"/> value is UP TO DATE if the sofware version of the connected device equals the software version from the connected data package.
        /// The <see cref="SoftwareStatus"/> value is OUT OF DATE if the software version of the connected device differs from the software version from the connected data package.
        /// The <see cref="SoftwareStatus"/> value is NOT UPGRADEABLE if the software version cannot be upgraded (downgraded) anymore.
        /// The <see cref="SoftwareStatus"/> value is NOT AVAILABLE if there is no software available in the local package data repository or if there is no connected device.
        /// </remarks>
        public SoftwareStatus SoftwareStatus
        {
            get
            {
                return this.softwareStatus;
            }
            private set
            {
                // Raises the event only on a real change, so repeated NotAvailable assignments
                // stay silent.
                if (this.softwareStatus != value)
                {
                    this.softwareStatus = value;
                    this.OnSoftwareStatusChanged(new SoftwareStatusChangedEventArgs(value));
                }
            }
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.UpdateSoftwareStatus(e.DataPackageInfo);
        }

        private void HandleSelectedConnectionConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            // Ignores the event data and reads the current connection, so both events take the
            // same path.
            this.UpdateCurrentSoftwareVersionAndStatus(this.selectedConnection.Connection);
        }

        private void UpdateCurrentSoftwareVersionAndStatus(IConnection connection)
        {
            // With no identified product there is nothing to read: the cached version is cleared
            // and the status drops at once, without touching the device.
            if (connection == null || !connection.ProductIdentified)
            {
                this.productSoftwareVersion = null;
                this.SoftwareStatus = SoftwareStatus.NotAvailable;
                return;
            }

            var productInformationReader = this.productInformation.GetReader();

            // A missing reader leaves both the cached version and the current status as they were.
            if (productInformationReader == null)
            {
                return;
            }

            // The read runs on the device scheduler with its cancellation token. A
            // ProductInformationException is logged and clears the version, so the comparison then
            // yields NotAvailable.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    this.productSoftwareVersion = productInformationReader.GetSoftwareVersion();
                }
                catch (ProductInformationException e)
                {
                    Tracer<ProductSoftwareStatus>.WriteWarning(e);
                    this.productSoftwareVersion = null;
                }
            }, this.deviceOperationScheduler.DefaultCancellationToken, TaskCreationOptions.None, this.deviceOperationScheduler.DeviceTaskScheduler)
            .ContinueWith(
            t => this.UpdateSoftwareStatus(this.dataPackage.CurrentDataPackage),
            this.defaultSchedulerFactory.Invoke());
        }

        private void UpdateSoftwareStatus(DataPackageInfo currentDataPackage)
        {
            // The status is reset first, so listeners can see an intermediate NotAvailable. For
            // example, going from UpToDate to UpToDate raises two events: NotAvailable, then
            // UpToDate.
            this.SoftwareStatus = SoftwareStatus.NotAvailable;

            if (currentDataPackage == null || this.productSoftwareVersion == null)
            {
                return;
            }

            string availableSoftwareVersion = currentDataPackage.SoftwareVersion;

            var softwareVersionComparer = this.productInformation.GetSoftwareComparer();
            var softwareVersionNormalizer = this.productInformation.GetSoftwareNormalizer();

            if (softwareVersionComparer == null || softwareVersionNormalizer == null)
            {
                this.SoftwareStatus = SoftwareStatus.NotAvailable;
                return;
            }

            // If Compare throws, result keeps this cast -1, and the switch below picks the status
            // from it.
            SoftwareVersionComparisonResult result = (SoftwareVersionComparisonResult)(-1);

            try
            {
                // The device version is passed first and the package version second, both
                // normalized, so "first" in the result always means the device.
                result = softwareVersionComparer.Compare(softwareVersionNormalizer.Normalize(this.productSoftwareVersion), softwareVersionNormalizer.Normalize(availableSoftwareVersion));
            }
            catch (ProductInformationException pie)
            {
                Tracer<ProductSoftwareStatus>.WriteError(pie);
            }

            switch (result)
            {
                // The device is newer than the package, so the package cannot be used to upgrade
                // it.
                case SoftwareVersionComparisonResult.FirstVersionIsGreater:
                    this.SoftwareStatus = SoftwareStatus.NotUpgradeable;
                    return;
                case SoftwareVersionComparisonResult.VersionsAreEqual:
                    this.SoftwareStatus = SoftwareStatus.UpToDate;
                    return;
                // The package is newer than the device.
                case SoftwareVersionComparisonResult.SecondVersionIsGreater:
                    this.SoftwareStatus = SoftwareStatus.OutOfDate;
                    return;
                default:
                    this.SoftwareStatus = SoftwareStatus.NotAvailable;
                    return;
            }
        }

        private void OnSoftwareStatusChanged(SoftwareStatusChangedEventArgs e)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot cause a null invocation.
            var handler = this.SoftwareStatusChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
