/*
 * Connects the recovery view to the model. It subscribes to model events before activating the
 * model, turns each RecoveryInfoChanged into a filtered version list and button states, and
 * responds to user actions. A recovery is timed from HandleRecoverButtonClick, which builds the
 * package info and opens the recovery dialog, until HandleRecoveryCompleted, which fills
 * reportData, sends the reports through the model and shows the result. Policy checks decide
 * whether duplicate variants block recovery and whether older or unreadable versions are hidden.
 */
using System;
using System.Diagnostics;
using System.IO;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.PelravikRecovery.Properties;
using Nokia.CareSuite.Preferences;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    internal sealed class PelravikRecoveryPresenter : IActivatable
    {
        private readonly IPelravikRecoveryView view;
        private readonly IPelravikRecoveryModel model;
        private readonly Stopwatch recoveryStopwatch;
        /// <summary>
        /// Replaced at each recover click and completed in HandleRecoveryCompleted. The
        /// constructor's instance keeps it non-null if completion arrives without a preceding
        /// click.
        /// </summary>
        private ReportData reportData;

        public PelravikRecoveryPresenter(IPelravikRecoveryView view, IPelravikRecoveryModel model)
        {
            this.view = view;
            this.model = model;
            recoveryStopwatch = new Stopwatch();
            reportData = new ReportData(Resources.Feature_DisplayName);
        }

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

        public void HandleUpdateListButtonClick()
        {
            // UpdateList(true) returns false when the product type is not forced or a COM error
            // occurred; both cases show the same prompt.
            if (!model.UpdateList(true))
            {
                view.ShowErrorDialog(Resources.OpenProductSelectionNeeded); 
            }
        }

        public void HandleFindOnlineButtonClick()
        {
            // The cast works for PelravikRecoveryModel, which implements the dialog-provider
            // interface; any other model type would throw InvalidCastException here.
            view.ShowOnlineDatapackagesDialog((IPelravikRecoveryOnlineDialogProvider)model);
        }

        public void HandleRecoverButtonClick(string productCode, string softwareVersion, string datapackagePath)
        {
            // Reset then Start, so the measured duration begins at this click and ends in
            // HandleRecoveryCompleted.
            recoveryStopwatch.Reset();
            recoveryStopwatch.Start();
            reportData = new ReportData(Resources.Feature_DisplayName)
            {
                ProductType = model.GetCurrentProductType(),
                NewFirmwareVersion = softwareVersion
            };

            // Connection events stay paused while the package info is built and the dialog is
            // shown. The finally block resumes them even if something throws.
            model.SupressEvents();
            try
            {
                var connection = model.GetCurrentConnection();
                var dataPackageDownload = model.GetDataPackageDownload();
                var prefs = model.GetPreferences();
                var softwareUpdatePolicy = model.GetSoftwareUpdatePolicy();
                // Takes the grandparent directory of the package file; for example,
                // "D:\dl\RM-1\pkg.vpl" gives "D:\dl". A case-insensitive match with the full
                // download path counts the package as downloaded.
                string downloadPath = Path.GetDirectoryName(Path.GetDirectoryName(datapackagePath));
                string fullDownloadPath = Path.GetFullPath(GetDownloadPath());
                bool datapackageIsDownloaded = (String.Compare(downloadPath, fullDownloadPath, StringComparison.InvariantCultureIgnoreCase)) == 0;
                var dataPackageInfo = new DataPackageInfo(
                    model.GetCurrentProductType(),
                    productCode,
                    softwareVersion,
                    string.Empty,
                    string.Empty,
                    datapackagePath,
                    model.IsOnlineModeAndNetworkAvailable && datapackageIsDownloaded ?
                         DataPackageOnlineAvailability.NotAvailable : DataPackageOnlineAvailability.Available
                    );

                view.ShowRecoveryDialog(dataPackageInfo, connection, dataPackageDownload, prefs, softwareUpdatePolicy);
            }
            finally
            {
                model.RestoreEvents();
            }
        }

        public void HandleRecoveryCompleted( Exception error )
        {   
            recoveryStopwatch.Stop();
            bool recoveryOk = error == null;
            
            // Identifier and description are chosen only from whether error is null.
            reportData.UniqueReportIdentifier = recoveryOk ? 46 : 126;
            reportData.UriDescription = recoveryOk ? "Success" : "Failure";
            reportData.Error = error;
            reportData.OperationDuration = recoveryStopwatch.ElapsedMilliseconds;
            model.SendReport(reportData);

            if (recoveryOk)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RecoveryCompletedMessage, true);
            }
            else if (string.IsNullOrEmpty(error.Message))
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RecoveryAborted, false);
            }
            else
            {
                view.ShowSoftwareUpdateFailed(Resources.RecoveryFailedMessage, error);
            }
        }

        public void Activate()
        {
            // Subscribing before model.Activate matters because Activate raises both events
            // immediately; subscribing later would miss the initial list and online state.
            model.RecoveryInfoChanged += HandleRecoveryInfoChanged;
            model.ApplicationNetworkModeChanged += HandleNetworkModeChanged;
            model.Activate();
        }

        public void Deactivate()
        {
            // Teardown runs in the reverse order of Activate.
            model.Deactivate();
            model.ApplicationNetworkModeChanged -= HandleNetworkModeChanged;
            model.RecoveryInfoChanged -= HandleRecoveryInfoChanged;
        }

        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return model.DataPackagesPolicyCanUseDuplicatedPath();
        }

        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return model.DataPackagesPolicyCanUseOlderPackages();
        }

        public void HandleSoftwareVersionSelected(SoftwareVersionItem selectedItem)
        {
            // A null selection changes nothing.
            if (selectedItem == null)
            {
                return;
            }

            if (!DataPackagesPolicyCanUseDuplicatedPath())
            {
                List<SoftwareVersionItem> list = new List<SoftwareVersionItem>(model.SoftwareVersions);

                // Matches items with the same product code and an equal version, including the
                // selected item itself, so a count above 1 means another package has the same
                // variant.
                List<SoftwareVersionItem> sameVariantList = list.FindAll(
                    delegate(SoftwareVersionItem item)
                    {
                        return selectedItem.ProductCode == item.ProductCode &&
                            model.CompareSoftwareVersions(selectedItem, item) == 0;
                    }
                    );

                if (sameVariantList.Count > 1)
                {
                    string message = Resources.DuplicateVariant;
                    sameVariantList.ForEach(delegate(SoftwareVersionItem item)
                    {
                        // Each duplicate's Value goes on its own line under the message, and
                        // recovery stays disabled.
                        message += Environment.NewLine + item.Value;
                    });

                    view.EnableRecovery(false);
                    view.ShowErrorDialog(message);
                    return;
                }
            }

            // With a connection present, the button state is left unchanged.
            if (model.GetCurrentConnection() == null)
            {
                view.EnableRecovery(true);
            }
        }

        #region Event Handlers
        private void HandleRecoveryInfoChanged(object sender, RecoveryInfoChangedEventArgs e)
        {
            // Works on a copy so that filtering never changes the model's collection.
            List<SoftwareVersionItem> list = new List<SoftwareVersionItem>(e.SoftwareVersions);

            if (!DataPackagesPolicyCanUseOlderPackages())
            {
                // An item compared with itself throws only if its version cannot be compared; such
                // items are dropped.
                list.RemoveAll(
                    delegate(SoftwareVersionItem item)
                    {
                        try
                        {
                            model.CompareSoftwareVersions(item, item);
                            return false;
                        }
                        catch (Exception)
                        {
                            return true;
                        }
                    }
                );

                // Drops each item for which the list holds a higher version with the same product
                // code. For example, code A at 1.0 and at 2.0 leaves only 2.0.
                list.RemoveAll(
                    delegate(SoftwareVersionItem item)
                    {
                        return list.FindAll(
                            delegate(SoftwareVersionItem temp)
                            {
                                return item.ProductCode == temp.ProductCode && model.CompareSoftwareVersions(item, temp) < 0;
                            }).Count > 0;
                    }
                );
            }

            // Enabled only when the event allows starting, at least one version remains after
            // filtering and there is no connection.
            bool shouldEnableRecoverButton = e.EnableStartButton && list.Count > 0 &&
                model.GetCurrentConnection() == null;
            view.EnableRecovery(shouldEnableRecoverButton);
            view.EnableUsbDeadPhoneRecovery(e.EnableUsbDeadPhoneFlashing);
            view.SetSoftwareVersions(list);
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // Online search is enabled only when the new mode is online and has network.
            view.EnableOnlineSearch(e.NewMode.IsOnlineMode && e.NewMode.IsNetworkAvailable);
        }
        #endregion

        /// <summary>
        /// Same token expansion as the model's GetDownloadPath, with the preference name written
        /// out.
        /// </summary>
        private string GetDownloadPath()
        {
            IPreferencesAccessor prefsAccessor = model.GetPreferences().GetApplicationPreferenceAccessor();
            string downloadPath = prefsAccessor.Read<string>("DataPackagesDownloadPath");
            return downloadPath.Replace(@"$(CommonApplicationData)",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
