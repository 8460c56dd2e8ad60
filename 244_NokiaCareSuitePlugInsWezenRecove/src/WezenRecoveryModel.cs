using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Wezen.VariantPackage.DataPackage20;
using Nokia.Packages.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    /// <summary>
    /// Model for Feature "Software update".
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.WezenRecovery.Properties.Resources", "WezenRecoveryPreferences")]
    internal sealed class WezenRecoveryModel : IWezenRecoveryModel, IActivatable, IWezenRecoveryOnlineDialogProvider
    {
        private const string DataPackagesDirectoryPathPreferenceName = "DataPackagesSearchPath";
        private const string DataPackagesDownloadPathPreferenceName = "DataPackagesDownloadPath";
        private readonly ISelectedConnection selectedConnection;
        private readonly IActionReporting reportSender;
        private readonly ISelectedProduct selectedProduct;
        private readonly IPreferences preferences;
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IDownloadManager downloadManager;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IFiReManager fiReManager;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly Applications.IApplicationInfo applicationInfo;
        private readonly IFiReReporting fiReReporting;
        private IDataPackagesPolicy dataPackagesPolicy;
        
        public WezenRecoveryModel(
            ISelectedConnection selectedConnection,
            IActionReporting reportSender,
            ISelectedProduct selectedProduct,
            IPreferences preferences,
            ILocalDataPackageAccess localDataPackageAccess,
            IDownloadManager downloadManager,
            IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager,
            IDataPackageDownload dataPackageDownload,
            Applications.IApplicationInfo applicationInfo,
            IFiReReporting fiReReporting,
            IDataPackagesPolicy dataPackagesPolicy)
        {
            this.selectedConnection = selectedConnection;
            this.reportSender = reportSender;
            this.selectedProduct = selectedProduct;
            this.preferences = preferences;
            this.localDataPackageAccess = localDataPackageAccess;
            this.downloadManager = downloadManager;
            this.applicationNetworkMode = applicationNetworkMode;
            this.fiReManager = fiReManager;
            this.dataPackageDownload = dataPackageDownload;
            this.applicationInfo = applicationInfo;
            this.fiReReporting = fiReReporting;
            this.dataPackagesPolicy = dataPackagesPolicy;

            SoftwareVersions = new Collection<SoftwareVersionItem>();
        }

        /// <summary>
        /// Occurs when recovery info changed.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1030:UseEventsWhereAppropriate",
            Justification = "RecoveryInfoChanged is raised when SoftwareVersions is changed by internal logic.")]
        public event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

        /// <summary>
        /// Occurs when the application network mode is changed.
        /// </summary>
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Gets the software versions.
        /// </summary>
        public ICollection<SoftwareVersionItem> SoftwareVersions { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether to list is automatically updated.
        /// </summary>
        /// <value><c>true</c> if [automatic update list]; otherwise, <c>false</c>.</value>
        public bool AutoUpdateList
        {
            get
            {
                try
                {
                    var preferencesAccessor = preferences.GetPreferenceAccessor(GetType());
                    return preferencesAccessor.Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception)
                {
                    return false;
                }
            }

            set
            {
                var preferencesAccessor = preferences.GetPreferenceAccessor(GetType());
                preferencesAccessor.Write("AutoUpdatePackagesList", value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether online mode is enabled and network is available in the application.
        /// </summary>
        /// <value>
        /// <c>true</c> if the application is in online mode and the network is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsOnlineModeAndNetworkAvailable
        {
            get { return applicationNetworkMode.IsOnlineMode && applicationNetworkMode.IsNetworkAvailable; }
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            SoftwareVersions.Clear();
            selectedConnection.ConnectionChanged += HandleConnectionChanged;
            selectedProduct.ProductTypeChanged += HandleSelectedProductSelectedProductTypeChanged;
            applicationNetworkMode.CurrentModeChanged += HandleNetworkModeChanged;
            UpdateList(AutoUpdateList);
            downloadManager.DownloadCompleted += HandleDownloadCompleted;
            HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(applicationNetworkMode.GetCurrentMode(), applicationNetworkMode.GetCurrentMode()));
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            downloadManager.DownloadCompleted -= HandleDownloadCompleted;
            applicationNetworkMode.CurrentModeChanged -= HandleNetworkModeChanged;
            selectedProduct.ProductTypeChanged -= HandleSelectedProductSelectedProductTypeChanged;
            selectedConnection.ConnectionChanged -= HandleConnectionChanged;
        }

        /// <summary>
        /// Compares two software versions.
        /// </summary>
        /// <param name="item1">The first software version item.</param>
        /// <param name="item2">The second software version item.</param>
        /// <returns>Long number that depends on comparison value. 1 if an older version is on top of the newer one, -1 if the newer version is on top of the older one otherwise 0.</returns>
        public int CompareSoftwareVersions(SoftwareVersionItem item1, SoftwareVersionItem item2)
        {
            var comparisonResult = SwVersionComparer.CompareVersions(item1.Version, item2.Version);
            if (comparisonResult == SwVersionComparisonResult.Higher)
            {
                return 1;
            }
            else if (comparisonResult == SwVersionComparisonResult.Lower)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Supresses connection events.
        /// </summary>
        public void SupressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Restores connection events.
        /// </summary>
        public void RestoreEvents()
        {
            selectedConnection.ResumeEvents();
            selectedConnection.Refresh();
        }

        /// <summary>
        /// Updates the list.
        /// </summary>
        /// <param name="fullUpdate">if set to <c>true</c> the list is fully updated.</param>
        /// <returns>Whether the operation was success.</returns>
        public bool UpdateList(bool fullUpdate)
        {
            bool operationSuccess = false;

            try
            {
                if (selectedProduct.IsProductTypeForced)
                {
                    if (fullUpdate)
                    {
                        UpdateRecoveryInfo();
                        operationSuccess = true;
                    }
                }
            }
            catch (COMException comException)
            {
                Tracer<WezenRecoveryModel>.WriteError(comException);
            }
            finally
            {
                OnRecoveryInfoChanged(new RecoveryInfoChangedEventArgs(SoftwareVersions, selectedConnection.Connection == null, selectedConnection.Connection == null && selectedProduct.IsProductTypeForced));
            }

            return operationSuccess;
        }

        /// <summary>
        /// Sends the report.
        /// </summary>
        /// <param name="reportData">The report content.</param>
        public void SendReport(ReportData reportData)
        {
            if (reportData.Error == null)
            {
                var actionReport = new ActionReport(
                        "WezenRecovery",
                        reportData.ActionDescription,
                        ActionStatus.Succeeded,
                        Resources.RecoveryCompletedMessage);

                reportSender.Send(actionReport);
            }
            else
            {
                var actionReport = new ActionReport(
                    "WezenRecovery",
                    reportData.ActionDescription,
                    ActionStatus.Failed,
                    reportData.Error,
                    Resources.RecoveryFailedMessage);

                reportSender.Send(actionReport);
            }

            var fiReReport = new FiReReport(
                reportData.ProductType, // ProductType,
                string.Empty, // BarCode,
                string.Empty, // ProductDescription,
                string.Empty, // IMEI,
                string.Empty, // ProductionDate,
                string.Empty, // ClosureDate,
                reportData.ActionDescription, // ActionDescription,
                string.Empty, // ReferenceProductCode,
                string.Empty, // ReferenceProductSoftwareVersion,
                reportData.OperationDuration, // OperationDurationMilliSeconds,
                0, // GripVoltage,
                0, // BatteryLevel,
                string.Empty, // BatteryStatus,
                reportData.NewFirmwareVersion, // FirmwareVersion,
                FirmwareGrading.NotSet, // FirmwareGrading,
                string.Empty, // OutputValues,
                string.Empty, // OperationMode,
                string.Empty, // LocalCompetences,
                string.Empty, // BulletinText,
                string.Empty, // AdditionalFirmwareVersions,
                (long)reportData.UniqueReportIdentifier, // Uri,
                reportData.UriDescription, // UriDescription,
                0, // UriSequence,
                reportData.ApiErrorMessage, // ApiErrorMessage,
                reportData.DebugInformation, // ApiErrorSource,
                string.Empty, // ApiArguments,
                string.Empty,
                string.Empty); // RequestPath
            fiReReporting.SendAsync(fiReReport);
        }

        /// <summary>
        /// Gets the data package paths.
        /// </summary>
        /// <returns>Collection of paths from where data packages are searched.</returns>
        public List<string> GetDataPackagePaths()
        {
            IPreferencesAccessor pa = preferences.GetApplicationPreferenceAccessor();
            ReadOnlyCollection<string> paths = pa.ReadMany<string>(DataPackagesDirectoryPathPreferenceName);
            var pathList = new List<string>();
            foreach (string path in paths)
            {
                pathList.Add(path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            }

            return pathList;
        }

        /// <summary>
        /// Gets the download path.
        /// </summary>
        /// <returns>
        /// Chosen data package download path.
        /// </returns>
        public string GetDownloadPath()
        {
            IPreferencesAccessor pa = preferences.GetApplicationPreferenceAccessor();
            string downloadPath = pa.Read<string>(DataPackagesDownloadPathPreferenceName);
            return downloadPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Gets the download manager.
        /// </summary>
        /// <returns>
        /// Download manager reference.
        /// </returns>
        public IDownloadManager GetDownloadManager()
        {
            return downloadManager;
        }

        /// <summary>
        /// Gets the fi re manager.
        /// </summary>
        /// <returns>
        /// Fire manager reference.
        /// </returns>
        public IFiReManager GetFiReManager()
        {
            return fiReManager;
        }

        /// <summary>
        /// Gets the preferences.
        /// </summary>
        /// <returns>
        /// Preferences for the application.
        /// </returns>
        public IPreferences GetPreferences()
        {
            return preferences;
        }

        /// <summary>
        /// Gets the current product type. 
        /// </summary>
        /// <returns>
        /// Current product type.
        /// </returns>
        public string GetCurrentProductType()
        {
            return selectedProduct.ProductType;
        }

        /// <summary>
        /// Gets the application info.
        /// </summary>
        /// <returns>
        /// Application info.
        /// </returns>
        public Applications.IApplicationInfo GetApplicationInfo()
        {
            return applicationInfo;
        }

        /// <summary>
        /// Gets the current connection.
        /// </summary>
        public IConnection GetCurrentConnection()
        {
            return selectedConnection.Connection;
        }

        /// <summary>
        /// Gets the data package download.
        /// </summary>
        /// <returns>
        /// Data package download plug-in reference.
        /// </returns>
        public IDataPackageDownload GetDataPackageDownload()
        {
            return dataPackageDownload;
        }

        /// <summary>
        /// Checks is it policy allows to use duplicated data packages paths
        /// (leaf directories of data packages having the same path).
        /// </summary>
        /// <returns>
        /// True if duplicated paths can be used otherwise false.
        /// </returns>
        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return dataPackagesPolicy.CanShowDuplicatedPaths();
        }

        /// <summary>
        /// Checks is it policy allows to use older data packages
        /// (software versions older than the up-to-date ones).
        /// </summary>
        /// <returns>
        /// True if older data packages can be used otherwise false.
        /// </returns>
        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return dataPackagesPolicy.CanShowOlderDatapackages();
        }

        /// <summary>
        /// Handles the selected product changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event data.</param>
        private void HandleSelectedProductSelectedProductTypeChanged(object sender, Nokia.CareSuite.PlugIns.ProductSelection.SelectedProductEventArgs e)
        {
            SoftwareVersions.Clear();
            UpdateList(AutoUpdateList);
        }

        /// <summary>
        /// Handles download completion 
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Additional information about the download task.</param>
        private void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            UpdateList(AutoUpdateList);
        }

        /// <summary>
        /// Executes when the application network mode is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ApplicationNetworkModeChangedEventArgs"/> instance containing the event data.</param>
        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            var handler = ApplicationNetworkModeChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handles the connection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            UpdateList(AutoUpdateList);
        }

        /// <summary>
        /// Raises the <see cref="E:RecoveryInfoChanged"/> event.
        /// </summary>
        /// <param name="e">Contains data for the <see cref="E:RecoveryInfoChanged"/> event.</param>
        private void OnRecoveryInfoChanged(RecoveryInfoChangedEventArgs e)
        {
            var handler = RecoveryInfoChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Updates the recovery info.
        /// </summary>
        private void UpdateRecoveryInfo()
        {
            var vplPathList = new List<string>();
            SoftwareVersions.Clear();

            string productType = selectedProduct.ProductType;
            if (!string.IsNullOrEmpty(productType))
            {
                try
                {
                    foreach (string vplPath in localDataPackageAccess.GetVplPathList(productType, GetDataPackagePaths()))
                    {
                        if (!vplPathList.Contains(vplPath))
                        {
                            vplPathList.Add(vplPath);
                            SoftwareVersions.Add(this.CreateSoftwareVersionItem(vplPath));
                        }
                    }
                }
                catch (Exception exception)
                {
                    Tracer<WezenRecoveryModel>.WriteError(exception, "Get Vpl path failed eg. disconnected network drive.");
                }
            }
        }

        /// <summary>
        /// Creates the software version item from the given data package path.
        /// </summary>
        /// <param name="vplPath">The data package path.</param>
        /// <returns>Software version item.</returns>
        private SoftwareVersionItem CreateSoftwareVersionItem(string vplPath)
        {
            return new SoftwareVersionItem(
                    localDataPackageAccess.GetProductCodeFromVpl(vplPath),
                    localDataPackageAccess.GetVariantDescriptionFromVpl(vplPath),
                    localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath),
                    localDataPackageAccess.GetVariantVersionFromVpl(vplPath),
                    vplPath);
        }
    }
}
