namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.GammaRefurbish.Properties;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Dialogs;
    using Nokia.CareSuite.UI.Controls.WarningDialog;

    /// <summary>
    /// The refurbish dialog: the progress of the download and the flashing, and a cancel button.
    /// It builds its model and presenter and starts them when it is loaded.
    /// </summary>
    [CLSCompliant(false)]
    public class RefurbishDialogView : WorkerDialog, IRefurbishDialogView
    {
        private readonly IFormHost formHost;
        private readonly RefurbishDialogPresenter presenter;
        private readonly PlugInStatus status = new PlugInStatus { Dock = DockStyle.Fill, Padding = new Padding(10) };
        private readonly Button cancelButton = new Button { Dock = DockStyle.Bottom, Text = "Cancel" };

        public RefurbishDialogView(IGammaIsi gamma, DataPackageInfo dataPackage, IDataPackageDownload dataPackageDownload, IGammaComponentsFactory gammaComponentsFactory, ISystemContext systemContext, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, GammaFlashingPolicy gammaFlashingPolicy, IFormHost formHost)
        {
            this.formHost = formHost;
            this.Text = Resources.Feature_DisplayName;
            this.ClientSize = new System.Drawing.Size(480, 120);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.status);
            this.Controls.Add(this.cancelButton);
            this.cancelButton.Click += (sender, e) => this.presenter.OnCancelButtonClick();
            this.Load += (sender, e) => this.presenter.OnRefurbishDialogLoad();
            var model = new RefurbishDialogModel(gamma, dataPackage, dataPackageDownload, gammaComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, fiReReporting, softwareUpdatePolicy, gammaFlashingPolicy);
            this.presenter = new RefurbishDialogPresenter(this, model);
        }

        public Exception RefurbishError { get; set; }

        public bool Canceled { get; set; }

        DialogResult IRefurbishDialogView.ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                return (DialogResult)this.Invoke(new Func<string, string, MessageBoxButtons, DialogResult>(((IRefurbishDialogView)this).ShowUserInteractionDialog), message, title, buttons);
            }

            using (var dialog = new WarningDialog(message, title, buttons))
            {
                return this.formHost.ShowDialog(dialog);
            }
        }

        void IRefurbishDialogView.SetProgress(int progressPercentage, string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, string>(((IRefurbishDialogView)this).SetProgress), progressPercentage, message);
                return;
            }

            this.status.ProgressBar.Value = Math.Max(0, Math.Min(100, progressPercentage));
            if (!string.IsNullOrEmpty(message))
            {
                this.status.ProgressBar.Text = message;
            }
        }

        void IRefurbishDialogView.Close()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IRefurbishDialogView)this).Close));
                return;
            }

            this.CloseWorkerDialog();
        }

        void IRefurbishDialogView.SetCancelButtonEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IRefurbishDialogView)this).SetCancelButtonEnabled), enabled);
                return;
            }

            this.cancelButton.Enabled = enabled;
        }
    }
}
