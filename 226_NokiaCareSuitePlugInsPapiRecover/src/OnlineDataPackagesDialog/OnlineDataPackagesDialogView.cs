/*
 * The online data packages dialog of the Papi recovery: the latest data packages of the product in
 * the firmware repository, a download of the selected one, and a close button.
 */
namespace Nokia.CareSuite.PlugIns.PapiRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Dialogs;
    using Nokia.CareSuite.UI.Controls.ExceptionDialog;

    internal sealed class OnlineDataPackagesDialogView : WorkerDialog, IOnlineDataPackagesDialogView
    {
        private readonly OnlineDataPackagesDialogPresenter presenter;
        private readonly DataPackageList dataPackages = new DataPackageList();
        private readonly Label loadingLabel = new Label { Text = "Searching for data packages online…", Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(10) };
        private readonly CareSuiteButton downloadButton = new CareSuiteButton { Text = "&Download", Enabled = false, Dock = DockStyle.Left };
        private readonly CareSuiteButton closeButton = new CareSuiteButton { Text = "&Close", Dock = DockStyle.Right };

        public OnlineDataPackagesDialogView(IPapiRecoveryOnlineDialogProvider recoveryModel)
        {
            Text = "Data Packages Online";
            ClientSize = new System.Drawing.Size(520, 320);
            var buttons = new CareSuiteButtonPanel { Dock = DockStyle.Bottom, Height = 55, Padding = new Padding(10) };
            buttons.Controls.Add(downloadButton);
            buttons.Controls.Add(closeButton);
            Controls.Add(dataPackages.View);
            Controls.Add(loadingLabel);
            Controls.Add(buttons);

            presenter = new OnlineDataPackagesDialogPresenter(this, new OnlineDataPackagesDialogModel(recoveryModel));
            dataPackages.View.SelectionChanged += (sender, e) => DataPackageSelectionChanged?.Invoke(this, e);
            downloadButton.Click += (sender, e) => presenter.HandleDownloadClick();
            closeButton.Click += (sender, e) => CloseWorkerDialog();
            Load += (sender, e) => presenter.HandleFormLoading();
            FormClosing += (sender, e) => presenter.HandleFormClosing();
        }

        public event EventHandler<System.EventArgs> DataPackageSelectionChanged;

        public IDataPackageList DataPackages
        {
            get { return dataPackages; }
        }

        public bool DownloadEnabled
        {
            set { InvokeOnUiThread(() => downloadButton.Enabled = value); }
        }

        public bool ShowLoadingProgress
        {
            set { InvokeOnUiThread(() => loadingLabel.Visible = value); }
        }

        public void AdjustInstalledDataPackagesView()
        {
            InvokeOnUiThread(() => dataPackages.View.ClearSelection());
        }

        public void ShowError(Exception ex)
        {
            InvokeOnUiThread(() =>
            {
                using (var dialog = new ExceptionDialog("Data packages could not be read from the firmware repository.", ex))
                {
                    dialog.ShowDialog(this);
                }
            });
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
