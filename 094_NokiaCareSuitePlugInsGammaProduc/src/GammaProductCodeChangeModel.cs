using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Nokia.CareSuite.ApplicationFrameworks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.GammaFactory;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.Properties;
using Nokia.Gamma.ProductInformation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    /// <summary>
    /// Default preference values come from the "GammaProductCodeChangePreferences" entry in the
    /// named resource set, so keys read here, such as "AutoUpdatePackagesList", fall back to that
    /// entry when the user has not set them.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.GammaProductCodeChange.Properties.Resources", "GammaProductCodeChangePreferences")]
    internal sealed class GammaProductCodeChangeModel : IGammaProductCodeChangeModel, IActivatable
    {
        #region Fields

        private readonly ISelectedConnection selectedConnection;
        private readonly IActionReporting reportSender;
        private readonly IPreferences preferences;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IDataPackageAccess dataPackageAccess;
        private readonly IGammaComponentsFactory gammaComponentsFactory;
        private IDataPackagesPolicy dataPackagesPolicy;

        private string currentProductType;
        private string currentProductCode;
        private string currentSoftwareVersion;

        #endregion

        #region Constructors

        /// <summary>
        /// GammaProductCodeChangeModel constructor. Creates new instance.
        /// </summary>
        /// <param name="gammaIsi">MySuite.ProductAdaptation gammaIsi implementation </param>
        /// <param name="gammaComponentsFactory">Ganma components factory for check IsSupported, create ProductInfoUtility and DeviceUtility implementations</param>
        /// <param name="selectedConnection">Connection which suites MySuite identify product</param>
        /// <param name="reportSender">Reporter for reporting mechanism</param>
        /// <param name="preferences">Preferences manager</param>
        /// <param name="applicationNetworkMode">Network mode based on connection type</param>
        /// <param name="dataPackageDownload">Datapackage download manager</param>
        /// <param name="fiReReporting">FiRe reporting service</param>
        /// <param name="dataPackagesPolicy">DataPackage Policy Handler</param>
        /// <param name="dataPackageAccess">Access to data packages</param>
        public GammaProductCodeChangeModel(IGammaIsi gammaIsi,
            IGammaComponentsFactory gammaComponentsFactory,
            ISelectedConnection selectedConnection,
            IActionReporting reportSender,
            IPreferences preferences,
            IApplicationNetworkMode applicationNetworkMode,
            IDataPackageDownload dataPackageDownload,
            IFiReReporting fiReReporting,
            IDataPackagesPolicy dataPackagesPolicy,
            IDataPackageAccess dataPackageAccess)
        {
            GammaIsi = gammaIsi;
            this.gammaComponentsFactory = gammaComponentsFactory;
            this.selectedConnection = selectedConnection;
            this.reportSender = reportSender;
            this.preferences = preferences;
            this.applicationNetworkMode = applicationNetworkMode;
            this.dataPackageDownload = dataPackageDownload;
            FiReReporting = fiReReporting;
            this.dataPackagesPolicy = dataPackagesPolicy;
            this.dataPackageAccess = dataPackageAccess;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets if plugin automatically updates the list from server.
        /// </summary>
        public bool AutoUpdateList
        {
            get
            {
                // A missing or unreadable preference is treated as false, so automatic list
                // updates stay off unless they were explicitly enabled.
                bool result;
                try
                {
                    result = preferences.GetPreferenceAccessor(typeof(GammaProductCodeChangeModel)).Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception) 
                {
                    result = false;
                }
                return result;
            }
            set
            {
                preferences.GetPreferenceAccessor(typeof(GammaProductCodeChangeModel)).Write<bool>("AutoUpdatePackagesList", value);
            }
        }

        /// <summary>
        /// Gets the current product type.
        /// </summary>
        public string CurrentProductType
        {
            get { return currentProductType; }
            private set { currentProductType = value; }
        }

        /// <summary>
        /// Gets the current product code.
        /// </summary>
        public string CurrentProductCode
        {
            get { return currentProductCode; }
            private set { currentProductCode = value; }
        }

        /// <summary>
        /// Gets the current product software version.
        /// </summary>
        public string CurrentSoftwareVersion
        {
            get 
            { 
                return currentSoftwareVersion; 
            }
            private set 
            {
                currentSoftwareVersion = value;
            }
        }

        /// <summary>
        /// Gets the gamma ISI instance.
        /// </summary>
        public IGammaIsi GammaIsi { get; private set; }

        /// <summary>
        /// Gets the ApplicationNetworkMode instance.
        /// </summary>
        public IApplicationNetworkMode ApplicationNetworkMode
        {
            get { return applicationNetworkMode; }
        }

        /// <summary>
        /// Gets the FiReReporting instance.
        /// </summary>
        public IFiReReporting FiReReporting { get; private set; }

        /// <summary>
        /// Gets the RefurbishLoggerWrapper instance.
        /// </summary>
        public IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }
        #endregion

        #region Events
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;
        #endregion

        #region Methods

        /// <summary>
        /// Activate is called by the workspace(Mysuite) upon successful loading of plugin.
        /// Used for initial settings and data, subscribed events, starting up initial activities.
        /// Must exit when returned.
        /// </summary>
        public void Activate()
        {
            GammaIsi.StateChanged += new EventHandler<GammaIsiStateChangedEventArgs>(HandlegammaIsiStateChanged);
            selectedConnection.ConnectionChanged += new EventHandler<SelectedConnectionEventArgs>(HandleConnectionChanged);
            applicationNetworkMode.CurrentModeChanged += new EventHandler<ApplicationNetworkModeChangedEventArgs>(HandleNetworkModeChanged);

            // handle initial state
            GammaIsiStateChangedEventArgs e = new GammaIsiStateChangedEventArgs(null, GammaIsi.GetState());
            HandlegammaIsiStateChanged(GammaIsi, e);
            // The same mode is passed as both old and new, so subscribers see the current mode
            // without a real transition having happened.
            HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(applicationNetworkMode.GetCurrentMode(), applicationNetworkMode.GetCurrentMode()));
        }

        /// <summary>
        /// Deactivate is called by the workspace(Mysuite) before closing the plugin.
        /// Used for disposing unmanaged objects, saving settings and data to database, setting local members to null etc.
        /// </summary>
        public void Deactivate()
        {
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so each of these undoes the matching subscription in Activate.
            GammaIsi.StateChanged -= new EventHandler<GammaIsiStateChangedEventArgs>(HandlegammaIsiStateChanged);
            selectedConnection.ConnectionChanged -= new EventHandler<SelectedConnectionEventArgs>(HandleConnectionChanged);
            applicationNetworkMode.CurrentModeChanged -= new EventHandler<ApplicationNetworkModeChangedEventArgs>(HandleNetworkModeChanged);
        }

        /// <summary>
        /// Suppress events to temporarily cease sending events.
        /// </summary>
        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
            GammaIsi.SuppressEvents();
        }

        /// <summary>
        /// Resumes events. Used to resume operations used to suspend events.
        /// </summary>
        public void RestoreEvents()
        {
            // The connection is resumed and then refreshed so that changes which happened while
            // events were suppressed are raised again. The same resume-then-refresh order applies
            // to the gamma side.
            this.selectedConnection.ResumeEvents();
            this.selectedConnection.Refresh();

            GammaIsi.ResumeEvents();
            GammaIsi.Refresh();
        }

        /// <summary>
        /// Generates reports that are sent to various reporting layers. 
        /// This method is called when code change actions complete 
        /// or fail and immediately associated with the product.
        /// </summary>
        /// <param name="reportData"> The report data string to be generated. </param>
        public void SendReport(ReportData reportData)
        {
            // A null Error means success, and any non-null error value is reported as a failed
            // action carrying that error. Either way exactly one action report is sent, followed
            // by one FiRe report.
            if (reportData.Error == null)
            {
                ActionReport reportMessage = new ActionReport(
                    "GammaProductCodeChange", 
                    reportData.ActionDescription,
                    ActionStatus.Succeeded, 
                    Resources.ProductCodeChangeCompletedMessage);
                this.reportSender.Send(reportMessage);
            }
            else
            {
                ActionReport reportMessage = new ActionReport(
                    "GammaProductCodeChange", 
                    reportData.ActionDescription, 
                    ActionStatus.Failed, 
                    reportData.Error, 
                    Resources.ProductCodeChangeFailedMessage);
                this.reportSender.Send(reportMessage);
            }

            // -------------------------------------------------
            // Handle FIRE reporting
            // -------------------------------------------------
            FiReReport report = new FiReReport(
                reportData.ProductType, 
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                reportData.ActionDescription,
                string.Empty,
                string.Empty,
                reportData.OperationDuration,
                0,
                0,
                string.Empty,
                reportData.NewFirmwareVersion,                  // new fw version of the DUT in the end of the action                                                                   
                FirmwareGrading.NotApplicable,                  // FirmwareGrading: NotApplicable, NotTested, Verified,TempVerification, InternalVerified, Diagnostic
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                (long)reportData.UniqueReportIdentifier,
                reportData.UriDescription,
                0,
                reportData.ApiErrorMessage,
                reportData.DebugInformation,
                string.Empty,
                string.Empty,
                string.Empty);

            // send FiRE report
            FiReReporting.SendAsync(report);
        }

        /// <summary>
        /// Delegate method to preferences object
        /// </summary>
        public IPreferences GetPreferences()
        {
            return this.preferences;
        }

        /// <summary>
        /// Method to get current connection
        /// </summary>
        public IConnection GetCurrentConnection()
        {
            return selectedConnection.Connection;
        }

        /// <summary>
        /// Check if the product is connected
        /// </summary>
        public bool IsProductConnected()
        {
            // All three checks are needed: a connection can exist without a phone attached, and a
            // phone can be attached before it has been identified.
            return selectedConnection.Connection != null
                && selectedConnection.Connection.ProductConnected
                && selectedConnection.Connection.ProductIdentified;
        }

        /// <summary>
        /// Get Implementation of IDataPackagedownload
        /// </summary>
        /// <returns>IDataPackagedownload</returns>
        public IDataPackageDownload GetDataPackageDownload()
        {
            return dataPackageDownload;
        }

        /// <summary>
        /// Method to check if the DataPackage Policy allows showing older package
        /// </summary>
        /// <returns>True, if the policy allows otherwise false</returns>
        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return dataPackagesPolicy.CanShowOlderDatapackages();
        }

        public Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync()
        {
            // These queries use CurrentProductType as it is at the time of the call. Before the
            // first successful read it is null, and after a failed read it is an empty string.
            return dataPackageAccess.GetListOfLatestDataPackagesAsync(this.CurrentProductType);
        }

        public Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync()
        {
            return dataPackageAccess.GetListOfAllDataPackagesAsync(this.CurrentProductType);
        }

        public Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync()
        {
            return dataPackageAccess.GetListOfAllOfflineDataPackagesAsync(this.CurrentProductType);
        }

        public Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            return dataPackageAccess.GetUpdatedMandatoryFilesAsync(dataPackageInfo);
        }

        /// <summary>
        /// Handle event for complete product util state changes.
        /// When product is identified and ready, it reads product information type, code and sw version.
        /// </summary>
        /// <param name="sender">GammaIsi instance</param>
        /// <param name="e">Event arguments</param>
        private void HandlegammaIsiStateChanged(object sender, GammaIsiStateChangedEventArgs e)
        {
            // Product fields are read only when the phone is both connected and ready. Each Read
            // method opens its own product information session, so one state change makes three
            // separate reads over the connection.
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                try
                {
                    this.CurrentProductType = ReadProductType();
                    this.CurrentProductCode = ReadProductCode();
                    this.CurrentSoftwareVersion = ReadSoftwareVersion();
                }
                catch (Exception)
                {
                    // The Read methods already catch their own failures and return an empty
                    // string, so this branch only runs if a property setter throws. Either way an
                    // unreadable field ends up as an empty string, never null.
                    this.CurrentProductType = string.Empty;
                    this.CurrentProductCode = string.Empty;
                    this.CurrentSoftwareVersion = string.Empty;
                }
            }
            else
            {
                // The product type is kept on disconnect while the code and software version are
                // cleared. The data package queries below still run against the last known type
                // while no phone is ready.
                this.CurrentSoftwareVersion = string.Empty;
                this.CurrentProductCode = string.Empty;
            }
        }

        /// <summary>
        /// Reads the product type.
        /// </summary>
        /// <returns>Product type string.</returns>
        private string ReadProductType()
        {
            string result;
            try
            {
                // The product information object is created and initialized for each read. It must
                // be initialized before any Read call, and every failure, including a failure to
                // create it, yields an empty string.
                ProductInformation productInfo = gammaComponentsFactory.CreateGammaInfo(
                    GammaIsi.GetIsiConnectivity());
                productInfo.Initialize();
                result = productInfo.ReadTypeDesignator();
            }
            catch (Exception)
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Reads the product code.
        /// </summary>
        /// <returns>Product code string.</returns>
        private string ReadProductCode()
        {
            string result;
            try
            {
                ProductInformation productInfo = gammaComponentsFactory.CreateGammaInfo(
                    GammaIsi.GetIsiConnectivity());
                productInfo.Initialize();
                result = productInfo.ReadProductCode();
            }
            catch (Exception)
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Reads the software version.
        /// </summary>
        /// <returns>Software Version string.</returns>
        private string ReadSoftwareVersion()
        {
            string result;
            try
            {
                ProductInformation productInfo = gammaComponentsFactory.CreateGammaInfo(
                    GammaIsi.GetIsiConnectivity());
                productInfo.Initialize();
                result = productInfo.ReadParsedSwVersion();
            }
            catch (Exception)
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Handler for Network Mode changed.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // The handler is copied to a local first so that a subscriber removing itself between
            // the null check and the call cannot cause a null invocation. The event is re-raised
            // with this model as the sender.
            EventHandler<ApplicationNetworkModeChangedEventArgs> eh = this.ApplicationNetworkModeChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Handler for Connection changed.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            // As above, the handler is copied before it is invoked, and listeners receive this
            // model as the sender instead of the selected connection.
            EventHandler<SelectedConnectionEventArgs> eh = this.ConnectionChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
        #endregion
    }
}
