/*
 * The Pelravik refurbish plug-in's view: it shows the phone's current software version and the one
 * of the selected data package, and starts the refurbish dialog with the start button. The model and
 * presenter are joined here, as the other refurbish plug-ins join theirs.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    [PlugIn]
    [Feature("Refurbish", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("WP8")]
    public sealed class PelravikRefurbishView : PlugInArea, IPelravikRefurbishView, IActivatable
    {
        private readonly PelravikRefurbishPresenter presenter;
        private readonly IPelravikNcsd pelravikNcsd;
        private readonly IPelravikUefi pelravikUefi;
        private readonly IDataPackage dataPackage;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly IFiReReporting fiReReporting;
        private readonly IPelravikComponentsFactory pelravikComponentsFactory = new PelravikComponentsFactory();
        private readonly ISystemContext systemContext = new SystemContext();
        private readonly Label currentSoftwareVersionValue = new Label { AutoSize = true };
        private readonly Label newSoftwareVersionValue = new Label { AutoSize = true };
        private readonly CareSuiteButton startButton = new CareSuiteButton { Text = "&Start", Enabled = false, Dock = DockStyle.Right };

        [CLSCompliant(false)]
        public PelravikRefurbishView(
            IPelravikNcsd pelravikNcsd,
            IPelravikUefi pelravikUefi,
            IDataPackage dataPackage,
            IDataPackageDownload dataPackageDownload,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting)
        {
            PlugInName = Resources.Feature_DisplayName;
            this.pelravikNcsd = pelravikNcsd;
            this.pelravikUefi = pelravikUefi;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;

            var versions = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
            versions.Controls.Add(new Label { Text = "Current software version:", AutoSize = true });
            versions.Controls.Add(this.currentSoftwareVersionValue);
            versions.Controls.Add(new Label { Text = "New software version:", AutoSize = true });
            versions.Controls.Add(this.newSoftwareVersionValue);
            this.panel1.Controls.Add(versions);
            this.startButton.Click += (sender, e) => this.presenter.HandleRefurbishButtonClick();
            this.careSuiteButtonPanel.Controls.Add(this.startButton);

            IPelravikRefurbishModel model = new PelravikRefurbishModel(pelravikNcsd, dataPackage, actionReportSender, softwareUpdatePolicy, this.pelravikComponentsFactory);
            this.presenter = new PelravikRefurbishPresenter(this, model);
        }

        void IPelravikRefurbishView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            this.InvokeOnUiThread(() => this.currentSoftwareVersionValue.Text = currentSoftwareVersion);
        }

        void IPelravikRefurbishView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            this.InvokeOnUiThread(() => this.newSoftwareVersionValue.Text = newSoftwareVersion);
        }

        void IPelravikRefurbishView.SetStartButtonState(bool refurbishAvailable)
        {
            this.InvokeOnUiThread(() => this.startButton.Enabled = refurbishAvailable);
        }

        void IPelravikRefurbishView.ShowRefurbishDialog()
        {
            this.InvokeOnUiThread(() =>
            {
                // The outcome is read after the modal dialog closes, before it is disposed.
                using (var refurbishDialog = new RefurbishDialogView(this.pelravikNcsd, this.pelravikUefi, this.dataPackage.CurrentDataPackage, this.dataPackageDownload, this.pelravikComponentsFactory, this.systemContext, this.refurbishLoggerWrapper, this.preferences, this.fiReReporting, this.softwareUpdatePolicy))
                {
                    refurbishDialog.ShowDialog(this);
                    this.presenter.HandleRefurbishCompleted(refurbishDialog.RefurbishError, refurbishDialog.Canceled);
                }
            });
        }

        void IPelravikRefurbishView.ShowSoftwareUpdateSucceeded(string message, bool sucess)
        {
            this.InvokeOnUiThread(() =>
            {
                using (var dialog = new MessageDialog(message, Resources.Feature_DisplayName, Resources.Feature_Icon.ToBitmap()))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPelravikRefurbishView.ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            this.InvokeOnUiThread(() =>
            {
                using (var dialog = new ExceptionDialog(message, exception))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IActivatable.Activate()
        {
            this.InvokeOnUiThread(this.presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            this.InvokeOnUiThread(this.presenter.Deactivate);
        }

        /// <summary>
        /// The presenter may call the view from a worker thread; controls are touched only on the
        /// thread that created them.
        /// </summary>
        private void InvokeOnUiThread(MethodInvoker method)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(method);
            }
            else
            {
                method();
            }
        }
    }
}
