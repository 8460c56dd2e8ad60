#region Using Directives

using System;

using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.SirrahRecovery.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

#endregion

[assembly: PlugInPreferences(typeof(Nokia.CareSuite.PlugIns.SirrahRecovery.SirrahRecoveryModel))]

namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    /// <summary>
    /// Sirrah recovery model.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.SirrahRecovery.Properties.Resources", "SirrahRecoveryPreferences")]
    internal sealed class SirrahRecoveryModel : ISirrahRecoveryModel, IActivatable
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly IActionReporting reportSender;
        private readonly ISelectedProduct selectedProduct;
        private readonly IPreferences preferences;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IFiReReporting fiReReporting;
        private readonly IDataPackagesPolicy dataPackagesPolicy;
        private readonly IDataPackageAccess dataPackageAccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahRecoveryModel" /> class.
        /// </summary>
        /// <param name="selectedConnection">Selected connection.</param>
        /// <param name="reportSender">Report sender.</param>
        /// <param name="selectedProduct">Selected product.</param>
        /// <param name="preferences">Preferences.</param>
        /// <param name="applicationNetworkMode">Application network mode.</param>
        /// <param name="dataPackageDownload">Data package download.</param>
        /// <param name="fiReReporting">FiReReporting class instance.</param>
        /// <param name="dataPackagesPolicy">Data package policy.</param>
        /// <param name="dataPackageAccess">DataPackageAccess class instance.</param>
        public SirrahRecoveryModel(ISelectedConnection selectedConnection, IActionReporting reportSender, ISelectedProduct selectedProduct, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IDataPackageDownload dataPackageDownload, IFiReReporting fiReReporting, IDataPackagesPolicy dataPackagesPolicy, IDataPackageAccess dataPackageAccess)
        {
            this.selectedConnection = selectedConnection;
            this.reportSender = reportSender;
            this.selectedProduct = selectedProduct;
            this.preferences = preferences;
            this.applicationNetworkMode = applicationNetworkMode;
            this.dataPackageDownload = dataPackageDownload;
            this.fiReReporting = fiReReporting;
            this.dataPackagesPolicy = dataPackagesPolicy;
            this.dataPackageAccess = dataPackageAccess;
        }

        /// <summary>
        /// Fired after application network mode changed.
        /// </summary>
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Fired after selected product changed.
        /// </summary>
        public event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;

        /// <summary>
        /// Fired after connection changed.
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Gets or sets a value indicating whether model auto updates list.
        /// </summary>
        public bool AutoUpdateList
        {
            get
            {
                try
                {
                    // Any failure while reading the preference, such as a missing or unreadable
                    // value, is reported as false, so auto update stays off.
                    var preferenceAccessor = preferences.GetPreferenceAccessor(typeof(SirrahRecoveryModel));
                    return preferenceAccessor.Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception)
                {
                    return false;
                }
            }

            set
            {
                // Unlike the getter, write errors are not caught and reach the caller.
                var preferenceAccessor = preferences.GetPreferenceAccessor(typeof(SirrahRecoveryModel));
                preferenceAccessor.Write("AutoUpdatePackagesList", value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether online mode is enabled and network is available.
        /// </summary>
        public bool IsOnlineModeAndNetworkAvailable
        {
            get
            {
                // Both are needed: online mode with no network, or a network while offline, counts
                // as unavailable.
                return applicationNetworkMode.IsOnlineMode && applicationNetworkMode.IsNetworkAvailable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether selected product is forced.
        /// </summary>
        public bool IsSelectedProductTypeForced
        {
            get
            {
                return this.selectedProduct.IsProductTypeForced;
            }
        }

        /// <summary>
        /// Method to do work and start watching events.
        /// </summary>
        public void Activate()
        {
            // Subscribing before the initial raise means no later mode change is missed between
            // the two steps.
            selectedConnection.ConnectionChanged += HandleConnectionChanged;
            selectedProduct.ProductTypeChanged += HandleSelectedProductSelectedProductTypeChanged;
            this.applicationNetworkMode.CurrentModeChanged += HandleNetworkModeChanged;
            // The current mode is raised once on activation as both old and new, so listeners get
            // the starting state without waiting for a change.
            HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(this.applicationNetworkMode.GetCurrentMode(), this.applicationNetworkMode.GetCurrentMode()));
        }

        /// <summary>
        /// Method to stop watching events.
        /// </summary>
        public void Deactivate()
        {
            // Handlers are removed in reverse order of Activate; each must match a += there, or
            // the model stays referenced by the sources.
            this.applicationNetworkMode.CurrentModeChanged -= HandleNetworkModeChanged;
            selectedProduct.ProductTypeChanged -= HandleSelectedProductSelectedProductTypeChanged;
            selectedConnection.ConnectionChanged -= HandleConnectionChanged;
        }

        /// <summary>
        /// Suppresses events in isi connectivity.
        /// </summary>
        public void SuppressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Resumes events in isi connectivity.
        /// </summary>
        public void RestoreEvents()
        {
            // Events are resumed first, so the change raised by Refresh reaches this model's
            // handlers.
            selectedConnection.ResumeEvents();
            selectedConnection.Refresh();
        }

        /// <summary>
        /// Sends the report.
        /// </summary>
        /// <param name="reportData">The report data.</param>
        public void SendReport(ReportData reportData)
        {
            // A report is successful only when no error was set; the action report status and
            // message follow from that alone.
            if (reportData.Error == null)
            {
                var actionReport = new ActionReport("WezenRecovery", reportData.ActionDescription, ActionStatus.Succeeded, Resources.RecoveryCompletedMessage);
                this.reportSender.Send(actionReport);
            }
            else
            {
                var actionReport = new ActionReport("WezenRecovery", reportData.ActionDescription, ActionStatus.Failed, reportData.Error, Resources.RecoveryFailedMessage);
                this.reportSender.Send(actionReport);
            }

            // The field report is sent in both cases, and most fields are fixed empty strings or
            // zero, so only the ReportData values vary.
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
            // The field report is sent without waiting, so its failure does not surface here.
            this.fiReReporting.SendAsync(fiReReport);
        }

        /// <summary>
        /// Checks if the connectivity is of usb type.
        /// </summary>
        /// <returns>Returns false for actions with pressing power button.</returns>
        public bool CanStartRecovery()
        {
            // A connection that does not provide a media type is treated as not USB.
            var isUsbCable = this.selectedConnection.Connection is IMediaTypeProvider &&
              (((IMediaTypeProvider)this.selectedConnection.Connection).MediaType == "USB" ||
               ((IMediaTypeProvider)this.selectedConnection.Connection).MediaType == "NFPD_USB");

            // A USB or NFPD_USB cable makes this return false, and any other connection returns
            // true.
            if (isUsbCable)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets preferences.
        /// </summary>
        /// <returns>Preferences.</returns>
        public IPreferences GetPreferences()
        {
            return preferences;
        }

        /// <summary>
        /// Gets current selected connection.
        /// </summary>
        /// <returns>Current connection.</returns>
        public IConnection GetCurrentConnection()
        {
            return this.selectedConnection.Connection;
        }

        /// <summary>
        /// Gets current product type.
        /// </summary>
        /// <returns>Current product type.</returns>
        public string GetCurrentProductType()
        {
            return this.selectedProduct.ProductType;
        }

        /// <summary>
        /// Gets data package download.
        /// </summary>
        /// <returns>Data package download.</returns>
        public IDataPackageDownload GetDataPackageDownload()
        {
            return this.dataPackageDownload;
        }

        /// <summary>
        /// Checks if policy can use older packages.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return dataPackagesPolicy.CanShowOlderDatapackages();
        }

        /// <summary>
        /// Gets latest available data packages async.
        /// </summary>
        /// <returns>Latest data package infos.</returns>
        public Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync()
        {
            // The product type is read at call time, so a product change between calls changes
            // which packages are listed.
            return this.dataPackageAccess.GetListOfLatestDataPackagesAsync(selectedProduct.ProductType);
        }

        /// <summary>
        /// Gets all available data packages async.
        /// </summary>
        /// <returns>All data package infos.</returns>
        public Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllDataPackagesAsync(selectedProduct.ProductType);
        }

        /// <summary>
        /// Gets all data package offline infos.
        /// </summary>
        /// <returns>Offline data package infos.</returns>
        public Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllOfflineDataPackagesAsync(selectedProduct.ProductType);
        }

        /// <summary>
        /// Gets updated mandatory files async.
        /// </summary>
        /// <param name="dataPackageInfo">Data package info.</param>
        /// <returns>Updated data package info.</returns>
        public Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            return this.dataPackageAccess.GetUpdatedMandatoryFilesAsync(dataPackageInfo);
        }

        /// <summary>
        /// Handles selected product type changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleSelectedProductSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            // The handler is copied to a local, so an unsubscribe on another thread between the
            // check and the call cannot cause a null call.
            var handler = this.SelectedProductSelectedProductTypeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handles selected connection changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            var handler = this.ConnectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handles application network mode changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            var handler = this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                // Listeners see this model as the sender, not the original source.
                handler(this, e);
            }
        }
    }
}
