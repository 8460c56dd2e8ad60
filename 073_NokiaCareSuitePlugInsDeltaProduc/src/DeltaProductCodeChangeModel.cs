/*
 * Tracks the product attached through DeltaIsi for a product code change and offers data packages,
 * reports and preferences around it. Activate subscribes to DeltaIsi state, selected connection
 * and network mode changes, then replays the current DeltaIsi state and network mode so the cached
 * values and listeners start out up to date. Each state in which the product is connected and
 * ready triggers fresh reads of product type, product code and software version. Those values are
 * kept in properties that the data package queries key on. Connection and network mode events are
 * re-raised to this model's own subscribers, and SendReport turns one ReportData into an action
 * report plus a FiRe report.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Preferences.Attributes;
using Nokia.Delta.ProductInformation;
using Nokia.Delta.Constants;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.DeltaFactory;
using System.Threading.Tasks;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    [DefaultPreferencesAttribute("Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Properties.Resources", "DeltaProductCodeChangePreferences")]
    internal sealed class DeltaProductCodeChangeModel : IDeltaProductCodeChangeModel, IActivatable
    {
        #region Constructor
        /// <summary>
        /// Only stores the dependencies. No handler is attached and nothing is read from the
        /// product until Activate runs, so the Current* properties stay null until then.
        /// </summary>
        public DeltaProductCodeChangeModel(
                IDeltaFlash deltaFlash,
                IDeltaIsi deltaIsi,
                IDeltaComponentsFactory deltaComponentsFactory,
                ISelectedConnection selectedConnection,
                IActionReporting reportSender,
                IPreferences preferences,
                IApplicationNetworkMode applicationNetworkMode,
                IDataPackageDownload dataPackageDownload,
                IFiReReporting fiReReporting,
                IDataPackagesPolicy dataPackagesPolicy,
                IDataPackageAccess dataPackageAccess)
        {
            this.DeltaFlash = deltaFlash;
            this.DeltaIsi = deltaIsi;
            this.deltaComponentsFactory = deltaComponentsFactory;
            this.selectedConnection = selectedConnection;
            this.reportSender = reportSender;
            this.preferences = preferences;
            this.applicationNetworkMode = applicationNetworkMode;
            this.dataPackageDownload = dataPackageDownload;
            this.FiReReporting = fiReReporting;
            this.dataPackagesPolicy = dataPackagesPolicy;
            this.dataPackageAccess = dataPackageAccess;
        }
        #endregion

        #region Prroperties

        /// <summary>
        /// Read again from the preference store on each get, through the accessor keyed by this
        /// type. Any exception while reading, such as a missing or unreadable entry, gives false.
        /// The setter catches nothing, so a failed write reaches the caller.
        /// </summary>
        public bool AutoUpdateList
        {
            get
            {
                try
                {
                    return this.preferences.GetPreferenceAccessor(typeof(DeltaProductCodeChangeModel)).Read<bool>("AutoUpdatePackagesList");  
                }
                catch (Exception)
                {
                     return false;              
                }              
            }
            set
            {
                this.preferences.GetPreferenceAccessor(typeof(DeltaProductCodeChangeModel)).Write<bool>("AutoUpdatePackagesList", value);
            }
        }

        /// <summary>
        /// Set only by HandledeltaAtStateChanged. It is null before the first handled state, empty
        /// after a failed read, and not cleared when the product leaves the ready state. The data
        /// package queries pass its value as it stands.
        /// </summary>
        private string currentProductType;
        public string CurrentProductType
        {
            get { return currentProductType; }
            private set { currentProductType = value; }
        }

        /// <summary>
        /// Null before the first handled state, and empty after a failed read or whenever the
        /// product is not connected and ready.
        /// </summary>
        private string currentProductCode;
        public string CurrentProductCode
        {
            get { return currentProductCode; }
            private set { currentProductCode = value; }
        }

        /// <summary>
        /// Follows the same rules as CurrentProductCode: it is filled only from a connected and
        /// ready product.
        /// </summary>
        private string currentSoftwareVersion;
        public string CurrentSoftwareVersion
        {
            get { return currentSoftwareVersion; }
            private set { currentSoftwareVersion = value; }
        }

        public IDeltaFlash DeltaFlash
        {
            get;
            private set;
        }

        public IDeltaIsi DeltaIsi
        {
            get;
            private set;
        }

        public IApplicationNetworkMode ApplicationNetworkMode
        {
            get { return this.applicationNetworkMode; }
        }

        /// <summary>
        /// Raised from HandleNetworkModeChanged with this model as sender. Activate raises it once
        /// with the current mode as both old and new.
        /// </summary>
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;        
        /// <summary>
        /// Forwards selectedConnection changes with this model as sender. Unlike network mode, the
        /// current connection is not replayed on Activate.
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;            
        public IFiReReporting FiReReporting { get; private set; }
        public IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }
        #endregion

        #region Variables

        private readonly ISelectedConnection selectedConnection;
        private readonly IActionReporting reportSender;
        private readonly IPreferences preferences;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IDataPackageAccess dataPackageAccess;
        private readonly IDeltaComponentsFactory deltaComponentsFactory;
        private IDataPackagesPolicy dataPackagesPolicy;

        #endregion

        #region Public Methods

        /// <summary>
        /// Handlers are attached before the replay. A state change that arrives between the two is
        /// then handled rather than lost. The replay passes the current state as both old and new,
        /// because the handler only looks at NewState.
        /// </summary>
        public void Activate()
        {
            this.DeltaIsi.StateChanged += this.HandledeltaAtStateChanged;
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            this.applicationNetworkMode.CurrentModeChanged += this.HandleNetworkModeChanged;

            var deltaIsiStateChangedEventArgs = new DeltaIsiStateChangedEventArgs(this.DeltaIsi.GetState(), this.DeltaIsi.GetState());
            this.HandledeltaAtStateChanged(this.DeltaIsi, deltaIsiStateChangedEventArgs);

            // Lets listeners learn the current mode at once instead of waiting for the first real
            // change.
            this.HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(this.applicationNetworkMode.GetCurrentMode(), this.applicationNetworkMode.GetCurrentMode()));
        }

        /// <summary>
        /// Detaches the same three handlers that Activate attached. The cached product values and
        /// the external subscribers of this model are kept.
        /// </summary>
        public void Deactivate()
        {
            DeltaIsi.StateChanged -= HandledeltaAtStateChanged;
            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChanged;
            this.applicationNetworkMode.CurrentModeChanged -= this.HandleNetworkModeChanged;
        }

        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
            this.DeltaIsi.SuppressEvents();
        }

        /// <summary>
        /// Each source is resumed before it is refreshed, so whatever the refresh raises reaches
        /// the handlers instead of being held back. The connection is handled before DeltaIsi.
        /// </summary>
        public void RestoreEvents()
        {
            this.selectedConnection.ResumeEvents();
            this.selectedConnection.Refresh();
            this.DeltaIsi.ResumeEvents();
            this.DeltaIsi.Refresh();
        }

        /// <summary>
        /// A null Error selects a Succeeded report with the completed message. Otherwise the report
        /// is Failed and carries the error and the failed message. The FiRe report below is built
        /// and sent in both cases.
        /// </summary>
        public void SendReport(ReportData reportData)
        {
            if (reportData.Error == null)
            {
                var report = new ActionReport("DeltaProductCodeChange", reportData.ActionDescription, ActionStatus.Succeeded,
                    Properties.Resources.ProductCodeChangeCompletedMessage);
                this.reportSender.Send(report);
            }
            else
            {
                var report = new ActionReport("DeltaProductCodeChange", reportData.ActionDescription, ActionStatus.Failed,
                    reportData.Error, Properties.Resources.ProductCodeChangeFailedMessage);
                this.reportSender.Send(report);
            }

            // Only the product type, action, duration, new firmware version, identifier, URI
            // description, API error message and debug information come from reportData. Every
            // other field is an empty string or zero, and the grading is always Bootloader.
            FiReReport fiReReport = new FiReReport(reportData.ProductType,
                    string.Empty, //actionText,
                    string.Empty, //englishActionText,
                    string.Empty, //preModelVersion
                    string.Empty, //preSwVersion
                    string.Empty, //httpStatus
                    reportData.ActionDescription,
                    string.Empty,
                    string.Empty, //localPath
                    reportData.OperationDuration,
                    0, //throughput
                    0, //fileSize, 
                    string.Empty, //fileMd5,
                    reportData.NewFirmwareVersion,
                    FirmwareGrading.Bootloader,
                    string.Empty, // postModelVersion
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    (long)reportData.UniqueReportIdentifier, // unique id of life time record
                    reportData.UriDescription, //uri description
                    0,//api code
                    reportData.ApiErrorMessage,
                    reportData.DebugInformation,
                    string.Empty,//execution path
                    string.Empty,//execution command
                    string.Empty);//fsu version

            // The returned task is not awaited, so SendReport returns before the FiRe report is
            // delivered and never sees its failures.
            FiReReporting.SendAsync(fiReReport);
        }

        public IPreferences GetPreferences()
        {
            return this.preferences;
        }

        public IConnection GetCurrentConnection()
        {
            return this.selectedConnection.Connection;
        }

        /// <summary>
        /// The null check comes first and short-circuits the other two. The product must be both
        /// connected and identified to count.
        /// </summary>
        public bool IsProductConnected()
        {
            return this.selectedConnection.Connection != null && this.selectedConnection.Connection.ProductConnected && this.selectedConnection.Connection.ProductIdentified;
        }

        public IDataPackageDownload GetDataPackageDownload()
        {
            return this.dataPackageDownload;
        }

        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return this.dataPackagesPolicy.CanShowOlderDatapackages();
        }
        /// <summary>
        /// Queries by CurrentProductType as it stands. That may be null before any ready state, or
        /// empty after a failed read. The call does not wait for a product to appear.
        /// </summary>
        public Task<System.Collections.ObjectModel.ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfLatestDataPackagesAsync(this.CurrentProductType);
        }

        public Task<System.Collections.ObjectModel.ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllDataPackagesAsync(this.CurrentProductType);
        }

        public Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllOfflineDataPackagesAsync(this.CurrentProductType);
        }

        /// <summary>
        /// Passes the info straight to dataPackageAccess and returns its task without waiting.
        /// </summary>
        public Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            return this.dataPackageAccess.GetUpdatedMandatoryFilesAsync(dataPackageInfo);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// The product is read only when the new state is both connected and ready. The three reads
        /// share one try, so if any of them throws, all three values become empty, even one that
        /// was read successfully. In the else branch only code and version are cleared and the
        /// product type keeps its last value.
        /// </summary>
        private void HandledeltaAtStateChanged(object sender, DeltaIsiStateChangedEventArgs e)
        {
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                try
                {
                    CurrentProductType = this.ReadProductType();
                    CurrentProductCode = this.ReadProductCode();
                    CurrentSoftwareVersion = this.ReadSoftwareVersion();
                }
                catch (Exception ex)
                {
                    Tracer<DeltaProductCodeChangeModel>.WriteError(ex, "Unable to Product Type or Product Code or Software Version");
                    CurrentProductType = string.Empty;
                    CurrentProductCode = string.Empty;
                    CurrentSoftwareVersion = string.Empty;
                }
            }
            else
            {
                CurrentSoftwareVersion = string.Empty;
                CurrentProductCode = string.Empty;
            }
        }

        /// <summary>
        /// Each Read method opens its own connectivity provider and disposes it on leaving the
        /// using block. It creates and initializes a fresh product information object on that
        /// connection before reading. A single ready state therefore opens three connections, one
        /// after another.
        /// </summary>
        private string ReadProductType()
        {
            using (var connectivityProvider = this.DeltaIsi.GetIsiConnectivity())
            {
                IProductInformation productInformation = this.deltaComponentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                productInformation.Initialize();

                return productInformation.ReadTypeDesignator();
            }
        }

        private string ReadProductCode()
        {
            using (var connectivityProvider = this.DeltaIsi.GetIsiConnectivity())
            {
                IProductInformation productInformation = this.deltaComponentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                productInformation.Initialize();

                return productInformation.ReadProductCode();
            }
        }

        private string ReadSoftwareVersion()
        {
            using (var connectivityProvider = this.DeltaIsi.GetIsiConnectivity())
            {
                IProductInformation productInformation = this.deltaComponentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                productInformation.Initialize();

                return productInformation.ReadParsedSwVersion();
            }
        }

        /// <summary>
        /// The null check avoids raising with no subscribers. The event is re-raised with this
        /// model as sender and the original arguments.
        /// </summary>
        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            if (this.ApplicationNetworkModeChanged != null)
            {
                this.ApplicationNetworkModeChanged(this, e);
            }
        }

        /// <summary>
        /// Like HandleNetworkModeChanged, it forwards the original arguments unchanged, with this
        /// model as sender.
        /// </summary>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            if (this.ConnectionChanged != null)
            {
                this.ConnectionChanged(this, e);
            }
        }

        #endregion Handlers
    }
}
