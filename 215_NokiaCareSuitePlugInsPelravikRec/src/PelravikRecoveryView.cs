/*
 * The Pelravik USB recovery plug-in's view: it lists the local data packages of the selected
 * product, updates the list, finds packages online and starts the recovery of the chosen package
 * on a phone that has no working connection (USB dead phone). The model and presenter are joined
 * here, as the other recovery plug-ins join theirs.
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
using Nokia.CareSuite.PlugIns.PelravikRecovery.OnlineDataPackagesDialog;
using Nokia.CareSuite.PlugIns.PelravikRecovery.Properties;
using Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    [PlugIn]
    [Feature("Recovery", typeof(Resources), "Feature_DisplayName", "UsbRecovery")]
    [FeatureImplementation("WP8")]
    public sealed class PelravikRecoveryView : PlugInArea, IPelravikRecoveryView, IActivatable
    {
        private readonly PelravikRecoveryPresenter presenter;
        private readonly CareSuiteDataGridView packagesGrid = new CareSuiteDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CareSuiteCheckBox autoCheckBox = new CareSuiteCheckBox { Text = "Update list automatically", AutoSize = true };
        private readonly CareSuiteCheckBox usbDeadCheckBox = new CareSuiteCheckBox { Text = "USB dead phone recovery", AutoSize = true, Enabled = false };
        private readonly CareSuiteButton updateButton = new CareSuiteButton { Text = "&Update list", AutoSize = true };
        private readonly CareSuiteButton findOnlineButton = new CareSuiteButton { Text = "&Find online", AutoSize = true, Enabled = false };
        private readonly CareSuiteButton startButton = new CareSuiteButton { Text = "&Start", Enabled = false, Dock = DockStyle.Right };
        private readonly IDataPackageList installedDataPackages;

        [CLSCompliant(false)]
        public PelravikRecoveryView(
            ISelectedConnection selectedConnection,
            IActionReporting reportSender,
            ISelectedProduct selectedProduct,
            IPreferences preferences,
            ILocalDataPackageAccess localDataPackageAccess,
            IDownloadManager downloadManager,
            IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager,
            IDataPackageDownload dataPackageDownload,
            IApplicationInfo applicationInfo,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IDataPackagesPolicy dataPackagesPolicy)
        {
            PlugInName = Resources.Feature_DisplayName;

            packagesGrid.Columns.Add("ProductCode", "Product code");
            packagesGrid.Columns.Add("VariantName", "Variant name");
            packagesGrid.Columns.Add("Version", "Software version");
            packagesGrid.SelectionChanged += (sender, e) => presenter.HandleSoftwareVersionSelected(installedDataPackages.SelectedDataPackage);
            installedDataPackages = new DataPackageList(packagesGrid);

            var options = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            options.Controls.AddRange(new Control[] { updateButton, findOnlineButton, autoCheckBox, usbDeadCheckBox });
            panel1.Controls.Add(packagesGrid);
            panel1.Controls.Add(options);
            careSuiteButtonPanel.Controls.Add(startButton);

            autoCheckBox.CheckedChanged += (sender, e) => presenter.AutoUpdateList = autoCheckBox.Checked;
            updateButton.Click += (sender, e) => presenter.HandleUpdateListButtonClick();
            findOnlineButton.Click += (sender, e) => presenter.HandleFindOnlineButtonClick();
            startButton.Click += HandleStartButtonClick;

            var model = new PelravikRecoveryModel(selectedConnection, reportSender, selectedProduct, preferences, localDataPackageAccess, downloadManager, applicationNetworkMode, fiReManager, dataPackageDownload, applicationInfo, fiReReporting, softwareUpdatePolicy, dataPackagesPolicy);
            presenter = new PelravikRecoveryPresenter(this, model);
        }

        void IActivatable.Activate()
        {
            this.InvokeIfNeeded(() =>
            {
                autoCheckBox.Checked = presenter.AutoUpdateList;
                presenter.Activate();
            });
        }

        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(presenter.Deactivate);
        }

        void IPelravikRecoveryView.EnableRecovery(bool enabled)
        {
            this.InvokeIfNeeded(() => startButton.Enabled = enabled);
        }

        void IPelravikRecoveryView.EnableUsbDeadPhoneRecovery(bool enabled)
        {
            this.InvokeIfNeeded(() => usbDeadCheckBox.Checked = enabled);
        }

        void IPelravikRecoveryView.EnableOnlineSearch(bool enabled)
        {
            this.InvokeIfNeeded(() => findOnlineButton.Enabled = enabled);
        }

        void IPelravikRecoveryView.SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersions)
        {
            installedDataPackages.Clear();
            installedDataPackages.Add(softwareVersions);
        }

        void IPelravikRecoveryView.ShowErrorDialog(string message)
        {
            this.InvokeIfNeeded(() =>
            {
                using (var dialog = new WarningDialog(message, MessageBoxButtons.OK))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPelravikRecoveryView.ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences, ISoftwareUpdatePolicy softwareUpdatePolicy)
        {
            this.InvokeIfNeeded(() =>
            {
                // The outcome is read after the modal dialog closes, before it is disposed.
                using (var dialog = new RecoveryDialogView(dataPackageInfo, currentConnection, dataPackageDownload, preferences, softwareUpdatePolicy))
                {
                    dialog.ShowDialog(this);
                    presenter.HandleRecoveryCompleted(dialog.RecoveryError);
                }
            });
        }

        void IPelravikRecoveryView.ShowOnlineDatapackagesDialog(IPelravikRecoveryOnlineDialogProvider model)
        {
            this.InvokeIfNeeded(() =>
            {
                using (var dialog = new OnlineDataPackagesDialogView(model))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPelravikRecoveryView.ShowSoftwareUpdateSucceeded(string message, bool sucess)
        {
            this.InvokeIfNeeded(() =>
            {
                using (var dialog = new MessageDialog(message, sucess ? Resources.Success : Resources.Aborted))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPelravikRecoveryView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            this.InvokeIfNeeded(() =>
            {
                using (var dialog = new ExceptionDialog(message, exception))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        private void HandleStartButtonClick(object sender, System.EventArgs e)
        {
            var selectedPackage = installedDataPackages.SelectedDataPackage;
            if (selectedPackage != null)
            {
                presenter.HandleRecoverButtonClick(selectedPackage.ProductCode, selectedPackage.Version, (string)selectedPackage.Value);
            }
        }
    }
}
