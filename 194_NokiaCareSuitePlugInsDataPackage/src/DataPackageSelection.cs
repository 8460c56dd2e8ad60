namespace Nokia.CareSuite.PlugIns.DataPackageSelection
{
    using System;
    using System.Threading.Tasks;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
    using Nokia.CareSuite.PlugIns.MandatoryFileUpdater;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.ProductInformation;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Selects the data package for the connected product: when a product is identified, its type
    /// and product code are read from the product, and the newest data package for them becomes the
    /// current data package. In online mode the online and local data packages are combined, asking
    /// the user where the policy lets local packages be used; in offline mode only the local data
    /// packages are searched.
    /// </summary>
    public sealed class DataPackageSelection : IDataPackageSelection
    {
        private readonly IDeviceOperationScheduler deviceOperationScheduler;

        private readonly ISelectedConnection selectedConnection;

        private readonly IProductInformation productInformation;

        private readonly IDataPackage dataPackage;

        private readonly IApplicationNetworkMode applicationNetworkMode;

        private readonly IDataPackageAccess dataPackageAccess;

        private readonly IDataPackagesPolicy dataPackagesPolicy;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageSelection"/> class.
        /// </summary>
        public DataPackageSelection(
            IDeviceOperationScheduler deviceOperationScheduler,
            ISelectedConnection selectedConnection,
            IProductInformation productInformation,
            ILocalDataPackageAccess localDataPackageAccess,
            IPreferences preferences,
            IDataPackage dataPackage,
            IApplicationNetworkMode applicationNetworkMode,
            IMandatoryFileUpdater mandatoryFileUpdater,
            IDataPackageAccess dataPackageAccess,
            IDataPackagesPolicy dataPackagesPolicy)
        {
            this.deviceOperationScheduler = deviceOperationScheduler;
            this.selectedConnection = selectedConnection;
            this.productInformation = productInformation;
            this.dataPackage = dataPackage;
            this.applicationNetworkMode = applicationNetworkMode;
            this.dataPackageAccess = dataPackageAccess;
            this.dataPackagesPolicy = dataPackagesPolicy;

            this.selectedConnection.ConnectionChanged += this.HandleSelectedConnectionChanged;
            this.selectedConnection.ConnectionUpdated += this.HandleSelectedConnectionChanged;
        }

        /// <summary>
        /// Occurs when the selection of a data package starts.
        /// </summary>
        public event EventHandler<EventArgs> SelectionStarted;

        /// <summary>
        /// Occurs when the selection of a data package has completed.
        /// </summary>
        public event EventHandler<DataPackageSelectionCompletedEventArgs> SelectionCompleted;

        /// <summary>
        /// Occurs when the selected data package has changed.
        /// </summary>
        public event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        /// <summary>
        /// Occurs when the selection needs the user's decision.
        /// </summary>
        public event EventHandler<InteractionEventArgs> InteractionRequested;

        /// <summary>
        /// Gets the selected data package, or null when none is selected.
        /// </summary>
        public DataPackageInfo SelectedDataPackage
        {
            get { return this.dataPackage.CurrentDataPackage; }
        }

        /// <summary>
        /// Scans the local data packages again and selects the data package for the connected product anew.
        /// </summary>
        public void RescanDataPackages()
        {
            this.dataPackageAccess.ClearOfflineCatalogCache();
            this.SelectDataPackage(this.selectedConnection.Connection);
        }

        private void HandleSelectedConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            this.SelectDataPackage(this.selectedConnection.Connection);
        }

        private void SelectDataPackage(IConnection connection)
        {
            if (connection == null || !connection.ProductIdentified)
            {
                this.SetSelectedDataPackage(null);
                this.RaiseEvent(this.SelectionCompleted, new DataPackageSelectionCompletedEventArgs(null, null));
                return;
            }

            var productInformationReader = this.productInformation.GetReader();
            if (productInformationReader == null)
            {
                this.SetSelectedDataPackage(null);
                this.RaiseEvent(this.SelectionCompleted, new DataPackageSelectionCompletedEventArgs(null, null));
                return;
            }

            this.RaiseEvent(this.SelectionStarted, EventArgs.Empty);

            string productType = null;
            string productCode = null;
            Task.Factory.StartNew(
                () =>
                {
                    productType = productInformationReader.GetProductType();
                    productCode = productInformationReader.GetProductCode();
                },
                this.deviceOperationScheduler.DefaultCancellationToken,
                TaskCreationOptions.None,
                this.deviceOperationScheduler.DeviceTaskScheduler)
            .ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    throw t.Exception.InnerException;
                }

                if (!this.applicationNetworkMode.GetCurrentMode().IsOnlineMode)
                {
                    return this.dataPackageAccess.GetLatestOfflineDataPackageAsync(productType, productCode);
                }

                return this.dataPackagesPolicy.CanUseOfflinePackagesInOnlineMode
                    ? this.dataPackageAccess.GetLatestDataPackageAsync(productType, productCode, this.RequestInteraction)
                    : this.dataPackageAccess.GetLatestDataPackageAsync(productType, productCode);
            })
            .Unwrap()
            .ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    Tracer<DataPackageSelection>.WriteError(t.Exception);
                    this.SetSelectedDataPackage(null);
                    this.RaiseEvent(this.SelectionCompleted, new DataPackageSelectionCompletedEventArgs(null, t.Exception));
                    return;
                }

                this.SetSelectedDataPackage(t.Result);
                this.RaiseEvent(this.SelectionCompleted, new DataPackageSelectionCompletedEventArgs(t.Result, null));
            });
        }

        private InteractionResponse RequestInteraction(InteractionRequest request)
        {
            var e = new InteractionEventArgs(request, InteractionResponse.DoNotUseOffline);
            this.RaiseEvent(this.InteractionRequested, e);
            return e.Response;
        }

        private void SetSelectedDataPackage(DataPackageInfo dataPackageInfo)
        {
            this.dataPackage.CurrentDataPackage = dataPackageInfo;
            this.RaiseEvent(this.SelectedDataPackageChanged, new DataPackageEventArgs(dataPackageInfo));
        }

        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs e) where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
