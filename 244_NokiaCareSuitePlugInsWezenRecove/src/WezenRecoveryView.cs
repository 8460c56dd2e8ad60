/*
 * Implements a WinForms plug-in view for phone recovery that builds a WezenRecoveryModel from its
 * injected services and hands it, with itself, to a WezenRecoveryPresenter. The presenter then
 * drives the screen through the view methods: it fills the package grid, enables buttons and opens
 * dialogs. User actions on the grid, buttons and checkbox are passed back to the presenter's
 * handlers. Each view method and Activate/Deactivate first checks InvokeRequired and re-runs
 * itself through Invoke, so callers on any thread end up touching controls only on the UI thread.
 * Activate attaches the column filter handlers and Deactivate detaches them, so the two calls must
 * come in pairs.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.WezenRecovery.RecoveryDialog;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;
using Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.CareSuite.PlugIns.WezenRecovery.Controls;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    [PlugIn]
    [Feature("Recovery", typeof (Resources), "Feature_DisplayName", "UsbRecovery")]
    [FeatureImplementation("Wezen")]
    public sealed partial class WezenRecoveryView : PlugInArea, IWezenRecoveryView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and holds both this view and the model; every button,
        /// checkbox and grid event ends in a call on it.
        /// </summary>
        private readonly WezenRecoveryPresenter presenter;
        /// <summary>
        /// Wraps packagesDataGridView and is the only source of the selected package used by the
        /// Start button and by selection changes.
        /// </summary>
        private readonly IDataPackageList installedDataPackages;

        public WezenRecoveryView(ISelectedConnection selectedConnection,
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
                                 IDataPackagesPolicy dataPackagesPolicy)
        {
            // Must run first, because every control field used below is created inside
            // InitializeComponent.
            InitializeComponent();
            autoCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            usbDeadCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            // Replaces the "Recovery" name set by the designer with the localized resource string.
            PlugInName = Resources.Feature_DisplayName;

            // Can only be built after InitializeComponent, because it is given the already-created
            // grid.
            installedDataPackages = new DataPackageList(packagesDataGridView);

            var wezenRecoveryModel = new WezenRecoveryModel(selectedConnection, reportSender, selectedProduct,
                                                            preferences, localDataPackageAccess, downloadManager,
                                                            applicationNetworkMode, fiReManager, dataPackageDownload,
                                                            applicationInfo, fiReReporting, dataPackagesPolicy);

            // Built last so the presenter receives a view whose controls and package list already
            // exist.
            presenter = new WezenRecoveryPresenter(this, wezenRecoveryModel);
        }

        void IActivatable.Activate()
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call; the interface cast is needed
                // because Activate is an explicit implementation.
                Invoke(new MethodInvoker(((IActivatable) this).Activate));
            }
            else
            {
                // Syncs the checkbox from the presenter before activation; if the value differs,
                // CheckedChanged fires and writes the same value straight back to AutoUpdateList.
                autoCheckBox.Checked = presenter.AutoUpdateList;
                presenter.Activate();
                // Each filter box re-runs OnFilterTextChanged on every keystroke, but only while
                // the view is active.
                ProductCode.FilterControl.TextChanged += OnFilterTextChanged;
                VariantName.FilterControl.TextChanged += OnFilterTextChanged;
                Version.FilterControl.TextChanged += OnFilterTextChanged;
            }
        }

        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable) this).Deactivate));
            }
            else
            {
                presenter.Deactivate();
                // Removes the same handler instances attached in Activate, so a later Activate
                // does not stack duplicate handlers.
                ProductCode.FilterControl.TextChanged -= OnFilterTextChanged;
                VariantName.FilterControl.TextChanged -= OnFilterTextChanged;
                Version.FilterControl.TextChanged -= OnFilterTextChanged;
            }
        }

        void IWezenRecoveryView.ShowErrorDialog(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView) this).ShowErrorDialog(message)));
            }
            else
            {
                // The using block disposes the dialog once the modal ShowDialog returns; unlike
                // the update dialogs, no owner window is passed.
                using (var dialog = new WarningDialog(message, MessageBoxButtons.OK))
                {
                    dialog.ShowDialog();
                }
            }
        }

        void IWezenRecoveryView.ShowRecoveryDialog(DataPackageInfo dataPackageInfo, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).ShowRecoveryDialog(dataPackageInfo,currentConnection,dataPackageDownload, preferences)));
            }
            else
            {
                using(var dialog = new RecoveryDialogView(dataPackageInfo,currentConnection,dataPackageDownload, preferences))
                {
                    dialog.ShowDialog();

                    // Runs after the modal dialog closes but before it is disposed, so
                    // RecoveryError can still be read and passed to the presenter.
                    presenter.HandleRecoveryCompleted(dialog.RecoveryError);
                }
            }
        }

        void IWezenRecoveryView.SetSoftwareVersions(System.Collections.Generic.ICollection<SoftwareVersionItem> softwareVersions)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).SetSoftwareVersions(softwareVersions)));
            }
            else
            {
                // The order matters: remember the current selection, clear the rows, add the new
                // versions, then restore the remembered choice, so a refresh does not lose what
                // the user picked.
                installedDataPackages.KeepSelectedPackageValue();
                installedDataPackages.Clear();
                installedDataPackages.Add(softwareVersions);
                installedDataPackages.SetOldSelectedPackage();
            }
        }

        void IWezenRecoveryView.EnableRecovery(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).EnableRecovery(enabled)));
            }
            else
            {
               startButton.Enabled = enabled;
            }
        }

        void IWezenRecoveryView.EnableUsbDeadPhoneRecovery(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).EnableUsbDeadPhoneRecovery(enabled)));
            }
            else
            {
                // The checkbox only displays the presenter's decision; it is always disabled so
                // the user cannot change it, and the designer starts it hidden.
                usbDeadCheckBox.Checked = enabled;
                usbDeadCheckBox.Enabled = false;
            }
        }

        void IWezenRecoveryView.EnableOnlineSearch(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).EnableOnlineSearch(enabled)));
            }
            else
            {
               findOnlineButton.Enabled = enabled;
            }
        }

        void IWezenRecoveryView.ShowSoftwareUpdateSucceeded(String message, bool sucess)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).ShowSoftwareUpdateSucceeded(message, sucess)));
            }
            else
            {
                // The dialog caption is Resources.Success when sucess is true, otherwise
                // Resources.Aborted.
                using(var dialog = new MessageDialog(message, sucess ? Resources.Success : Resources.Aborted))
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        void IWezenRecoveryView.ShowSoftwareUpdateFailed(String message, Exception exception)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IWezenRecoveryView)this).ShowSoftwareUpdateFailed(message, exception)));
            }
            else
            {
                using(var dialog = new ExceptionDialog(message, exception))
                {
                    dialog.ShowDialog(this);
                }
            }   
        }

        public void ShowOnlineDatapackagesDialog(IWezenRecoveryOnlineDialogProvider model)
        {
            if (InvokeRequired)
            {
                // This public method marshals to the UI thread the same way as the interface
                // methods.
                Invoke(new MethodInvoker(() => ShowOnlineDatapackagesDialog(model)));
            }
            else
            {
                using(var dialog = new OnlineDataPackagesDialogView(model))
                {
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Shows a row only when each of its three cells contains that column's filter text,
        /// ignoring case. An empty filter always matches because IndexOf with an empty string
        /// returns 0. Example: filters "rm", "", "" and a row coded "RM-123" give IndexOf 0 for all
        /// three, so the row stays visible.
        /// </summary>
        private void OnFilterTextChanged(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in packagesDataGridView.Rows)
            {
                bool isMatchProduct = row.Cells[ProductCode.Name].Value.ToString().IndexOf(ProductCode.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool isMatchVariant = row.Cells[VariantName.Name].Value.ToString().IndexOf(VariantName.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool isMatchVersion = row.Cells[Version.Name].Value.ToString().IndexOf(Version.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;

                // The comparisons with false are plain boolean tests, so this is simply all three
                // matches together.
                if (isMatchProduct && isMatchVariant != false && isMatchVersion != false)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        private void HandleStartButtonClick(object sender, System.EventArgs e)
        {
            var selectedPackage = installedDataPackages.SelectedDataPackage;
            // Passes product code, version and the package's Value (cast to string) from the
            // current grid selection to the presenter, which decides whether recovery can start.
            presenter.HandleRecoverButtonClick(selectedPackage.ProductCode, selectedPackage.Version, (string) selectedPackage.Value);
        }

        private void HandleAutoCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            // Every toggle, including the one caused by Activate, is written to the presenter.
            presenter.AutoUpdateList = autoCheckBox.Checked;
        }

        private void HandleUpdateListButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleUpdateListButtonClick();
        }

        private void HandleFindOnlineButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleFindOnlineButtonClick();
        }

        private void HandleGridSelectionChanged(object sender, System.EventArgs e)
        {
            // Fires on any selection change, including the ones caused when SetSoftwareVersions
            // clears and refills the grid, so the presenter sees each intermediate selection.
            presenter.HandleSoftwareVersionSelected(installedDataPackages.SelectedDataPackage);
        }

    }
}
