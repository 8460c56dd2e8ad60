/*
 * The Papi software reset plug-in's view: it shows the phone's current software version and the
 * one of the selected data package, and starts the software reset dialog with the start button.
 * The model and presenter are joined here, as the refurbish plug-ins join theirs.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.Properties;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    [PlugIn]
    [Feature("Software Reset", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiSoftwareResetView : PlugInArea, IPapiSoftwareResetView, IActivatable
    {
        private readonly PapiSoftwareResetPresenter presenter;
        private readonly IPapi papi;
        private readonly IDataPackage dataPackage;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IFiReReporting fiReReporting;
        private readonly Label currentSoftwareVersionValue = new Label { AutoSize = true, Text = Resources.PapiSoftwareReset_SoftwareVesionNotAvailable };
        private readonly Label newSoftwareVersionValue = new Label { AutoSize = true, Text = Resources.PapiSoftwareReset_SoftwareVesionNotAvailable };
        private readonly CareSuiteButton startButton = new CareSuiteButton { Text = "&Start", Enabled = false, Dock = DockStyle.Right };

        [CLSCompliant(false)]
        public PapiSoftwareResetView(
            IPapi papi,
            IDataPackage dataPackage,
            IDataPackageDownload dataPackageDownload,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IFiReReporting fiReReporting)
        {
            PlugInName = Resources.Feature_DisplayName;
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.dataPackageDownload = dataPackageDownload;
            this.fiReReporting = fiReReporting;

            var versions = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
            versions.Controls.Add(new Label { Text = "Current software version:", AutoSize = true });
            versions.Controls.Add(currentSoftwareVersionValue);
            versions.Controls.Add(new Label { Text = "New software version:", AutoSize = true });
            versions.Controls.Add(newSoftwareVersionValue);
            panel1.Controls.Add(versions);
            startButton.Click += (sender, e) => presenter.HandleSoftwareResetButtonClick();
            careSuiteButtonPanel.Controls.Add(startButton);

            presenter = new PapiSoftwareResetPresenter(this, new PapiSoftwareResetModel(papi, dataPackage, actionReportSender, softwareUpdatePolicy));
        }

        void IPapiSoftwareResetView.SetCurrentSoftwareVersionLabel(string currentSoftwareVersion)
        {
            InvokeOnUiThread(() => currentSoftwareVersionValue.Text = currentSoftwareVersion);
        }

        void IPapiSoftwareResetView.SetNewSoftwareVersionLabel(string newSoftwareVersion)
        {
            InvokeOnUiThread(() => newSoftwareVersionValue.Text = newSoftwareVersion);
        }

        void IPapiSoftwareResetView.SetStartButtonState(bool softwareResetAvailable)
        {
            InvokeOnUiThread(() => startButton.Enabled = softwareResetAvailable);
        }

        void IPapiSoftwareResetView.ShowSoftwareResetDialog()
        {
            InvokeOnUiThread(() =>
            {
                // The outcome is read after the modal dialog closes, before it is disposed.
                using (var dialog = new SoftwareResetDialogView(dataPackage.CurrentDataPackage, papi.GetProduct(), fiReReporting, dataPackageDownload))
                {
                    dialog.ShowDialog(this);
                    presenter.HandleSoftwareResetCompleted(dialog.SoftwareResetError, dialog.Canceled);
                }
            });
        }

        void IPapiSoftwareResetView.ShowSoftwareUpdateSucceeded(string message, bool sucess)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new MessageDialog(message, Resources.Feature_DisplayName, sucess ? Resources.Success : Resources.Aborted))
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        void IPapiSoftwareResetView.ShowSoftwareUpdateFailed(string message, Exception exception)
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
