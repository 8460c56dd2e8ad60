/*
 * Keeps the list of recovery data packages found on disk for the selected product type, and tells
 * listeners each time that list is rebuilt. Activate subscribes to connection, product-type,
 * network-mode and download-completed events, and Deactivate removes them. The connection, product
 * and download handlers re-run UpdateList with the AutoUpdateList preference. UpdateList refills
 * SoftwareVersions only when the product type is forced and a full update is requested, but it
 * raises RecoveryInfoChanged on every call. The model also turns ReportData into action and FiRe
 * reports and hands its injected services to the presenter through getter methods.
 */
using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.PelravikRecovery.Properties;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using System.Collections.Generic;
using Nokia.Packages.VariantPackage.DataPackage20;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// Default values for the preferences read through this class's own accessor, such as
    /// AutoUpdatePackagesList, come from the named resource.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources", "PelravikRecoveryPreferences")]
    internal sealed class PelravikRecoveryModel : IPelravikRecoveryModel, IActivatable, IPelravikRecoveryOnlineDialogProvider
    {
        /// <summary>
        /// Both names are read through the application-wide preference accessor, not through this
        /// class's accessor, so they are shared settings.
        /// </summary>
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
        private readonly IApplicationInfo applicationInfo;
        private readonly IFiReReporting fiReReporting;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private IDataPackagesPolicy dataPackagesPolicy;

        public PelravikRecoveryModel(ISelectedConnection selectedConnection,
            IActionReporting reportSender, ISelectedProduct selectedProduct, IPreferences preferences,
            ILocalDataPackageAccess localDataPackageAccess, IDownloadManager downloadManager, IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager, IDataPackageDownload dataPackageDownload,
            IApplicationInfo applicationInfo,
            IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, IDataPackagesPolicy dataPackagesPolicy)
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
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.dataPackagesPolicy = dataPackagesPolicy;

            // The list starts empty and keeps the same instance afterwards, because Activate and
            // the handlers clear it and refill it in place; event args receive this same instance.
            SoftwareVersions = new Collection<SoftwareVersionItem>();
        }

        public ICollection<SoftwareVersionItem> SoftwareVersions { get; private set; }

        public event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// True only when online mode is on and the network is reachable; either one being off
        /// gives false.
        /// </summary>
        public bool IsOnlineModeAndNetworkAvailable
        {
            get
            {
                return applicationNetworkMode.IsOnlineMode && applicationNetworkMode.IsNetworkAvailable;
            }
        }

        public bool AutoUpdateList
        {
            get
            {
                // Any exception while reading the preference, for example when the value is
                // missing or unreadable, counts as false, so automatic refresh stays off.
                try
                {
                    return preferences.GetPreferenceAccessor(typeof(PelravikRecoveryModel)).Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                preferences.GetPreferenceAccessor(typeof(PelravikRecoveryModel)).Write<bool>("AutoUpdatePackagesList", value);
            }
        }

        public void Activate()
        {
            // Clearing first means a new activation never shows versions from an earlier session,
            // even when AutoUpdateList is false and the list is not rebuilt.
            SoftwareVersions.Clear();
            selectedConnection.ConnectionChanged += HandleConnectionChanged;
            selectedProduct.ProductTypeChanged += HandleSelectedProductSelectedProductTypeChanged;
            applicationNetworkMode.CurrentModeChanged += HandleNetworkModeChanged;
            // Even without a rebuild, UpdateList raises RecoveryInfoChanged, so listeners receive
            // the emptied list and the current connection flags.
            UpdateList(AutoUpdateList);
            downloadManager.DownloadCompleted += HandleDownloadCompleted;
            // Raises the mode event once, with the current mode as both the old and the new value,
            // so subscribers set their initial online state without waiting for a real change.
            HandleNetworkModeChanged(this,
                new ApplicationNetworkModeChangedEventArgs(applicationNetworkMode.GetCurrentMode(),
                                                           applicationNetworkMode.GetCurrentMode()));
        }

        public void Deactivate()
        {
            // Unsubscribes in the reverse order of Activate.
            downloadManager.DownloadCompleted -= HandleDownloadCompleted;
            applicationNetworkMode.CurrentModeChanged -= HandleNetworkModeChanged;
            selectedProduct.ProductTypeChanged -= HandleSelectedProductSelectedProductTypeChanged;
            selectedConnection.ConnectionChanged -= HandleConnectionChanged;
        }

        /// <summary>
        /// Turns the comparer's result into a sign: 1 when item1 is Higher, -1 when it is Lower,
        /// and 0 for any other result. The presenter uses 0 as "same version" and a value below 0
        /// as "older". Any exception from CompareVersions propagates, and the presenter uses that
        /// to drop unreadable versions.
        /// </summary>
        public int CompareSoftwareVersions(SoftwareVersionItem item1, SoftwareVersionItem item2)
        {
            var comparisonResult = SwVersionComparer.CompareVersions(item1.Version, item2.Version);
            if (comparisonResult == SwVersionComparisonResult.Higher)
            {
                return 1;
            }
            if (comparisonResult == SwVersionComparisonResult.Lower)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Only connection events are paused; product, network-mode and download events still
        /// arrive.
        /// </summary>
        public void SupressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Events are resumed before Refresh, the reverse of SupressEvents. The presenter calls
        /// this from a finally block, so it runs even if showing the dialog throws.
        /// </summary>
        public void RestoreEvents()
        {
            selectedConnection.ResumeEvents();
            selectedConnection.Refresh();
        }

        /// <summary>
        /// Returns true only when the product type is forced, fullUpdate is true and
        /// UpdateRecoveryInfo finishes. Otherwise the list is left as it was. A COMException is
        /// traced and gives false. Other exceptions propagate, but the finally block still raises
        /// the event first.
        /// </summary>
        public bool UpdateList(bool fullUpdate)
        {
            var success = false;
            try
            {
                if (selectedProduct.IsProductTypeForced)
                {
                    if (fullUpdate)
                    {
                        UpdateRecoveryInfo();
                        success = true;
                    }
                }
            }
            catch(COMException ex)
            {
                Tracer<PelravikRecoveryModel>.WriteError(ex);
            }
            finally
            {
                // Both flags depend on there being no connection; the second also requires a
                // forced product type. The presenter reads them as the start-button and USB
                // dead-phone flags.
                OnRecoveryInfoChanged(new RecoveryInfoChangedEventArgs(SoftwareVersions,
                    selectedConnection.Connection == null,
                    selectedConnection.Connection == null && selectedProduct.IsProductTypeForced));
            }

            return success;
        }

        private void HandleSelectedProductSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            // Clearing before UpdateList prevents versions of the previous product from staying
            // visible when AutoUpdateList is false and no rebuild happens.
            SoftwareVersions.Clear();
            UpdateList(AutoUpdateList);
        }

        private void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            UpdateList(AutoUpdateList);
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            if (ApplicationNetworkModeChanged != null)
            {
                ApplicationNetworkModeChanged(this, e);
            }
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            UpdateList(AutoUpdateList);
        }

        private void OnRecoveryInfoChanged(RecoveryInfoChangedEventArgs e)
        {
            if (RecoveryInfoChanged != null)
            {
                RecoveryInfoChanged(this, e);
            }
        }

        /// <summary>
        /// Rebuilds the list from the VPL paths that the local package access finds for the product
        /// type under the configured search directories. A null or empty product type leaves the
        /// list empty.
        /// </summary>
        private void UpdateRecoveryInfo()
        {
            List<string> pathList = new List<string>();
            SoftwareVersions.Clear();

            string productType = selectedProduct.ProductType;
            if (!string.IsNullOrEmpty(productType))
            {
                foreach (string vplPath in localDataPackageAccess.GetVplPathList(productType, GetDataPackagePaths()))
                {
                    // Paths the lookup returns more than once are added only once. string equality
                    // is ordinal, so paths that differ only in letter case are both kept.
                    if (!pathList.Contains(vplPath))
                    {
                        pathList.Add(vplPath);
                        SoftwareVersions.Add(CreateSoftwareVersionItem(vplPath));
                    }
                }
            }
        }

        private SoftwareVersionItem CreateSoftwareVersionItem(string vplPath)
        {
            // Each field is read separately from the VPL file at vplPath, and the path itself is
            // kept in the item.
            return new SoftwareVersionItem(
                localDataPackageAccess.GetProductCodeFromVpl(vplPath),
                localDataPackageAccess.GetVariantDescriptionFromVpl(vplPath),
                localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath),
                localDataPackageAccess.GetVariantVersionFromVpl(vplPath),
                vplPath);
        }

        /// <summary>
        /// Sends one action report, Succeeded when Error is null and Failed with the error
        /// otherwise. A FiRe report follows in both cases.
        /// </summary>
        public void SendReport(ReportData reportData)
        {
            if (reportData.Error == null)
            {
                var actionReport = new ActionReport("PelravikRecovery", reportData.ActionDescription, ActionStatus.Succeeded, Resources.RecoveryCompletedMessage);
                reportSender.Send(actionReport);
            }
            else
            {
                var failureActionReport = new ActionReport("PelravikRecovery", reportData.ActionDescription,
                    ActionStatus.Failed, reportData.Error, Resources.RecoveryFailedMessage);
                reportSender.Send(failureActionReport);
            }
            
            // Only the product type, action, duration, new firmware version, identifier, URI
            // description, API error and debug fields come from reportData; the rest are empty
            // strings, zeros or NotDefined.
            var fireReport = new FiReReport(reportData.ProductType,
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
                FirmwareGrading.NotDefined,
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
            // Sent asynchronously; SendReport does not wait for it to complete.
            fiReReporting.SendAsync(fireReport);
        }

        #region IPelravikRecoveryModel Members

        /// <summary>
        /// Reads every value of the search-path preference and replaces the
        /// $(CommonApplicationData) token with the machine's common application data folder. For
        /// example, "$(CommonApplicationData)\Packages" becomes "C:\ProgramData\Packages" where
        /// that folder is C:\ProgramData. Replace is case-sensitive, so other spellings of the
        /// token stay as written.
        /// </summary>
        public List<string> GetDataPackagePaths()
        {
            IPreferencesAccessor prefsAccessor = preferences.GetApplicationPreferenceAccessor();
            ReadOnlyCollection<string> directoryPathCollection = prefsAccessor.ReadMany<string>(DataPackagesDirectoryPathPreferenceName);
            List<string> directoryPath = new List<string>();
            foreach (string dir in directoryPathCollection)
            {
                directoryPath.Add(
                    dir.Replace(@"$(CommonApplicationData)", 
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)));
            }
            return directoryPath;
        }

        /// <summary>
        /// Applies the same token expansion to the single download-path preference. The presenter
        /// repeats this logic with the literal name, so a change to the name or the token must be
        /// made in both places.
        /// </summary>
        public string GetDownloadPath()
        {
            IPreferencesAccessor prefsAccessor = preferences.GetApplicationPreferenceAccessor();
            string downloadPath = prefsAccessor.Read<string>(DataPackagesDownloadPathPreferenceName);
            return downloadPath.Replace(@"$(CommonApplicationData)",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }

        public IDataPackageDownload GetDataPackageDownload()
        {
            return dataPackageDownload;
        }

        public IFiReManager GetFiReManager()
        {
            return fiReManager;
        }

        public IPreferences GetPreferences()
        {
            return preferences;
        }

        public ISoftwareUpdatePolicy GetSoftwareUpdatePolicy()
        {
            return softwareUpdatePolicy;
        }

        public string GetCurrentProductType()
        {
            return selectedProduct.ProductType;
        }

        public IApplicationInfo GetApplicationInfo()
        {
            return applicationInfo;
        }

        public IConnection GetCurrentConnection()
        {
            return selectedConnection.Connection;
        }

        /// <summary>
        /// The presenter uses these two policy checks to decide whether duplicate variants block
        /// recovery and whether older versions are hidden.
        /// </summary>
        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return dataPackagesPolicy.CanShowDuplicatedPaths();
        }

        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return dataPackagesPolicy.CanShowOlderDatapackages();
        }

        #endregion
    }
}
