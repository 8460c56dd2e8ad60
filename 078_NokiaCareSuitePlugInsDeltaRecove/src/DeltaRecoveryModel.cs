/*
 * The model of the Delta recovery plug-in: the selected connection, product type and network mode
 * that the view follows, the data packages of the product type (online and offline), and the
 * reports of a recovery; after the recovery models of the other families.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DeltaRecovery.Properties;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    /// <summary>
    /// Delta recovery model.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.DeltaRecovery.Properties.Resources", "DeltaRecoveryPreferences")]
    internal sealed class DeltaRecoveryModel : IDeltaRecoveryModel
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

        public DeltaRecoveryModel(ISelectedConnection selectedConnection, IActionReporting reportSender, ISelectedProduct selectedProduct, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IDataPackageDownload dataPackageDownload, IFiReReporting fiReReporting, IDataPackagesPolicy dataPackagesPolicy, IDataPackageAccess dataPackageAccess)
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

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        public event EventHandler<SelectedProductEventArgs> SelectedProductSelectedProductTypeChanged;

        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Gets or sets whether the package list follows the selections (the plug-in's preference;
        /// off when it can't be read).
        /// </summary>
        public bool AutoUpdateList
        {
            get
            {
                try
                {
                    return this.preferences.GetPreferenceAccessor(typeof(DeltaRecoveryModel)).Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception)
                {
                    return false;
                }
            }

            set
            {
                this.preferences.GetPreferenceAccessor(typeof(DeltaRecoveryModel)).Write("AutoUpdatePackagesList", value);
            }
        }

        public bool IsOnlineModeAndNetworkAvailable
        {
            get { return this.applicationNetworkMode.IsOnlineMode && this.applicationNetworkMode.IsNetworkAvailable; }
        }

        public bool IsSelectedProductTypeForced
        {
            get { return this.selectedProduct.IsProductTypeForced; }
        }

        public void Activate()
        {
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            this.selectedProduct.ProductTypeChanged += this.HandleSelectedProductTypeChanged;
            this.applicationNetworkMode.CurrentModeChanged += this.HandleNetworkModeChanged;
            // The current mode is raised once, so the view starts from the present state.
            var mode = this.applicationNetworkMode.GetCurrentMode();
            this.HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(mode, mode));
        }

        public void Deactivate()
        {
            this.applicationNetworkMode.CurrentModeChanged -= this.HandleNetworkModeChanged;
            this.selectedProduct.ProductTypeChanged -= this.HandleSelectedProductTypeChanged;
            this.selectedConnection.ConnectionChanged -= this.HandleConnectionChanged;
        }

        public void SuppressEvents()
        {
            this.selectedConnection.SuppressEvents();
        }

        public void RestoreEvents()
        {
            this.selectedConnection.ResumeEvents();
            this.selectedConnection.Refresh();
        }

        /// <summary>
        /// Sends the action report (succeeded without an error) and the firmware repository's report.
        /// </summary>
        public void SendReport(ReportData reportData)
        {
            this.reportSender.Send(reportData.Error == null
                ? new ActionReport("DeltaRecovery", reportData.ActionDescription, ActionStatus.Succeeded, Resources.RecoveryCompletedMessage)
                : new ActionReport("DeltaRecovery", reportData.ActionDescription, ActionStatus.Failed, reportData.Error, Resources.RecoveryFailedMessage));
            this.fiReReporting.SendAsync(new FiReReport(
                reportData.ProductType, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                reportData.ActionDescription, string.Empty, string.Empty, reportData.OperationDuration, 0, 0,
                string.Empty, reportData.NewFirmwareVersion, FirmwareGrading.Unknown, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, reportData.UniqueReportIdentifier, reportData.UriDescription,
                0, reportData.ApiErrorMessage, reportData.DebugInformation, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// A phone that is connected over USB is recovered with the other features, not here: the
        /// recovery is for a phone that only shows up in its flash (emergency download) mode.
        /// </summary>
        public bool CanStartRecovery()
        {
            var mediaTypeProvider = this.selectedConnection.Connection as IMediaTypeProvider;
            return mediaTypeProvider == null || (mediaTypeProvider.MediaType != "USB" && mediaTypeProvider.MediaType != "NFPD_USB");
        }

        public string GetCurrentProductType()
        {
            return this.selectedProduct.ProductType;
        }

        public IPreferences GetPreferences()
        {
            return this.preferences;
        }

        public IConnection GetCurrentConnection()
        {
            return this.selectedConnection.Connection;
        }

        public IDataPackageDownload GetDataPackageDownload()
        {
            return this.dataPackageDownload;
        }

        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return this.dataPackagesPolicy.CanShowOlderDatapackages();
        }

        public Task<ReadOnlyCollection<DataPackage>> GetLatestAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfLatestDataPackagesAsync(this.selectedProduct.ProductType);
        }

        public Task<ReadOnlyCollection<DataPackage>> GetAllAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllDataPackagesAsync(this.selectedProduct.ProductType);
        }

        public Task<ReadOnlyCollection<DataPackage>> GetOfflineAvailableDataPackagesAsync()
        {
            return this.dataPackageAccess.GetListOfAllOfflineDataPackagesAsync(this.selectedProduct.ProductType);
        }

        public Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            return this.dataPackageAccess.GetUpdatedMandatoryFilesAsync(dataPackageInfo);
        }

        private void HandleSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            var handler = this.SelectedProductSelectedProductTypeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            var handler = this.ConnectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            var handler = this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
