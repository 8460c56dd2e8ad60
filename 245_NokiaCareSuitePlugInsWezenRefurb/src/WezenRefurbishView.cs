/*
 * The Wezen refurbish plug-in's view: it shows the phone's current software version and the one of
 * the selected data package, and starts the refurbish dialog with the start button. The model and
 * presenter are joined here, as the other refurbish plug-ins join theirs.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.PlugIns.WezenRefurbish.Properties;
using Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    [PlugIn]
    [Feature("Refurbish", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("Wezen")]
    public sealed class WezenRefurbishView : PlugInArea, IWezenRefurbishView, IActivatable
    {
        private readonly WezenRefurbishPresenter presenter;
        private readonly IWezen wezen;
        private readonly IDataPackage dataPackage;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IWezenComponentsFactory wezenComponentsFactory = new WezenComponentsFactory();
        private readonly ISystemContext systemContext = new SystemContext();
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly IFiReReporting fiReReporting;
        private readonly Label currentSoftwareVersionValue = new Label { AutoSize = true };
        private readonly Label newSoftwareVersionValue = new Label { AutoSize = true };
        private readonly CareSuiteButton startButton = new CareSuiteButton { Text = "&Start", Enabled = false, Dock = DockStyle.Right };

        [CLSCompliant(false)]
        public WezenRefurbishView(
            IWezen wezen,
            IDataPackage dataPackage,
            IDataPackageDownload dataPackageDownload,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting)
        {
            PlugInName = Resources.Feature_DisplayName;
            this.wezen = wezen;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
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

            IWezenRefurbishModel model = new WezenRefurbishModel(wezen, dataPackage, actionReportSender, softwareUpdatePolicy, this.wezenComponentsFactory, this.systemContext);
            this.presenter = new WezenRefurbishPresenter(this, model);
        }

        void IWezenRefurbishView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            this.InvokeOnUiThread(() => this.currentSoftwareVersionValue.Text = currentSoftwareVersion);
        }

        void IWezenRefurbishView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            this.InvokeOnUiThread(() => this.newSoftwareVersionValue.Text = newSoftwareVersion);
        }

        void IWezenRefurbishView.SetStartButtonState(bool refurbishAvailable)
        {
            this.InvokeOnUiThread(() => this.startButton.Enabled = refurbishAvailable);
        }

        void IWezenRefurbishView.ShowRefurbishDialog()
        {
            this.InvokeOnUiThread(() =>
            {
                // The outcome is read after the modal dialog closes, before it is disposed.
                using (var refurbishDialog = new RefurbishDialogView(this.wezen, this.dataPackage.CurrentDataPackage, this.dataPackageDownload, this.wezenComponentsFactory, this.systemContext, this.refurbishLoggerWrapper, this.preferences, this.fiReReporting))
                {
                    refurbishDialog.ShowDialog(this);
                    this.presenter.HandleRefurbishCompleted(refurbishDialog.RefurbishError, refurbishDialog.Canceled);
                }
            });
        }

        void IWezenRefurbishView.ShowSoftwareUpdateSucceeded(string message, bool sucess)
        {
            this.InvokeOnUiThread(() =>
            {
                using (var dialog = new MessageDialog(message, Resources.Feature_DisplayName, Resources.Feature_Icon.ToBitmap()))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IWezenRefurbishView.ShowSoftwareUpdateFailed(string message, Exception exception)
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
