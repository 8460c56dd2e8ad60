/*
 * The Papi USB recovery plug-in's view: the data packages of the selected product, with the start
 * of the recovery of a dead phone, the update of the list and the search for data packages online.
 * The model and presenter are joined here, as the other recovery plug-ins join theirs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.OnlineDataPackagesDialog;
using Nokia.CareSuite.PlugIns.PapiRecovery.Properties;
using Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.ProductApi.Product;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    [PlugIn]
    [Feature("Recovery", typeof(Resources), "Feature_DisplayName", "UsbRecovery")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiRecoveryView : PlugInArea, IPapiRecoveryView, IActivatable
    {
        private readonly PapiRecoveryPresenter presenter;
        private readonly DataPackageList installedDataPackages = new DataPackageList();
        private readonly CheckBox autoCheckBox = new CheckBox { Text = "Update the list automatically", AutoSize = true };
        private readonly CheckBox usbDeadCheckBox = new CheckBox { Text = "USB dead phone recovery", AutoSize = true, Enabled = false };
        private readonly CareSuiteButton startButton = new CareSuiteButton { Text = "&Start", Enabled = false, Dock = DockStyle.Right };
        private readonly CareSuiteButton findOnlineButton = new CareSuiteButton { Text = "&Find Online", Enabled = false, Dock = DockStyle.Left };
        private readonly CareSuiteButton updateListButton = new CareSuiteButton { Text = "&Update List", Dock = DockStyle.Left };

        [CLSCompliant(false)]
        public PapiRecoveryView(
            ISelectedConnection selectedConnection,
            IPapi papi,
            IActionReporting reportSender,
            ISelectedProduct selectedProduct,
            IPreferences preferences,
            ILocalDataPackageAccess localDataPackageAccess,
            IDownloadManager downloadManager,
            IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager,
            IDataPackageDownload dataPackageDownload,
            IApplicationInfo applicationInfo,
            IDataPackagesPolicy dataPackagesPolicy)
        {
            PlugInName = Resources.Feature_DisplayName;
            var options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            options.Controls.Add(autoCheckBox);
            options.Controls.Add(usbDeadCheckBox);
            panel1.Controls.Add(installedDataPackages.View);
            panel1.Controls.Add(options);
            careSuiteButtonPanel.Controls.Add(startButton);
            careSuiteButtonPanel.Controls.Add(findOnlineButton);
            careSuiteButtonPanel.Controls.Add(updateListButton);

            var model = new PapiRecoveryModel(selectedConnection, papi, reportSender, selectedProduct, preferences,
                localDataPackageAccess, downloadManager, applicationNetworkMode, fiReManager, dataPackageDownload,
                applicationInfo, dataPackagesPolicy);
            presenter = new PapiRecoveryPresenter(this, model);

            startButton.Click += (sender, e) =>
            {
                var selected = installedDataPackages.SelectedDataPackage;
                presenter.HandleRecoverButtonClick(selected.ProductCode, selected.Version, (string)selected.Value);
            };
            findOnlineButton.Click += (sender, e) => presenter.HandleFindOnlineButtonClick();
            updateListButton.Click += (sender, e) => presenter.HandleUpdateListButtonClick();
            installedDataPackages.View.SelectionChanged += (sender, e) => presenter.HandleSoftwareVersionSelected(installedDataPackages.SelectedDataPackage);
        }

        void IActivatable.Activate()
        {
            InvokeOnUiThread(() =>
            {
                autoCheckBox.Checked = presenter.AutoUpdateList;
                autoCheckBox.CheckedChanged += HandleAutoCheckBoxCheckedChanged;
                presenter.Activate();
            });
        }

        void IActivatable.Deactivate()
        {
            InvokeOnUiThread(() =>
            {
                autoCheckBox.CheckedChanged -= HandleAutoCheckBoxCheckedChanged;
                presenter.Deactivate();
            });
        }

        void IPapiRecoveryView.EnableRecovery(bool enabled)
        {
            InvokeOnUiThread(() => startButton.Enabled = enabled);
        }

        void IPapiRecoveryView.EnableUsbDeadPhoneRecovery(bool enabled)
        {
            InvokeOnUiThread(() => usbDeadCheckBox.Checked = enabled);
        }

        void IPapiRecoveryView.EnableOnlineSearch(bool enabled)
        {
            InvokeOnUiThread(() => findOnlineButton.Enabled = enabled);
        }

        void IPapiRecoveryView.SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersions)
        {
            InvokeOnUiThread(() =>
            {
                installedDataPackages.KeepSelectedPackageValue();
                installedDataPackages.Clear();
                installedDataPackages.Add(softwareVersions);
                installedDataPackages.SetOldSelectedPackage();
            });
        }

        void IPapiRecoveryView.ShowErrorDialog(string message)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new WarningDialog(message, MessageBoxButtons.OK))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPapiRecoveryView.ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IProduct product, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences)
        {
            InvokeOnUiThread(() =>
            {
                // The outcome is read after the modal dialog closes, before it is disposed.
                using (var dialog = new RecoveryDialogView(dataPackageInfo, product, currentConnection, dataPackageDownload, preferences))
                {
                    dialog.ShowDialog(this);
                    presenter.HandleRecoveryCompleted(dialog.RecoveryError);
                }
            });
        }

        void IPapiRecoveryView.ShowOnlineDatapackagesDialog(IPapiRecoveryOnlineDialogProvider model)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new OnlineDataPackagesDialogView(model))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPapiRecoveryView.ShowSoftwareUpdateSucceeded(string message, bool sucess)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new MessageDialog(message, Resources.Feature_DisplayName, sucess ? Resources.Success : Resources.Aborted))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPapiRecoveryView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new ExceptionDialog(message, exception))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        private void HandleAutoCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            presenter.AutoUpdateList = autoCheckBox.Checked;
        }

        /// <summary>
        /// The presenter may call the view from a worker thread; controls are touched only on the
        /// thread that created them.
        /// </summary>
        private void InvokeOnUiThread(MethodInvoker method)
        {
            if (InvokeRequired)
            {
                Invoke(method);
            }
            else
            {
                method();
            }
        }
    }
}
