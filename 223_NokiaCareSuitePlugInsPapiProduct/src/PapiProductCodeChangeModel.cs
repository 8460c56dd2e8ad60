namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;

    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.ProductApi;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    /// <summary>Product Code Change Model</summary>
    internal sealed class PapiProductCodeChangeModel : IPapiProductCodeChangeModel, IActivatable
    {
        /// <summary>
        /// Holds the instance of product adapter
        /// </summary>
        private readonly IPapi papi;

        /// <summary>
        /// Holds the instance of the report sender
        /// </summary>
        private readonly IActionReporting reportSender;

        /// <summary>
        /// Holds the context of the application's network mode.
        /// </summary>
        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// Holds the Implementation of the data packages policy
        /// </summary>
        private IDataPackagesPolicy dataPackagesPolicy;

        /// <summary>
        /// Event is raised whenever the state of the shared target tree has changed
        /// </summary>
        public event EventHandler<PapiStateChangedEventArgs> PapiStateChanged;

        /// <summary>
        /// This is the event raised when the application network mode is changed.
        /// </summary>
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiProductCodeChangeModel"/> class.
        /// </summary>
        /// <param name="papi">This parameter holds the Product adapter object.</param>
        /// <param name="reportSender">This parameter holds the Report sender object.</param>
        /// <param name="applicationNetworkMode">This parameter holds the application network mode</param>
        /// <param name="dataPackagesPolicy">This parameter holds the data packages polciy</param>
        public PapiProductCodeChangeModel(
            IPapi papi,
            IActionReporting reportSender,
            IApplicationNetworkMode applicationNetworkMode,
            IDataPackagesPolicy dataPackagesPolicy)
        {
            this.papi = papi;
            this.reportSender = reportSender;
            this.applicationNetworkMode = applicationNetworkMode;
            this.dataPackagesPolicy = dataPackagesPolicy;
        }

        /// <summary>
        /// Gets or sets the ProductCodeChange object
        /// </summary>
        public ProductCodeChange ProductCodeChange { get; set; }

        /// <summary>
        /// Gets the Containers's current product code.
        /// </summary>
        public string CurrentProductCode
        {
            get
            {
                if (!this.papi.IsReady)
                {
                    return Resources.PropertyNotAvailable;
                }
                try
                {
                    IProduct product = this.papi.GetProduct();
                    IProductDetectionInformation3 productDetectionInformation3 = product.ProductInformation.ProductDetection.ProductDetectionInformation as IProductDetectionInformation3;
                    if (productDetectionInformation3 != null)
                    {
                        return productDetectionInformation3.ProductCode;
                    }
                }
                catch (COMException ex)
                {
                    Tracer<PapiProductCodeChangeModel>.WriteError(ex);
                }

                return Resources.PropertyNotAvailable;
            }
        }

        /// <summary>
        /// Gets the Containers's current product type.
        /// </summary>
        public string CurrentProductType
        {
            get
            {
                if (!this.papi.IsReady)
                {
                    return Resources.PropertyNotAvailable;
                }
                try
                {
                    IProduct product = this.papi.GetProduct();
                    return product.ProductInformation.ProductDetection.ProductDetectionInformation.Type;
                }
                catch (COMException ex)
                {
                    Tracer<PapiProductCodeChangeModel>.WriteError(ex);
                }

                return Resources.PropertyNotAvailable;
            }
        }

        /// <summary>
        /// Gets the Containers's current software version.
        /// </summary>
        public string CurrentSoftwareVersion
        {
            get
            {
                if (!this.papi.IsReady)
                {
                    return Resources.PropertyNotAvailable;
                }
                try
                {
                    string version;

                    version = this.papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation.SwVersion;
                    IProductDetection3 productDetection3 = GetProduct().ProductInformation.ProductDetection as IProductDetection3;
                    if (productDetection3 != null)
                    {
                        version = productDetection3.ParseSwVersion(version);
                    }

                    return version;
                }
                catch (COMException ex)
                {
                    Tracer<PapiProductCodeChangeModel>.WriteError(ex);
                }

                return Resources.PropertyNotAvailable;
            }
        }

        /// <summary>
        /// Gets the instance of the networkmode in the container.
        /// </summary>
        public IApplicationNetworkMode ApplicationNetworkMode
        {
            get
            {
                return this.applicationNetworkMode;
            }
        }

        /// <summary>
        /// Gets the instance of the data packages policy in the container.
        /// </summary>
        public IDataPackagesPolicy DataPackagesPolicy
        {
            get
            {
                return this.dataPackagesPolicy;
            }
        }

        /// <summary>
        /// Initializes the commponent
        /// </summary>
        public void Activate()
        {
            // Add event handler on state change
            this.papi.StateChanged += this.HandlePapiStateChanged;

            // Fire event to init UI setting.
            IPapi papiAdapter = this.papi as IPapi;
            var papiState = papiAdapter.GetState();
            PapiStateChangedEventArgs args = new PapiStateChangedEventArgs(papiState, papiState);
            this.HandlePapiStateChanged(this.papi, args);

            this.applicationNetworkMode.CurrentModeChanged += this.HandleCurrentModeChanged;
        }

        /// <summary>
        /// Creates an object with all the information to generate a report
        /// </summary>
        /// <param name="previousProductCode">This parameter holds the previous product code.</param>
        /// <param name="productCodeChangeSucceeded">This parameter indicates whether the product code change succeeds or not.</param>
        /// <param name="productCodeChangeError">This parameter holds the error.</param>
        /// <returns>This method returns an ActionReport.</returns>
        public ActionReport CreateReport(string previousProductCode, bool productCodeChangeSucceeded, Exception productCodeChangeError)
        {
            string reportMessage = productCodeChangeSucceeded ? string.Format(CultureInfo.InvariantCulture, Resources.ProductCodeChangeReportMessage, this.CurrentProductType, previousProductCode, this.CurrentProductCode) : Resources.ProductCodeChangeFailedMessage;
            ActionStatus status = productCodeChangeSucceeded ? ActionStatus.Succeeded : ActionStatus.Failed;

            ActionReport report = new ActionReport(Resources.FullFeature_DisplayName, Resources.Feature_DisplayName, status, productCodeChangeError, reportMessage);

            return report;
        }

        /// <summary>
        /// Unsubscribes methods from the applications event hanlders
        /// </summary>
        public void Deactivate()
        {
            this.papi.StateChanged -= this.HandlePapiStateChanged;
            this.applicationNetworkMode.CurrentModeChanged -= this.HandleCurrentModeChanged;
        }

        /// <summary>
        /// Gets the data packages on the given paths.
        /// </summary>
        /// <param name="paths">Paths where to search</param>
        /// <returns>Returns a enumerable list of data packages on the given paths.</returns>
        public IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            LocalDataPackageAccessor accessor = new LocalDataPackageAccessor();
            return accessor.GetDataPackages(this.CurrentProductType, paths);
        }

        /// <summary>
        /// Gets the current product from Papi
        /// </summary>
        /// <returns>Returns an IProduct interface.</returns>
        public IProduct GetProduct()
        {
            return this.papi.GetProduct();
        }

        /// <summary>
        /// Restores events
        /// </summary>
        public void RestoreEvents()
        {
            this.papi.ResumeEvents();

            // Generic refresh for custom fields which don't have event support in other system
            this.papi.Refresh();
        }

        /// <summary>
        /// Uses ReportSender module to send an ActionReport.
        /// </summary>
        /// <param name="report">This parameter holds the generated report.</param>
        public void SendReport(ActionReport report)
        {
            this.reportSender.Send(report);
        }

        /// <summary>
        /// Supresses events
        /// </summary>
        public void SupressEvents()
        {
            this.papi.SuppressEvents();
        }

        /// <summary>
        /// Validates whether the given data package version can be loaded in the currently connected product.
        /// </summary>
        /// <param name="dataPackage">This parameter holds the data package.</param>
        /// <returns>It returns true if the version is compatible otherwise false.</returns>
        public bool ValidateDataPackageVersion(DataPackageInfo dataPackage)
        {
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            try
            {
                IProductDetection3 productDetect = (IProductDetection3)this.GetProduct().ProductInformation.ProductDetection;
                productDetect.ParseSwVersion(dataPackage.SoftwareVersion);
                return true;
            }
            catch (Exception ex) when (ex is COMException || ex is InvalidCastException)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks whether the data packages policy allows showing duplicated paths.
        /// </summary>
        /// <returns>Returns true if duplicated paths can be shown, otherwise false.</returns>
        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return this.dataPackagesPolicy.CanShowDuplicatedPaths();
        }

        #region Event handlers

        /// <summary>
        /// Raises PapiStateChanged event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void OnPapiStateChanged(PapiStateChangedEventArgs e)
        {
            EventHandler<PapiStateChangedEventArgs> handler = this.PapiStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handles PapiStateChanged event (Event is forwarder to own event).
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Event arguments.</param>
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.OnPapiStateChanged(e);
        }

        /// <summary>
        /// Handles ApplicationNetworkModeChanged event (Event is forwarded to own event).
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.OnApplicationNetworkModeChanged(e);
        }

        /// <summary>
        /// Event handler for the model to raise an event when the netowokr mode has changed.
        /// </summary>
        /// <param name="args">This parameter holds the event arguments.</param>
        private void OnApplicationNetworkModeChanged(ApplicationNetworkModeChangedEventArgs args)
        {
            EventHandler<ApplicationNetworkModeChangedEventArgs> applicationNetworkModeChangedHandler = this.ApplicationNetworkModeChanged;
            if (applicationNetworkModeChangedHandler != null)
            {
                applicationNetworkModeChangedHandler(this, args);
            }
        }

        #endregion
    }
}
