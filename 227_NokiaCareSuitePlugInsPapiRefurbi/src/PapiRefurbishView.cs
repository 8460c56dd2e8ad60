/*
 * The Papi refurbish plug-in's view: it shows the phone's current software version and the one of
 * the selected data package, and starts the refurbish dialog with the start button. The model and
 * presenter are joined here, as the other refurbish plug-ins join theirs.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    [PlugIn]
    [Feature("Refurbish", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiRefurbishView : PlugInArea, IPapiRefurbishView, IActivatable
    {
        private readonly PapiRefurbishPresenter presenter;
        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly IFiReReporting fiReReporting;
        private readonly Label currentSoftwareVersionValue = new Label { AutoSize = true };
        private readonly Label newSoftwareVersionValue = new Label { AutoSize = true };
        private readonly CareSuiteButton startButton = new CareSuiteButton { Text = "&Start", Enabled = false, Dock = DockStyle.Right };

        [CLSCompliant(false)]
        public PapiRefurbishView(
            IPapi papi,
            IDataPackage dataPackage,
            IDataPackageDownload dataPackageDownload,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting)
        {
            PlugInName = Resources.Feature_DisplayName;
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;

            var versions = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
            versions.Controls.Add(new Label { Text = "Current software version:", AutoSize = true });
            versions.Controls.Add(currentSoftwareVersionValue);
            versions.Controls.Add(new Label { Text = "New software version:", AutoSize = true });
            versions.Controls.Add(newSoftwareVersionValue);
            panel1.Controls.Add(versions);
            startButton.Click += (sender, e) => presenter.HandleRefurbishButtonClick();
            careSuiteButtonPanel.Controls.Add(startButton);

            presenter = new PapiRefurbishPresenter(this, new PapiRefurbishModel(papi, dataPackage, actionReportSender, softwareUpdatePolicy));
        }

        void IPapiRefurbishView.SetSoftwareVersions(string currentSoftwareVersion, string newSoftwareVersion)
        {
            InvokeOnUiThread(() =>
            {
                currentSoftwareVersionValue.Text = currentSoftwareVersion;
                newSoftwareVersionValue.Text = newSoftwareVersion;
            });
        }

        void IPapiRefurbishView.SetStartButtonState(bool refurbishAvailable)
        {
            InvokeOnUiThread(() => startButton.Enabled = refurbishAvailable);
        }

        void IPapiRefurbishView.ShowRefurbishDialog()
        {
            InvokeOnUiThread(() =>
            {
                // The outcome is read after the modal dialog closes, before it is disposed.
                using (var dialog = new RefurbishDialogView(dataPackage.CurrentDataPackage, papi.GetProduct(), fiReReporting, dataPackageDownload, refurbishLoggerWrapper, preferences))
                {
                    dialog.ShowDialog(this);
                    presenter.HandleRefurbishCompleted(dialog.RefurbishError, dialog.Canceled);
                }
            });
        }

        void IPapiRefurbishView.ShowRefurbishSucceeded(string message)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new MessageDialog(message, Resources.Feature_DisplayName, Resources.Feature_Icon.ToBitmap()))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPapiRefurbishView.ShowRefurbishFailed(string message, Exception exception)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new ExceptionDialog(message, exception))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IActivatable.Activate()
        {
            InvokeOnUiThread(presenter.Activate);
        }

        void IActivatable.Deactivate()
        {
            InvokeOnUiThread(presenter.Deactivate);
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
