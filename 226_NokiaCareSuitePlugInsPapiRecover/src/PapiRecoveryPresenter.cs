/*
 * Sits between the recovery view and the model: it subscribes to model events, turns each new
 * software-version list into view state, and handles the view's buttons. When the policy forbids
 * older packages, incoming lists are filtered with the model's CompareSoftwareVersions before
 * display. Selecting an item checks for duplicate variants unless duplicated paths are allowed.
 * Starting recovery suppresses connection events while the recovery dialog is open.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageDownload;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    internal sealed class PapiRecoveryPresenter : IActivatable
    {
        private readonly IPapiRecoveryView view;
        private readonly IPapiRecoveryModel model;

        public PapiRecoveryPresenter( IPapiRecoveryView view, IPapiRecoveryModel model)
        {
            this.view = view;
            this.model = model;
        }

        public bool AutoUpdateList
        {
            set
            {
                model.AutoUpdateList = value;
            }
            get
            {
                return model.AutoUpdateList;
            }
        }
        
        /// <summary>
        /// UpdateList(true) is false when the product type is not forced or the scan hit a
        /// COMException; both cases show the same product-selection message.
        /// </summary>
        public void HandleUpdateListButtonClick()
        {
            if (!model.UpdateList(true))
            {
                view.ShowErrorDialog(Properties.Resources.OpenProductSelectionNeeded);
            }
        }

        public void HandleFindOnlineButtonClick()
        {
            // The cast needs the model to also implement IPapiRecoveryOnlineDialogProvider, as
            // PapiRecoveryModel does; any other model throws InvalidCastException here.
            view.ShowOnlineDatapackagesDialog((IPapiRecoveryOnlineDialogProvider)model);
        }

        /// <summary>
        /// Events are resumed in finally, so they come back even if building the info or showing
        /// the dialog throws.
        /// </summary>
        public void HandleRecoverButtonClick(string productCode, string softwareVersion, string datapackagePath)
        {
            model.SupressEvents();
            try
            {
                IProduct product = model.GetProduct();
                IConnection connection = model.GetCurrentConnection();
                IDataPackageDownload dataPackageDownload = model.GetDataPackageDownload();
                IPreferences prefs = model.GetPreferences();

                // Takes the folder above the package's own folder. Example: D:\store\pkg\a.vpl
                // gives D:\store, which is compared case-insensitively with the full download
                // path.
                string dataPackageParentDir = Path.GetDirectoryName(Path.GetDirectoryName(datapackagePath));
                string downloadDataPackageDir = Path.GetFullPath(GetDownloadPath());

                bool fromDownloadStore = string.Compare(dataPackageParentDir, downloadDataPackageDir, StringComparison.InvariantCultureIgnoreCase) == 0;

                // The package is marked Available online only if it lies in the download store and
                // the model reports online mode with a network.
                var datapackageInfo = new DataPackageInfo(model.GetCurrentProductType(), productCode, softwareVersion,
                                                            String.Empty, String.Empty, datapackagePath,
                                                            (model.IsOnlineModeAndNetworkAvailable && fromDownloadStore) ? DataPackageOnlineAvailability.Available : DataPackageOnlineAvailability.NotAvailable);
                view.ShowRecoveryDialog(datapackageInfo, product, connection, dataPackageDownload, prefs);
            }
            finally
            {
                model.RestoreEvents();
            }
        }

        /// <summary>
        /// The view is updated first, and the report is sent in both cases, with a null error
        /// meaning success.
        /// </summary>
        public void HandleRecoveryCompleted(Exception recoveryError)
        {
            if (recoveryError == null)
            {
                view.ShowSoftwareUpdateSucceeded(Properties.Resources.RecoveryCompletedMessage, true);
            }
            else
            {
                view.ShowSoftwareUpdateFailed(Properties.Resources.RecoveryFailedMessage, recoveryError);
            }

            model.SendReport(recoveryError);
        }

        /// <summary>
        /// Subscribes before model.Activate, because Activate raises RecoveryInfoChanged and the
        /// network-mode event right away.
        /// </summary>
        public void Activate()
        {
            model.RecoveryInfoChanged += HandleRecoveryInfoChanged;
            model.ApplicationNetworkModeChanged += HandleNetworkModeChanged;
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
            model.ApplicationNetworkModeChanged -= HandleNetworkModeChanged;
            model.RecoveryInfoChanged -= HandleRecoveryInfoChanged;
        }

        public void HandleSoftwareVersionSelected(SoftwareVersionItem selectedItem)
        {
            if (selectedItem == null)
            {
                return;
            }

            // It's expected to work with the comparison between dp in local store and dp in a given path. 
            // If such comparison is not allowed the it will check that there is more than one result for that comparison
            // and will raise a message. If such comparison is allowed then no additional checks will apply   
            // then just allow and try to work.

            if (!DataPackagesPolicyCanUseDuplicatedPath())
            {
                List<SoftwareVersionItem> swVersions = new List<SoftwareVersionItem>(model.SoftwareVersions);
                // Matches items with the same product code that compare equal. If the comparison
                // throws a COMException, it falls back to exact equality of Version and
                // VariantVersion. The selected item matches itself, so a count of 1 means no
                // duplicates.
                List<SoftwareVersionItem> items = swVersions.FindAll(item =>
                {
                    try
                    {
                        return selectedItem.ProductCode == item.ProductCode && model.CompareSoftwareVersions(selectedItem, item) == 0;
                    }
                    catch (COMException)
                    {
                        return selectedItem.Version == item.Version && selectedItem.VariantVersion == item.VariantVersion;
                    }
                });
            
                // Recovery is enabled only when no connection is selected; with a connection the
                // view's current state is left as it is.
                if (items.Count <= 1)
                {
                    if (model.GetCurrentConnection() == null)
                    {
                        if (model.GetCurrentConnection() == null)
                        {
                            view.EnableRecovery(true);
                        }
                    }
                }
                else
                {
                    string message = Properties.Resources.DuplicateVariant;
                    // The error lists the Value of every matching item, including the selected
                    // one, each on its own line.
                    items.ForEach(item => message += Environment.NewLine + item.Value.ToString());
                    view.EnableRecovery(false);
                    view.ShowErrorDialog(message);
                }
            }
            else
            {
                if (model.GetCurrentConnection() == null)
                {
                    view.EnableRecovery(true);
                }
            }
        }

        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return model.DataPackagesPolicyCanUseDuplicatedPath();
        }

        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return model.DataPackagesPolicyCanUseOlderPackages();
        }

        private void HandleRecoveryInfoChanged(object sender, RecoveryInfoChangedEventArgs e)
        {
            // Works on a copy, so filtering never changes the model's collection.
            List<SoftwareVersionItem> list = new List<SoftwareVersionItem>(e.SoftwareVersions);

            if (DataPackagesPolicyCanUseOlderPackages() == false)
            {
                // First drops items whose self-comparison throws, the same probe the model uses
                // while scanning.
                list.RemoveAll(item =>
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
                });

                list.RemoveAll(item =>
                {
                    // Drops an item when comparing it with any item of the same product code gives
                    // a negative result. CompareSoftwareVersions returns that when the item's
                    // version compares GreaterThan, or when the versions are equal and the variant
                    // result is TaVariantIsOld. Exceptions here are not caught.
                    return list.FindAll(other => item.ProductCode == other.ProductCode && model.CompareSoftwareVersions(item, other) < 0).Count > 0;
                });
            }

            // Start needs the event's flag, at least one remaining item and no selected
            // connection.
            bool enableRecovery = (e.EnableStartButton && list.Count > 0) && (model.GetCurrentConnection() == null);
            view.EnableRecovery(enableRecovery);
            view.EnableUsbDeadPhoneRecovery(e.EnableUsbDeadPhoneFlashing);
            view.SetSoftwareVersions(list);
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            view.EnableOnlineSearch(e.NewMode.IsOnlineMode && e.NewMode.IsNetworkAvailable);
        }

        /// <summary>
        /// Expands the download path the same way as the model's GetDownloadPath, reading the
        /// preference by its literal name.
        /// </summary>
        private string GetDownloadPath()
        {
            IPreferencesAccessor prefs = model.GetPreferences().GetApplicationPreferenceAccessor();
            string prefsPath = prefs.Read<string>("DataPackagesDownloadPath");
            return prefsPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
