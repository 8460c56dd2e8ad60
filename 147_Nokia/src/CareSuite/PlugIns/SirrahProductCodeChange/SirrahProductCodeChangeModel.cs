namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    #region Using

    using System;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;

    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.SirrahFactory;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Utility;

    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.Sirrah.Info;

    #endregion Using

    /// <summary>
    /// <see cref="DefaultPreferencesAttribute"/> The preference values set here are defaults that will be used if 
    /// there is no corresponding key/value pair already in the preference file
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties.Resources", "SirrahProductCodeChangePreferences")]
    internal sealed class SirrahProductCodeChangeModel : ISirrahProductCodeChangeModel, IActivatable
    {
        #region Variables

        #region Constants

        /// <summary>
        /// The selected connection.
        /// </summary>
        private readonly Nokia.CareSuite.Connectivity.ISelectedConnection selectedConnection;

        /// <summary>
        /// The report sender.
        /// </summary>
        private readonly Nokia.CareSuite.Reporting.ActionReporting.IActionReporting reportSender;

        /// <summary>
        /// The preferences.
        /// </summary>
        private readonly Nokia.CareSuite.Preferences.IPreferences preferences;

        /// <summary>
        /// The application network mode.
        /// </summary>
        private readonly Nokia.CareSuite.Net.IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// The data package download.
        /// </summary>
        private readonly IDataPackageDownload dataPackageDownload;

        /// <summary>
        /// The data package access.
        /// </summary>
        private readonly IDataPackageAccess dataPackageAccess;

        /// <summary>
        /// The sirrah components factory.
        /// </summary>
        private readonly ISirrahComponentsFactory sirrahComponentsFactory;
        
        /// <summary>
        /// The data packages policy.
        /// </summary>
        private IDataPackagesPolicy dataPackagesPolicy;

        #endregion Constants

        #region Fields

        #region Current Values

        /// <summary>
        /// The current product type
        /// </summary>
        private string currentProductType;

        /// <summary>
        /// The current product code
        /// </summary>
        private string currentProductCode;

        /// <summary>
        /// The current software version
        /// </summary>
        private string currentSoftwareVersion;

        /// <summary>
        /// Determines if refurbish is available based on certain criteria
        /// </summary>
        private bool refurbishAvailable;

        #endregion Current Values

        #endregion Fields

        #endregion Variables

        #region Events and Delegates

        #region Events and Delegates

        /// <summary>
        /// Occurs when [application network mode changed].
        /// </summary>
        public event EventHandler<CareSuite.Net.ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Event that is triggered whenever a connection attempt is requested, completed or failed.
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Event that is triggered whenever the refurbish state changes.
        /// </summary>
        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;
        #endregion Events and Delegates
        
        #endregion Events and Delegates

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahProductCodeChangeModel"/> class.
        /// </summary>
        /// <param name="sirrahAt">The sirrah at.</param>
        /// <param name="sirrahIsi">The sirrah isi.</param>
        /// <param name="sirrahComponentsFactory">The sirrah components factory.</param>
        /// <param name="selectedConnection">The selected connection.</param>
        /// <param name="reportSender">The report sender.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="applicationNetworkMode">The application network mode.</param>
        /// <param name="dataPackageDownload">The data package download.</param>
        /// <param name="fiReReporting">The fi re reporting.</param>
        /// <param name="dataPackagesPolicy">The data package policy</param>
        /// <param name="dataPackageAccess">The data package access.</param>
        public SirrahProductCodeChangeModel(
            ISirrahAt sirrahAt, 
            ISirrahIsi sirrahIsi, 
            ISirrahComponentsFactory sirrahComponentsFactory,
            ISelectedConnection selectedConnection, 
            IActionReporting reportSender, 
            IPreferences preferences, 
            IApplicationNetworkMode applicationNetworkMode,
            IDataPackageDownload dataPackageDownload, 
            IFiReReporting fiReReporting, 
            IDataPackagesPolicy dataPackagesPolicy,
            IDataPackageAccess dataPackageAccess)
        {
            this.SirrahAt = sirrahAt;
            this.SirrahIsi = sirrahIsi;

            this.sirrahComponentsFactory = sirrahComponentsFactory;
            this.selectedConnection = selectedConnection;
            this.reportSender = reportSender;
            this.preferences = preferences;
            this.applicationNetworkMode = applicationNetworkMode;
            this.dataPackageDownload = dataPackageDownload;

            this.FiReReporting = fiReReporting;
            this.dataPackagesPolicy = dataPackagesPolicy;
            this.dataPackageAccess = dataPackageAccess;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        #region Variables

        /// <summary>
        /// Gets or sets a value indicating whether [automatic update list].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic update list]; otherwise, <c>false</c>.
        /// </value>
        public bool AutoUpdateList
        {
            get
            {
                // A missing or unreadable preference counts as false instead of throwing. The
                // setter has no such guard.
                try
                {
                    return this.preferences.GetPreferenceAccessor(typeof(SirrahProductCodeChangeModel)).Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            
            set
            {
                this.preferences.GetPreferenceAccessor(typeof(SirrahProductCodeChangeModel)).Write("AutoUpdatePackagesList", value);
            }
        }

        /// <summary>
        /// Gets or sets the CurrentProductType
        /// </summary>
        public string CurrentProductType
        {
            get
            {
                return this.currentProductType;
            }

            private set
            {
                this.currentProductType = value;
            }
        }

        /// <summary>
        /// Gets or sets the CurrentProductCode
        /// </summary>
        public string CurrentProductCode
        {
            get
            {
                return this.currentProductCode;
            }

            private set
            {
                this.currentProductCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the CurrentSoftwareVersion
        /// </summary>
        public string CurrentSoftwareVersion
        {
            get
            {
                return this.currentSoftwareVersion;
            }

            private set
            {
                this.currentSoftwareVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the SoftwareVersion
        /// </summary>
        public string NewSoftwareVersion { get; private set; }

        /// <summary>
        /// Gets or sets the selected data package.
        /// </summary>
        public DataPackageInfo SelectedDataPackage { get; private set; }

        /// <summary>
        /// Gets the sirrah at.
        /// </summary>
        public ISirrahAt SirrahAt { get; private set; }

        /// <summary>
        /// Gets the sirrah isi.
        /// </summary>
        public ISirrahIsi SirrahIsi { get; private set; }

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets the application network mode.
        /// </summary>
        /// <value>
        /// The application network mode.
        /// </value>
        public CareSuite.Net.IApplicationNetworkMode ApplicationNetworkMode
        {
            get
            {
                return this.applicationNetworkMode;
            }
        }

        /// <summary>
        /// Gets the fi re reporting.
        /// </summary>
        /// <value>
        /// The fi re reporting.
        /// </value>
        public IFiReReporting FiReReporting { get; private set; }

        /// <summary>
        /// Gets the wrapper of the RefurbishLogger.
        /// </summary>
        public IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [refurbish available].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [refurbish available]; otherwise, <c>false</c>.
        /// </value>
        public bool RefurbishAvailable
        {
            get
            {
                return this.refurbishAvailable;
            }

            private set
            {
                // Order matters here: the field and message are updated before the event fires, so
                // handlers that read RefurbishAvailable or AvailabilityErrorMessage see the new
                // values.
                this.refurbishAvailable = value;
                if (value)
                {
                    // A successful check clears any earlier reason, so listeners never see a stale
                    // error next to availability true. On false the message is kept, so it must be
                    // set before this setter runs.
                    this.AvailabilityErrorMessage = string.Empty;
                }

                // The event is raised on every assignment, even when the value is unchanged, so
                // listeners also learn of new error messages.
                this.OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(value, this.AvailabilityErrorMessage));
            }
        }

        /// <summary>
        /// Gets or sets the availability error message.
        /// </summary>
        public string AvailabilityErrorMessage { get; set; }
        #endregion Properties

        #endregion Public Properties

        #region Interface Methods

        #region ICaseModel implementation

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Deactivate removes these same handlers. An Activate without a matching Deactivate
            // would make each event handled twice.
            this.SirrahAt.StateChanged += this.HandlesirrahAtStateChanged;
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            this.applicationNetworkMode.CurrentModeChanged += this.HandleNetworkModeChanged;
            // The current state is passed as both old and new, so the handler runs once at start
            // up and the values match the device before any real state change arrives.
            var newState = new CareSuite.ProductAdaptation.SirrahStateChangedEventArgs(this.SirrahAt.GetState(), this.SirrahAt.GetState());
            this.HandlesirrahAtStateChanged(this.SirrahAt, newState);
            // The network mode is passed on once now, in the same way, so listeners get the
            // current mode without waiting for a change.
            this.HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(this.applicationNetworkMode.GetCurrentMode(), this.applicationNetworkMode.GetCurrentMode()));
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            this.SirrahAt.StateChanged -= this.HandlesirrahAtStateChanged;
            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChanged;
            this.applicationNetworkMode.CurrentModeChanged -= this.HandleNetworkModeChanged;
        }

        /// <summary>
        /// Used to suppress event while Data Packages are being downloaded.
        /// </summary>
        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
            this.SirrahAt.SuppressEvents();
        }

        /// <summary>
        /// Used to restore event after downloading of Data Packages.
        /// </summary>
        public void RestoreEvents()
        {
            // Events are resumed before Refresh, so the refresh can raise events for any changes
            // made while downloads kept them suppressed.
            this.selectedConnection.ResumeEvents();
            this.selectedConnection.Refresh();
            this.SirrahAt.ResumeEvents();
            this.SirrahAt.Refresh();
        }

        /// <summary>
        /// Sends the report.
        /// </summary>
        /// <param name="reportData">The report data.</param>
        public void SendReport(ReportData reportData)
        {
            // A null Error means success. Either way a second report is built below and sent on
            // its own.
            if (reportData.Error == null)
            {
                var succeededReport = new ActionReport("SirrahProductCodeChange", reportData.ActionDescription, ActionStatus.Succeeded, Properties.Resources.ProductCodeChangeCompletedMessage);
                this.reportSender.Send(succeededReport);
            }
            else
            {
                var failedReport = new ActionReport("SirrahProductCodeChange", reportData.ActionDescription, ActionStatus.Failed, reportData.Error, Properties.Resources.ProductCodeChangeFailedMessage);
                this.reportSender.Send(failedReport);
            }

            var fiReReport = new FiReReport(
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
                reportData.NewFirmwareVersion,
                FirmwareGrading.Unknown,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                reportData.UniqueReportIdentifier,
                reportData.UriDescription,
                0,
                reportData.ApiErrorMessage,
                reportData.DebugInformation,
                string.Empty,
                string.Empty,
                string.Empty);

            // The report is sent asynchronously and not awaited, so a failure to send does not
            // stop this method.
            this.FiReReporting.SendAsync(fiReReport);
        }

        /// <summary>
        /// Handles the data package selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CareSuite.DataPackages.DataPackageEventArgs"/> instance containing the event data.</param>
        public void HandleDataPackageSelectionChanged(object sender, DataPackageEventArgs e)
        {
            if (e.DataPackageInfo != null)
            {
                this.NewSoftwareVersion = e.DataPackageInfo.SoftwareVersion;
                this.SelectedDataPackage = e.DataPackageInfo;

                // NewSoftwareVersion is assigned above before this call because the downgrade
                // check reads it.
                this.RefurbishAvailable = this.IsRefurbishAvailable(this.SirrahAt.GetState(), this.SelectedDataPackage);
            }
            else
            {
                // With no package selected the error message is not changed, so an earlier reason
                // can stay shown.
                this.NewSoftwareVersion = string.Empty;
                this.RefurbishAvailable = false;   
            }
        }

        /// <summary>
        /// Gets the preferences.
        /// </summary>
        /// <returns>
        /// Returns the tool preferences
        /// </returns>
        public IPreferences GetPreferences()
        {
            return this.preferences;
        }

        /// <summary>
        /// Gets the current connection.
        /// </summary>
        /// <returns>Returns the current connection.</returns>
        public IConnection GetCurrentConnection()
        {
            return this.selectedConnection.Connection;
        }

        /// <summary>
        /// Determines whether [is product connected].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is product connected]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsProductConnected()
        {
            // Both flags must be true: a device can be connected but not yet identified.
            return this.selectedConnection.Connection != null && (this.selectedConnection.Connection.ProductConnected && this.selectedConnection.Connection.ProductIdentified);
        }

        /// <summary>
        /// Gets the data package download.
        /// </summary>
        /// <returns>Returns the data package download.</returns>
        public IDataPackageDownload GetDataPackageDownload()
        {
            return this.dataPackageDownload;
        }

        /// <summary>
        /// Determines whether this instance can show older datapackages.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can show older datapackages; otherwise, <c>false</c>.
        /// </returns>
        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return this.dataPackagesPolicy.CanShowOlderDatapackages();
        }

        /// <summary>
        /// Gets the latest available data packages async.
        /// </summary>
        /// <returns>
        /// Returns the latest available data packages async.
        /// </returns>
        public Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync()
        {
            // These queries use CurrentProductType, which is empty after a failed read, so the
            // caller should check that a device was read first.
            return this.dataPackageAccess.GetListOfLatestDataPackagesAsync(this.CurrentProductType);
        }

        /// <summary>
        /// Gets the all available data packages async.
        /// </summary>
        /// <returns>
        /// Returns the all available data packages async.
        /// </returns>
        public Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllDataPackagesAsync(this.CurrentProductType);
        }

        /// <summary>
        /// Gets the offline available data packages async.
        /// </summary>
        /// <returns>
        /// Returns the offline available data packages async.
        /// </returns>
        public Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllOfflineDataPackagesAsync(this.CurrentProductType);
        }

        /// <summary>
        /// Gets the updated mandatory files async.
        /// </summary>
        /// <param name="dataPackageInfo">The data package info.</param>
        /// <returns>
        /// Returns the data package with updated mandatory files async
        /// </returns>
        public Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            return this.dataPackageAccess.GetUpdatedMandatoryFilesAsync(dataPackageInfo);
        }

        #endregion ICaseModel implementation

        #endregion Interface Methods

        #region Private Methods

        #region Methods

        /// <summary>
        /// Handlessirrahs at state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CareSuite.ProductAdaptation.SirrahStateChangedEventArgs"/> instance containing the event data.</param>
        private void HandlesirrahAtStateChanged(object sender, CareSuite.ProductAdaptation.SirrahStateChangedEventArgs e)
        { 
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                try
                {
                    // The message is cleared first so that a failure in the reads below leaves
                    // only the read error and not an older reason.
                    this.AvailabilityErrorMessage = string.Empty;
                    // Each read opens and initializes its own info object. An exception from any
                    // of them goes to the catch, which resets all three values together so they
                    // are never a mix of old and new.
                    this.CurrentProductType = this.ReadProductType();
                    this.CurrentProductCode = this.ReadProductCode();
                    this.CurrentSoftwareVersion = this.ReadSoftwareVersion();
                    // This runs after CurrentSoftwareVersion is read, because the downgrade check
                    // compares that value.
                    this.RefurbishAvailable = this.IsRefurbishAvailable(e.NewState, this.SelectedDataPackage);
                }
                catch (Exception)
                {
                    // On a failed read the values are cleared and the error message is set before
                    // RefurbishAvailable, because the setter keeps the message when the value is
                    // false.
                    this.CurrentProductType = string.Empty;
                    this.CurrentProductCode = string.Empty;
                    this.CurrentSoftwareVersion = string.Empty;
                    this.AvailabilityErrorMessage = "Reading current software error.";
                    this.RefurbishAvailable = false;
                }
            }
            else
            {
                // CurrentProductType is kept here, so the package list queries still use the last
                // known type after a disconnect.
                this.CurrentSoftwareVersion = string.Empty;
                this.CurrentProductCode = string.Empty;
                // A connected device that is not ready gets an explanation; a device that is ready
                // but not connected gets an empty message.
                this.AvailabilityErrorMessage = !e.NewState.IsReady ? "Product is not ready." : string.Empty;
                this.RefurbishAvailable = false;
            }
        }

        /// <summary>
        /// Reads the type of the product.
        /// </summary>
        /// <returns>Returns the product type.</returns>
        private string ReadProductType()
        {
            var sirrahInfo = this.sirrahComponentsFactory.CreateSirrahInfo(this.SirrahIsi.GetIsiConnectivity());
            sirrahInfo.Initialize();
            return sirrahInfo.ReadTypeDesignator();
        }

        /// <summary>
        /// Reads the product code.
        /// </summary>
        /// <returns>Returns the product code.</returns>
        private string ReadProductCode()
        {
            var sirrahInfo = this.sirrahComponentsFactory.CreateSirrahInfo(this.SirrahIsi.GetIsiConnectivity());
            sirrahInfo.Initialize();
            return sirrahInfo.ReadProductCode();
        }

        /// <summary>
        /// Reads the software version.
        /// </summary>
        /// <returns>Returns the software version.</returns>
        private string ReadSoftwareVersion()
        {
            var sirrahInfo = this.sirrahComponentsFactory.CreateSirrahInfo(this.SirrahIsi.GetIsiConnectivity());
            sirrahInfo.Initialize();
            return sirrahInfo.ReadParsedSwVersion();
        }

        /// <summary>
        /// Handles the network mode changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CareSuite.Net.ApplicationNetworkModeChangedEventArgs"/> instance containing the event data.</param>
        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // The delegate is copied to a local so a listener removed on another thread between
            // the null check and the call cannot cause a null reference.
            EventHandler<CareSuite.Net.ApplicationNetworkModeChangedEventArgs> handler = this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handles the connection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CareSuite.Connectivity.SelectedConnectionEventArgs"/> instance containing the event data.</param>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            EventHandler<CareSuite.Connectivity.SelectedConnectionEventArgs> handler = this.ConnectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when [refurbish available changed].
        /// </summary>
        /// <param name="e">The <see cref="RefurbishAvailableChangedEventArgs"/> instance containing the event data.</param>
        private void OnRefurbishAvailableChanged(RefurbishAvailableChangedEventArgs e)
        {
            EventHandler<RefurbishAvailableChangedEventArgs> handler = this.RefurbishAvailableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Determines whether [is refurbish available] [the specified product state].
        /// </summary>
        /// <param name="productState">State of the product.</param>
        /// <param name="dataPackageInfo">The data package information.</param>
        /// <returns>
        ///   <c>true</c> if [is refurbish available] [the specified product state]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsRefurbishAvailable(ProductAdaptation.SirrahState productState, DataPackageInfo dataPackageInfo)
        {
            bool matchingSoftwareType = false;

            // A null package means nothing is selected yet, and the result stays false with no
            // message; the caller's message is left as it was.
            if (productState.IsProductConnected == true && dataPackageInfo != null)
            {
                // This compares the stored CurrentSoftwareVersion and NewSoftwareVersion, not the
                // arguments, so both properties must be set before this call.
                // HandleDataPackageSelectionChanged sets NewSoftwareVersion first for this reason.
                SoftwareVersionCompareResult softwareVersionCompareResult = SoftwareVersionUtility.CompareSoftwareVersions(this.CurrentSoftwareVersion, this.NewSoftwareVersion);
                
                // Only a downgrade blocks the change; any other compare result, including an equal
                // version, allows it.
                matchingSoftwareType = softwareVersionCompareResult != SoftwareVersionCompareResult.FirstVersionIsGreater;

                if (softwareVersionCompareResult == SoftwareVersionCompareResult.FirstVersionIsGreater)
                {
                    // This message is kept when RefurbishAvailable is set to false right after,
                    // and it travels in the changed event.
                    this.AvailabilityErrorMessage = "Software downgrade restricted for current product.";
                }
            }

            return matchingSoftwareType;
        }

        #endregion Methods

        #endregion Private Methods
    }
}
