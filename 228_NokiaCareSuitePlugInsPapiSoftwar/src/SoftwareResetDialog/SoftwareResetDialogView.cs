/*
 * The software reset dialog: its progress and a cancel button, over the dialog's presenter and
 * model. It closes itself when the software reset ends.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.Properties;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog
{
    internal sealed class SoftwareResetDialogView : WorkerDialog, ISoftwareResetDialogView
    {
        private readonly SoftwareResetDialogPresenter presenter;
        private readonly PlugInStatus status = new PlugInStatus { Dock = DockStyle.Fill, Padding = new Padding(10) };
        private readonly CareSuiteButton cancelButton = new CareSuiteButton { Text = "&Cancel", Dock = DockStyle.Right };

        public SoftwareResetDialogView(DataPackageInfo dataPackage, IProduct product, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload)
        {
            Text = Resources.Feature_DisplayName;
            Icon = Resources.Feature_Icon;
            ClientSize = new System.Drawing.Size(394, 155);
            var buttons = new CareSuiteButtonPanel { Dock = DockStyle.Bottom, Height = 55, Padding = new Padding(10) };
            buttons.Controls.Add(cancelButton);
            Controls.Add(status);
            Controls.Add(buttons);

            presenter = new SoftwareResetDialogPresenter(this, new SoftwareResetDialogModel(dataPackage, product, fiReReporting, dataPackageDownload));
            cancelButton.Click += (sender, e) => presenter.HandleCancelButtonClick();
            Load += (sender, e) => presenter.HandleViewLoad();
        }

        public Exception SoftwareResetError { get; set; }

        public bool Canceled { get; set; }

        public DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new Func<DialogResult>(() => ShowUserInteractionDialog(message, title, buttons)));
            }

            using (var dialog = new WarningDialog(message, title, buttons, Resources.Feature_Icon))
            {
                return dialog.ShowDialog(this);
            }
        }

        public void SetProgress(int progressPercentage, string message, ProgressType progressType)
        {
            InvokeOnUiThread(() =>
            {
                status.ProgressBar.Value = progressPercentage;
                status.ProgressBar.ProgressBarState = progressType == ProgressType.Completed ? ProgressBarState.Completed
                    : progressType == ProgressType.Faulted ? ProgressBarState.Faulted : ProgressBarState.Normal;
                if (!string.IsNullOrEmpty(message))
                {
                    status.ProgressBar.Text = message;
                }
            });
        }

        public void SetCancelButtonEnabled(bool enabled)
        {
            InvokeOnUiThread(() => cancelButton.Enabled = enabled);
        }

        public void CloseSoftwareResetDialog()
        {
            InvokeOnUiThread(CloseWorkerDialog);
        }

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
