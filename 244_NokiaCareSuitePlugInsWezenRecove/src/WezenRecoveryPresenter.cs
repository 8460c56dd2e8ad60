using System;
using System.IO;
using Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;
using System.Diagnostics;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    /// <summary>
    /// Implements Software Update's user interactions.
    /// </summary>
    internal sealed class WezenRecoveryPresenter : IActivatable
    {
        private readonly IWezenRecoveryView view;

        private readonly IWezenRecoveryModel model;

        private ReportData reportData;

        /// <summary>
        /// Stopwatch for storing software update duration.
        /// </summary>
        private Stopwatch recoveryStopwatch;

        /// <summary>
        /// Initializes a new instance of the WezenRecoveryPresenter class.
        /// </summary>
        /// <param name="view">View to use.</param>
        /// <param name="model">Model to use.</param>
        public WezenRecoveryPresenter(IWezenRecoveryView view, IWezenRecoveryModel model)
        {
            this.view = view;
            this.model = model;
            this.recoveryStopwatch = new Stopwatch();
            this.reportData = new ReportData(Resources.Feature_DisplayName);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the list is automatically updated.
        /// </summary>
        /// <value>
        /// <c>true</c> if [automatic update list]; otherwise, <c>false</c>.
        /// </value>
        public bool AutoUpdateList
        {
            get
            {
                return model.AutoUpdateList;
            }

            set
            {
                model.AutoUpdateList = value;
            }
        }

        /// <summary>
        /// Handles the update list btn click.
        /// </summary>
        public void HandleUpdateListButtonClick()
        {
            if (!model.UpdateList(true))
            {
                view.ShowErrorDialog(Resources.OpenProductSelectionNeeded);
            }
        }

        /// <summary>
        /// Handles the find software online button click.
        /// </summary>
        public void HandleFindOnlineButtonClick()
        {
            view.ShowOnlineDatapackagesDialog((IWezenRecoveryOnlineDialogProvider)model);
        }

        /// <summary>
        /// Handles the recover button click.
        /// </summary>
        /// <param name="productCode">A product code.</param>
        /// <param name="softwareVersion">Software version chosen by the user.</param>
        /// <param name="datapackagePath">File system path to the selected data package.</param>
        public void HandleRecoverButtonClick(string productCode, string softwareVersion, string datapackagePath)
        {
            recoveryStopwatch.Reset();
            recoveryStopwatch.Start();
            reportData = new ReportData(Resources.Feature_DisplayName)
            {
                ProductType = model.GetCurrentProductType(),
                NewFirmwareVersion = softwareVersion
            };

            model.SupressEvents();
            try
            {
                var connection = model.GetCurrentConnection();
                var downloadPlugIn = model.GetDataPackageDownload();
                IPreferences prefs = model.GetPreferences();
                string softwareFileDirectory = Path.GetDirectoryName(Path.GetDirectoryName(datapackagePath));
                string downloadDirectory = Path.GetFullPath(this.GetDownloadPath());
                bool isDownloadDirectory = string.Compare(softwareFileDirectory, downloadDirectory, StringComparison.InvariantCultureIgnoreCase) == 0;
                var dataPackageInfo = new DataPackageInfo(
                    model.GetCurrentProductType(),
                    productCode,
                    softwareVersion,
                    string.Empty,
                    string.Empty,
                    datapackagePath,
                    model.IsOnlineModeAndNetworkAvailable && isDownloadDirectory ? DataPackageOnlineAvailability.Available : DataPackageOnlineAvailability.NotAvailable);
                view.ShowRecoveryDialog(dataPackageInfo, connection, downloadPlugIn, prefs);
            }
            finally
            {
                model.RestoreEvents();
            }
        }

        /// <summary>
        /// Handles the software recovery completed.
        /// </summary>
        /// <param name="error">Recovery error if applicable.</param>
        public void HandleRecoveryCompleted(Exception error)
        {
            recoveryStopwatch.Stop();
            bool isSuccess = error == null;

            reportData.UniqueReportIdentifier = isSuccess ? 46 : 126;
            reportData.UriDescription = isSuccess ? "Success" : "Failure";
            reportData.Error = error;
            reportData.OperationDuration = recoveryStopwatch.ElapsedMilliseconds;

            model.SendReport(reportData);

            if (isSuccess)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RecoveryCompletedMessage, true);
            }
            else
            {
                view.ShowSoftwareUpdateFailed(Resources.RecoveryFailedMessage, error);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Activate()
        {
            model.RecoveryInfoChanged += HandleRecoveryInfoChanged;
            model.ApplicationNetworkModeChanged += HandleNetworkModeChanged;
            model.Activate();
        }

        /// <summary>
        /// De-initializes this instance.
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
            model.ApplicationNetworkModeChanged -= HandleNetworkModeChanged;
            model.RecoveryInfoChanged -= HandleRecoveryInfoChanged;
        }

        /// <summary>
        /// Handles the software version selection change.
        /// </summary>
        /// <param name="selectedItem">Software version selected by the user.</param>
        public void HandleSoftwareVersionSelected(SoftwareVersionItem selectedItem)
        {
            if (selectedItem == null)
            {
                return;
            }

            if (this.DataPackagesPolicyCanUseDuplicatedPath() == false)
            {
                var duplicateList = new System.Collections.Generic.List<SoftwareVersionItem>(this.model.SoftwareVersions);
                var result = duplicateList.FindAll(item => selectedItem.ProductCode == item.ProductCode && this.model.CompareSoftwareVersions(selectedItem, item) == 0);

                if (result.Count > 1)
                {
                    string message = Resources.DuplicateVariant;

                    result.ForEach(item =>
                    {
                        message = message + Environment.NewLine + item.Value.ToString();
                    });

                    this.view.EnableRecovery(false);
                    this.view.ShowErrorDialog(message);
                }
                else if (this.model.GetCurrentConnection() == null)
                {
                    this.view.EnableRecovery(true);
                }
            }
            else if (this.model.GetCurrentConnection() == null)
            {
                this.view.EnableRecovery(true);
            }
        }

        /// <summary>
        /// DataPackages policy can use duplicated data packages paths
        /// (leaf directories of data packages having the same path).
        /// </summary>
        /// <returns>
        /// Wether it is allowed to use duplicated paths.
        /// </returns>
        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return this.model.DataPackagesPolicyCanUseDuplicatedPath();
        }

        /// <summary>
        /// DataPackages policy can use older data packages ("old SW version may not be selectable if newer exists").
        /// </summary>
        /// <returns>
        /// Wether it is allowed to use an old data package if a newer exist.
        /// </returns>
        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return this.model.DataPackagesPolicyCanUseOlderPackages();
        }

        /// <summary>
        /// Handles the recovery info changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Indicates whether the start button should be enabled.</param>
        private void HandleRecoveryInfoChanged(object sender, RecoveryInfoChangedEventArgs e)
        {
            var firmwareList = new System.Collections.Generic.List<SoftwareVersionItem>(e.SoftwareVersions);

            // Regarding the DataPackagesPolicy
            if (this.DataPackagesPolicyCanUseOlderPackages() == false)
            {
                firmwareList.RemoveAll(item =>
                {
                    try
                    {
                        this.model.CompareSoftwareVersions(item, item);
                        return false;
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                });

                firmwareList.RemoveAll(item => { return firmwareList.FindAll(other => item.ProductCode == other.ProductCode && this.model.CompareSoftwareVersions(item, other) < 0).Count > 0; });
            }

            var enableStartButton = e.EnableStartButton && firmwareList.Count > 0 && this.model.GetCurrentConnection() == null;

            this.view.EnableRecovery(enableStartButton);
            this.view.EnableUsbDeadPhoneRecovery(e.EnableUsbDeadPhoneFlashing);
            this.view.SetSoftwareVersions(firmwareList);
        }

        /// <summary>
        /// Handles the network mode change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleNetworkModeChanged(object sender, Net.ApplicationNetworkModeChangedEventArgs e)
        {
            this.view.EnableOnlineSearch(e.NewMode.IsOnlineMode && e.NewMode.IsNetworkAvailable);
        }

        /// <summary>
        /// Returns a full path to download directory. If default preference value is in use
        /// environment variable is expanded to the actual path.
        /// </summary>
        /// <returns>Full path to download directory.</returns>
        private string GetDownloadPath()
        {
            IPreferencesAccessor pa = this.model.GetPreferences().GetApplicationPreferenceAccessor();
            string downloadPath = pa.Read<string>("DataPackagesDownloadPath");
            return downloadPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
